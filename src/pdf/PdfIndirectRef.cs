namespace com.fenbebex.pdf
{
	using global::System.Diagnostics;

	using StringBuilder = global::java.lang.StringBuilder;

	using global::IKVM.Attributes;

	using Modifiers = global::IKVM.Attributes.Modifiers;

	/// <summary>
	/// Reference to an object stored in a compressed object stream, which carries generation 0.
	/// </summary>
	[Modifiers(Modifiers.Super)]
	[SourceFile("SourceFile")]
	internal sealed class PdfIndirectRef : PDFObjRef
	{
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private int streamNum;

		[LineNumberTable(new byte[] {
			159, 150, 106, 103
		})]
		public PdfIndirectRef(int _objnum, int _streamNum)
			: base(_objnum, 0)
		{
			// Number of the object stream that holds this object, shown after " @" by toString.
			streamNum = _streamNum;
		}

		public int GetGeneration()
		{
			return streamNum;
		}

		[LineNumberTable(21)]
		public override string toString()
		{
			return new StringBuilder().append(base.toString()).append(" @").append(streamNum).toString();
		}
	}
}
