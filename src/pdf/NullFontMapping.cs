/*
 * Font mapping that answers every character code with null, unlike the empty-sequence variant. All
 * constructor arguments pass unchanged to the base class.
 */
using com.fenbebex.pdf.fonts;

namespace com.fenbebex.pdf
{
	internal sealed class NullFontMapping : FontMapping
	{
		public static void InitNullFontStatics()
		{
		}

		internal NullFontMapping(com.fenbebex.pdf.fonts.Encoding encoding, PDFObjRef objRef, string str1, string str2, string str3, string str4) : base(encoding, objRef, str1, str2, str3, str4)
		{
		}

		public override CharacterSeq getCharacterSeqForCode(int code)
		{
			return null;
		}

		static NullFontMapping()
		{
			FontMapping.InitializeStatics();
		}
	}
}
