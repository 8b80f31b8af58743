/*
 * Font mapping that answers every code with the shared empty character sequence, never null. All
 * constructor arguments pass unchanged to the base class.
 */
using com.fenbebex.pdf.fonts;

namespace com.fenbebex.pdf
{
	internal sealed class EmptyFontMapping : FontMapping
	{
		public static void InitEmptyFontStatics()
		{
		}

		internal EmptyFontMapping(com.fenbebex.pdf.fonts.Encoding encoding, PDFObjRef objRef, string str1, string str2, string str3, string str4) : base(encoding, objRef, str1, str2, str3, str4)
		{
		}

		public override CharacterSeq getCharacterSeqForCode(int code)
		{
			return FontMapping.EMPTY_CHAR_SEQ;
		}

		static EmptyFontMapping()
		{
			FontMapping.InitializeStatics();
		}
	}
}
