using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;

namespace com.fenbebex.pdf
{
    /// <summary>Holds index state belonging to a PDFTextStream.</summary>
    /// <remarks>Holds index state belonging to a PDFTextStream.</remarks>
    [Modifiers(Modifiers.Super)]
    [InnerClass(null, Modifiers.Private)]
    [SourceFile("SourceFile")]
    internal sealed class TextStreamState : java.lang.Object
    {
        [Modifiers(Modifiers.Public | Modifiers.Final)]
        public int startIndex;

        [Modifiers(Modifiers.Public | Modifiers.Final)]
        public int endIndex;

        [Modifiers(Modifiers.Public | Modifiers.Final)]
        public int depth;

        public int lineIndex;

        public int charIndex;

        public int pageIndex;

        /// <summary>
        /// startIndex, endIndex and depth are fixed here. lineIndex, charIndex and pageIndex start
        /// at 0 and are left to the caller to advance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 173, 238, 111, 103, 103, 104 })]
        public TextStreamState(PDFTextStream textStream, int startIndex, int endIndex, int depth)
        {
            this.textStream = textStream;
            this.startIndex = startIndex;
            this.endIndex = endIndex;
            this.depth = depth;
        }

        /// <summary>
        /// The owning stream. It is assigned once, in the constructor.
        /// </summary>
        [Modifiers(Modifiers.Synthetic | Modifiers.Final)]
        internal PDFTextStream textStream;
    }
}
