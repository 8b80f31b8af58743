/*
 * Declares an index-addressed list of child blocks that can be added to, removed from, sorted or
 * cleared.
 */
namespace com.fenbebex.pdf.layout
{
	public interface BlockParent
	{
		int getChildCnt();

		Block getChild(int i);

		Block removeChild(int i);

		void addChild(Block b);

		void sortChildren(java.util.Comparator c);

		void removeAllChildren();
	}
}
