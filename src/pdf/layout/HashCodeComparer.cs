/*
 * Orders arbitrary objects by their hash codes, giving a Comparator that works on objects with no
 * natural order.
 */
using System;
using System.Runtime.CompilerServices;
using com.fenbebex.pdf.layout;
using IKVM.Attributes;
using java.lang;
using java.util;
using Console = System.Console;

namespace com.fenbebex.pdf.layout
{
    [InnerClass(null, Modifiers.Static)]
    [Implements(new string[]
    {
        "java.util.Comparator"
    })]
    [SourceFile("SourceFile")]
    internal sealed class HashCodeComparer : java.lang.Object, Comparator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(13)]
        internal HashCodeComparer()
        {
        }

        [LineNumberTable(new byte[]
        {
            159,
            157,
            103,
            135,
            100,
            98,
            100,
            130
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int compare(object o1, object o2)
        {
            // Explicit comparisons avoid int overflow: subtracting 1 from int.MinValue would wrap
            // to a positive result and invert the order.
            int hashCode = o1.GetHashCode();
            int hashCode2 = o2.GetHashCode();
            // Distinct objects with equal hash codes compare as 0, so a sorted set using this
            // comparator keeps only one of them.
            if (hashCode == hashCode2)
            {
                return 0;
            }
            if (hashCode < hashCode2)
            {
                return -1;
            }
            return 1;
        }

        [HideFromJava]
        bool Comparator.equals(object obj)
        {
            return System.Object.Equals(this, obj);
        }
    }
}
