/*
 * Sorts font names so that names containing "standard" come last. It is a java.util.Comparator
 * over any objects, compared through their toString text. It keeps no state, so a single instance
 * can be shared.
 */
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
            // Names whose text contains "standard" (case-sensitive) order after those that do not;
            // two names on the same side of that test compare as equal.
            bool s1 = java.lang.String.instancehelper_indexOf(java.lang.Object.instancehelper_toString(o1), "standard") > -1;
            bool s2 = java.lang.String.instancehelper_indexOf(java.lang.Object.instancehelper_toString(o2), "standard") > -1;
            return (s1 == s2) ? 0 : (s1 ? 1 : -1);
        }

        [HideFromJava]
        bool Comparator.equals(object obj)
        {
            // Equality is by identity through java.lang.Object, so two separate comparer instances
            // are never equal even though they order names the same way.
            return java.lang.Object.instancehelper_equals(this, obj);
        }
    }
}
