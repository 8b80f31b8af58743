/*
 * Declares one positioned piece of text: code, characters, font, underline and strike flags, and
 * theta.
 */
namespace com.fenbebex.pdf.layout
{
	public interface TextUnit : Region
	{
		int getCharCode();

		char[] getCharacterSequence();

		Font getFont();

		bool isUnderlined();

		bool isStruckThrough();

		float getTheta();
	}
}
