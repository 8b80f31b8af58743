/*
 * Declares a mapping from integer character codes to character sequences and widths. It also has a
 * settable default width, the list of valid codes, and a horizontal flag.
 */
namespace com.fenbebex.pdf.fonts
{
	public interface Encoding
	{
		float getCharWidth(int i);

		CharacterSeq getCharsForCode(int i);

		float getDefaultCharWidth();

		string getName();

		int[] getValidCharCodes();

		void setCharWidth(int i, float f);

		void setCharsForCode(int i, CharacterSeq cs);

		void setDefaultCharWidth(float f);

		bool isHorizontal();
	}
}
