/*
 * Declares a block that also exposes a row count and rows by index, each a BlockParent.
 */
namespace com.fenbebex.pdf.layout
{
	public interface Table : Region, BlockParent, Block
	{
		int getRowCnt();

		BlockParent getRow(int i);
	}
}
