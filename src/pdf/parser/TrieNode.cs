/*
 * Builds one node of a character trie owned by a TokenMatcher. Each node stores its character, a
 * low and a high index that both start at -1, and a 128-slot child table indexed by character
 * code. The table is allocated only on the first SetChild call. The static accessors let the owner
 * read and write the two indices, and each setter returns the value it assigned.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace com.fenbebex.pdf.parser {
    [InnerClass(null, Modifiers.Private), SourceFile("SourceFile"), Modifiers(Modifiers.Super | Modifiers.Synchronized)]
    internal sealed class TrieNode : java.lang.Object {
        [Modifiers(Modifiers.Synthetic | Modifiers.Final)]
        internal TokenMatcher Owner;

        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private char character;

        /// <summary>
        /// Set to -1 by the constructor and changed only through SetLowIndex.
        /// </summary>
        private int lowIndex;

        /// <summary>
        /// Set to -1 by the constructor and changed only through SetHighIndex.
        /// </summary>
        private int highIndex;

        /// <summary>
        /// Stays null until SetChild first stores a child.
        /// </summary>
        private TrieNode[] children;

        /// <summary>
        ///     Initializes a new instance of the
        ///     <see cref="T:com.fenbebex.pdf.parser.TrieNode" /> class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
            159, 135, 163, 239, 60, 103, 199, 103
        })]
        public TrieNode(TokenMatcher owner, char ch) {
            Owner = owner;
            lowIndex = -1;
            highIndex = -1;
            character = ch;
        }

        /// <summary>
        ///     Gets the value of the specified child of this character
        /// </summary>
        /// <param name="index">index of the child to retrieve</param>
        /// <returns>a child of this character, or null</returns>
        /// <seealso cref="M:com.fenbebex.pdf.parser.TrieNode.SetChild(System.Int32,com.fenbebex.pdf.parser.TrieNode)">
        /// </seealso>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
            159, 178, 104, 98, 104, 127, 12, 162
        })]
        public TrieNode GetChild(int index) {
            // No child has been stored yet, so every lookup misses.
            if (children == null) {
                return null;
            }

            // Codes of 128 and above are logged and treated as a miss rather than thrown, unlike
            // SetChild. Only the upper bound is checked here.
            if (index >= 128) {
                if (TokenMatcher.IsDebugEnabled()) {
                    TokenMatcher.GetLogger()
                        .debug("Invalid child character index " + index);
                }

                return null;
            }

            return children[index];
        }

        /// <summary>
        ///     Sets the indexed child of this character to the given value
        /// </summary>
        /// <param name="index">index of the child</param>
        /// <param name="child">value of the child</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
            159, 189, 104, 127, 6, 104, 176, 105
        })]
        public void SetChild(int index, TrieNode child) {
            if (index >= 128) {
                // The table only covers codes 0 to 127, so a larger index is rejected before any
                // allocation.
                throw new java.lang.IllegalArgumentException("Invalid child character index " + index);
            }

            if (children == null) {
                // Allocated on demand so nodes with no children never hold a table.
                children = new TrieNode[128];
            }

            // Overwrites any child already stored at that code, and storing null removes it.
            children[index] = child;
        }

        [Modifiers(Modifiers.Static | Modifiers.Synthetic), LineNumberTable((ushort) 24)]
        internal static int GetLowIndex(TrieNode node) {
            return node.lowIndex;
        }

        [Modifiers(Modifiers.Static | Modifiers.Synthetic)]
        [LineNumberTable((ushort) 24)]
        internal static int GetHighIndex(TrieNode node) {
            return node.highIndex;
        }

        [LineNumberTable((ushort) 24), Modifiers(Modifiers.Static | Modifiers.Synthetic)]
        internal static int SetLowIndex(TrieNode node, int value) {
            // Returning the assigned value lets a call stand in for an assignment expression.
            node.lowIndex = value;
            return value;
        }

        [Modifiers(Modifiers.Static | Modifiers.Synthetic), LineNumberTable((ushort) 24)]
        internal static int SetHighIndex(TrieNode node, int value) {
            node.highIndex = value;
            return value;
        }
    }
}
