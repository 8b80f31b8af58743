/*
 * Refers to an object held inside an object stream: the base reference is built from the stream's
 * object number with a fixed second value of 0. This class adds the object's position within that
 * stream.
 */
namespace com.fenbebex.pdf
{
	using global::System.Diagnostics;

	using StringBuilder = global::java.lang.StringBuilder;

	using global::IKVM.Attributes;

	using Modifiers = global::IKVM.Attributes.Modifiers;

	[Modifiers(Modifiers.Super)]
	[SourceFile("SourceFile")]
	internal sealed class PdfIndirectRef : PDFObjRef
	{
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private int indexInStream;

		[LineNumberTable(new byte[] {
			159, 150, 106, 103
		})]
		public PdfIndirectRef(int streamObjNum, int index)
			: base(streamObjNum, 0)
		{
			// Index of this object within its object stream, shown after " @" by toString.
			indexInStream = index;
		}

		public int GetIndexInStream()
		{
			return indexInStream;
		}

		[LineNumberTable(21)]
		public override string toString()
		{
			// For index 3 the result is the base reference's text followed by " @3".
			return new StringBuilder().append(base.toString()).append(" @").append(indexInStream).toString();
		}
	}
}
