/*
 * Declares a region that holds lines and child blocks, with line removal by index, piping and
 * cropping.
 */
namespace com.fenbebex.pdf.layout
{
	public interface Block : Region, BlockParent
	{
		Line getLine(int i);

		int getLineCnt();

		java.util.List getLines();

		Line removeLine(int i);

		/// <exception cref="java.io.IOException"></exception>
		void pipe(OutputHandler oh);

		Block crop(Region r);
	}
}
