using IKVM.Attributes;

namespace com.fenbebex.pdf.layout
{
	/// <summary>
	/// Limits applied while a laid-out page is written: how many line breaks may stand between two
	/// lines, and how many spaces between two text units of a line.
	/// </summary>
	[SourceFile("SourceFile")]
	public sealed class LayoutParameters : java.lang.Object
	{
		/// <summary>
		/// At most one blank line between lines, the same separation a block gets, and no more
		/// spaces in a line than the 50 used for block indents.
		/// </summary>
		public static readonly LayoutParameters DEFAULT_PARAMETERS = new LayoutParameters(2, 50);

		private readonly int linebreakLimit;

		private readonly int spaceCntLimit;

		private LayoutParameters(int linebreakLimit, int spaceCntLimit)
		{
			this.linebreakLimit = linebreakLimit;
			this.spaceCntLimit = spaceCntLimit;
		}

		public int getLinebreakLimit()
		{
			return linebreakLimit;
		}

		public int getSpaceCntLimit()
		{
			return spaceCntLimit;
		}
	}
}
