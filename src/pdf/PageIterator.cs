using java.util;

namespace com.fenbebex.pdf
{
	/// <summary>
	/// Walks the document's page placements in order, building each page as it is reached.
	/// </summary>
	internal sealed class PageIterator : java.lang.Object
	{
		private readonly PDFTextStream stream;

		private readonly ArrayList placements;

		private int next;

		internal PageIterator(PDFTextStream stream, ArrayList placements)
		{
			this.stream = stream;
			this.placements = placements;
		}

		/// <summary>
		/// True while pages remain.
		/// </summary>
		internal bool HasNext()
		{
			return this.next < this.placements.size();
		}

		/// <summary>
		/// The next page, not yet read.
		/// </summary>
		internal AbstractPage NextPage()
		{
			if (!this.HasNext())
			{
				throw new NoSuchElementException();
			}
			return PDFTextStream.CreatePageFor(this.stream, (RegionPlacement)this.placements.get(this.next++));
		}
	}
}
