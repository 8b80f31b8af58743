/*
 * Mutable node holding an index, an optional name, a value, a link to a following node and a link
 * to a child node. Index and value are set together through SetValue, while the links are written
 * directly, and Reset clears it all for reuse.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace com.fenbebex.pdf.parser {
    [SourceFile("SourceFile"), InnerClass(null, Modifiers.Static), Modifiers(Modifiers.Super | Modifiers.Synchronized)]
    internal sealed class ListNode : java.lang.Object {
        internal int Index;

        internal string Name;

        internal ListNode Next;

        internal ListNode Child;

        /// <summary>
        /// Private, so it can only change through SetValue, which always sets Index at the same
        /// time.
        /// </summary>
        private object value;

        /// <summary>
        ///     Initializes a new instance of the
        ///     <see cref="T:com.fenbebex.pdf.parser.ListNode" /> class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
            162, 102, 104, 104
        })]
        public ListNode(int index, object value) {
            // Routes through SetValue so construction and later updates follow the same path.
            SetValue(index, value);
        }

        /// <summary>
        /// Leaves every field at its default: index 0, with no value, name or links.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(722)]
        public ListNode() {
        }

        /// <summary>
        ///     Initializes a new instance of the
        ///     <see cref="T:com.fenbebex.pdf.parser.ListNode" /> class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
            162, 99, 104
        })]
        public ListNode(int index) : this(index, null) {
        }

        public object GetValue() {
            return value;
        }

        internal void SetValue(int index, object value) {
            Index = index;
            this.value = value;
        }

        /// <summary>
        /// Returns the node to the state the no-argument constructor produces, dropping the Child
        /// and Next references so linked nodes are no longer reachable through it.
        /// </summary>
        internal void Reset() {
            value = null;
            Index = 0;
            Name = null;
            Child = null;
            Next = null;
        }
    }
}
