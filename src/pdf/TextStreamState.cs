using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;

namespace com.fenbebex.pdf
{
    /// <summary>
    /// One entry of a PDFTextStream's xref stream: the byte widths of its three fields (/W) and
    /// the fields of the entry last read.
    /// </summary>
    [Modifiers(Modifiers.Super)]
    [InnerClass(null, Modifiers.Private)]
    [SourceFile("SourceFile")]
    internal sealed class TextStreamState : java.lang.Object
    {
        [Modifiers(Modifiers.Public | Modifiers.Final)]
        public int typeWidth;

        [Modifiers(Modifiers.Public | Modifiers.Final)]
        public int field2Width;

        [Modifiers(Modifiers.Public | Modifiers.Final)]
        public int field3Width;

        public int type;

        public int field2;

        public int field3;

        /// <summary>
        /// The field widths are fixed here. type, field2 and field3 start at 0 and are left to the
        /// caller to read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 173, 238, 111, 103, 103, 104 })]
        public TextStreamState(PDFTextStream textStream, int typeWidth, int field2Width, int field3Width)
        {
            this.textStream = textStream;
            this.typeWidth = typeWidth;
            this.field2Width = field2Width;
            this.field3Width = field3Width;
        }

        /// <summary>
        /// The owning stream. It is assigned once, in the constructor.
        /// </summary>
        [Modifiers(Modifiers.Synthetic | Modifiers.Final)]
        internal PDFTextStream textStream;
    }
}
