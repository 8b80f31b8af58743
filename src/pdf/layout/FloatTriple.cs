using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace com.fenbebex.pdf.layout
{
    /// <summary>
    /// Fixed coordinate triple. The fields are declared X, Z, Y, but the constructor takes x, y, z,
    /// so pass values in that order.
    /// </summary>
    [Modifiers(Modifiers.Super)]
    [SourceFile("SourceFile")]
    [InnerClass(null, Modifiers.Private | Modifiers.Static)]
    internal sealed class FloatTriple : java.lang.Object
    {
        [Modifiers(Modifiers.Public | Modifiers.Final)]
        public float X;

        [Modifiers(Modifiers.Public | Modifiers.Final)]
        public float Z;

        [Modifiers(Modifiers.Public | Modifiers.Final)]
        public float Y;

        [LineNumberTable(new byte[] { 171, 54, 104, 104, 104, 104 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FloatTriple(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }
}
