/*
 * Holds five values set together by its constructor: a primary region, an int order, a secondary
 * region, a Rotator and a PDFObj payload. It has no methods. Readers take the public fields
 * directly.
 */
using System.Runtime.CompilerServices;
using com.fenbebex.pdf.layout;
using IKVM.Attributes;

namespace com.fenbebex.pdf
{
    /// <summary>Groups two page regions with their order, rotation and page object.</summary>
    /// <remarks>Groups two page regions with their order, rotation and page object.</remarks>
    [Modifiers(Modifiers.Super)]
    [InnerClass(null, Modifiers.Static)]
    [SourceFile("SourceFile")]
    internal sealed class RegionPlacement : java.lang.Object
    {
        [Modifiers(Modifiers.Public | Modifiers.Final)]
        public Region PrimaryRegion;

        [Modifiers(Modifiers.Public | Modifiers.Final)]
        public int Order;

        [Modifiers(Modifiers.Public | Modifiers.Final)]
        public Region SecondaryRegion;

        [Modifiers(Modifiers.Public | Modifiers.Final)]
        public Rotator RotationState;

        [Modifiers(Modifiers.Public | Modifiers.Final)]
        public PDFObj Payload;

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 168, 170, 104, 103, 103, 104, 104, 103 })]
        public RegionPlacement(Region primaryRegion, int order, Region secondaryRegion, Rotator rotation, PDFObj payload)
        {
            // Arguments are stored exactly as passed, with no null or range checks. The order of
            // these assignments has no effect.
            this.Order = order;
            this.PrimaryRegion = primaryRegion;
            this.RotationState = rotation;
            this.Payload = payload;
            this.SecondaryRegion = secondaryRegion;
        }
    }
}
