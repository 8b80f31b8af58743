using System;
using System.Runtime.CompilerServices;
using ikvm.@internal;
using IKVM.Attributes;
using IKVM.Runtime;
using java.io;
using java.lang;
using java.util;

namespace com.fenbebex.pdf.afm
{
    [SourceFile("SourceFile")]
    [InnerClass(null, Modifiers.Static)]
    [Implements(new string[] { "java.util.Comparator" })]
    internal sealed class StandardFontComparer : java.lang.Object, Comparator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(56)]
        internal StandardFontComparer()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(58)]
        public int compare(object o1, object o2)
        {
            // Returns 1 whenever the first name's text contains "standard" (case-sensitive) and -1
            // otherwise. It never returns 0, and the second name is not inspected.
            return (java.lang.String.instancehelper_indexOf(java.lang.Object.instancehelper_toString(o1), "standard") > -1) ? 1 : -1;
        }

        [HideFromJava]
        bool Comparator.equals(object obj)
        {
            return java.lang.Object.instancehelper_equals(this, obj);
        }
    }
}
