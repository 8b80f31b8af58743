/*
 * Bundles a start index, a count and a float gap with the BlockLayout it belongs to; the
 * constructor only stores the four values it is given.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace com.fenbebex.pdf.layout
{
    [Modifiers(Modifiers.Super)]
    [SourceFile("SourceFile")]
    [InnerClass(null, Modifiers.Private)]
    internal sealed class ColumnGapRect2 : java.lang.Object
    {
        [Modifiers(Modifiers.Public | Modifiers.Final)]
        public int Start;

        [Modifiers(Modifiers.Public | Modifiers.Final)]
        public int Count;

        [Modifiers(Modifiers.Public | Modifiers.Final)]
        public float Gap;

        [LineNumberTable(new byte[] { 169, 70, 111, 103, 103, 105 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ColumnGapRect2(BlockLayout layout, int start, int count, float gap)
        {
            Layout = layout;
            Start = start;
            Count = count;
            Gap = gap;
        }

        /// <summary>
        /// Set from the constructor's first argument, so each instance stays tied to the layout
        /// that created it.
        /// </summary>
        [Modifiers(Modifiers.Final | Modifiers.Synthetic)]
        internal BlockLayout Layout;
    }
}
