/*
 * Declares a region made of index-addressed text units, with removal by index and piping to an
 * OutputHandler.
 */
namespace com.fenbebex.pdf.layout
{
	public interface Line : Region
	{
		TextUnit getTextUnit(int i);

		int getTextUnitCnt();

		TextUnit remove(int i);

		java.util.List getTextUnits();

		/// <exception cref="java.io.IOException"></exception>
		void pipe(OutputHandler oh);
	}
}
