/*
 * Declares a page of extracted PDF content: its number, name, size, crop box and rotation, and the
 * stream and configuration it came from. It also gives its text as a tree of blocks, pipes to an
 * OutputHandler, and crops to a region, which yields another Page.
 */
namespace com.fenbebex.pdf
{
	public interface Page
	{
		public const int COLUMN_POSITION_HALVES = -240; // should be < 0, > Integer.MIN_VALUE/2
		
		public const int COLUMN_POSITION_THIRDS = -241; // should be < 0, > Integer.MIN_VALUE/2
		
		public const int COLUMN_POSITION_QUARTERS = -242; // should be < 0, > Integer.MIN_VALUE/2
		
		/// <exception cref="java.lang.UnsupportedOperationException"></exception>
		void addColumnPartition(int i);

		PDFTextStream getStream();

		string getPdfName();

		int getPageNumber();

		int getPageWidth();

		int getPageHeight();

		layout.Region getCropBox();

		int getRotationTheta();

		/// <exception cref="java.io.IOException"></exception>
		void pipe(OutputHandler oh);

		layout.BlockParent getTextContent();

		PDFTextStreamConfig getConfig();

		Page crop(layout.Region r);
	}
}
