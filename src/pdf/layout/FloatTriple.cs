using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace com.fenbebex.pdf.layout
{
    /// <summary>
    /// What a run of lines measures: its text units, the spacing between its rows and its rows.
    /// The constructor takes them in that order, which is not the order the fields are declared in.
    /// </summary>
    [Modifiers(Modifiers.Super)]
    [SourceFile("SourceFile")]
    [InnerClass(null, Modifiers.Private | Modifiers.Static)]
    internal sealed class FloatTriple : java.lang.Object
    {
        [Modifiers(Modifiers.Public | Modifiers.Final)]
        public float UnitCount;

        [Modifiers(Modifiers.Public | Modifiers.Final)]
        public float LineCount;

        [Modifiers(Modifiers.Public | Modifiers.Final)]
        public float SpacingTotal;

        [LineNumberTable(new byte[] { 171, 54, 104, 104, 104, 104 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FloatTriple(float unitCount, float spacingTotal, float lineCount)
        {
            UnitCount = unitCount;
            SpacingTotal = spacingTotal;
            LineCount = lineCount;
        }
    }
}
