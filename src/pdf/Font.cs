/*
 * Declares font queries: name, bold and italic flags, and the characters for a code.
 */
namespace com.fenbebex.pdf
{
	public interface Font
	{
		string getFontName();
		bool isBold();
		bool isItalic();
		char[] getCharSeqForCode(int i);
	}
}
