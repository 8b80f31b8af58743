/*
 * Defines the token kind numbers shared by the tokenizer and AFMParser, with a printable image for
 * each kind that ParseException uses when listing expected tokens.
 */
namespace com.fenbebex.pdf.afm
{
	public interface AFMParserConstants
	{
		/// <summary>
		/// Indexed by kind, so entry n must describe the constant with value n; quoted entries are
		/// literal text, such as "C" for CHAR_CODE_IND, and angle-bracketed ones name a pattern.
		/// </summary>
		public static readonly string[] tokenImage = new string[]
		{
			"<EOF>",
			"<START_CHAR_METRICS>",
			"\"StartKernData\"",
			"\"StartComposites\"",
			"<NAME>",
			"<DIGITS>",
			"<C_ALL>",
			"<END_COMPOSITES>",
			"<K_ALL>",
			"<END_KERNING>",
			"\"W0X\"",
			"\"W1X\"",
			"\"WY\"",
			"\"W0Y\"",
			"\"W1Y\"",
			"\"W\"",
			"\"W0\"",
			"\"W1\"",
			"\"VV\"",
			"\"B\"",
			"\"L\"",
			"\"C\"",
			"\"CH\"",
			"\"WX\"",
			"\"N\"",
			"\";\"",
			"<C_EOL>",
			"<END_CHAR_METRICS>",
			"<C_WHITESPACE>",
			"<NUMBER>",
			"\"null\"",
			"<EOL>",
			"\"[\"",
			"\"]\"",
			"<WHITESPACE>",
			"<BOOLEAN>",
			"<STRING>",
		};

		/// <summary>
		/// Kinds run contiguously from 0 to 36; generateParseException sizes its table as 37 and
		/// splits its bit sets at 32, so a new kind affects both.
		/// </summary>
		public const int EOF = 0;

		public const int START_CHAR_METRICS = 1;

		public const int START_KERNING = 2;

		public const int START_COMPOSITES = 3;

		public const int NAME = 4;

		public const int DIGITS = 5;

		public const int C_ALL = 6;

		public const int END_COMPOSITES = 7;

		public const int K_ALL = 8;

		public const int END_KERNING = 9;

		public const int WIDTH_0_IND = 10;

		public const int WIDTH_1_IND = 11;

		public const int HEIGHT_IND = 12;

		public const int HEIGHT_0_IND = 13;

		public const int HEIGHT_1_IND = 14;

		public const int WIDTH_VECTOR = 15;

		public const int WIDTH_VECTOR_0 = 16;

		public const int WIDTH_VECTOR_1 = 17;

		public const int VVECTOR = 18;

		public const int BOUNDING_BOX = 19;

		public const int LIGATURE = 20;

		public const int CHAR_CODE_IND = 21;

		public const int CHAR_CODE_HEX_IND = 22;

		public const int WIDTH_IND = 23;

		public const int CHAR_NAME = 24;

		public const int DATUM_END = 25;

		public const int C_EOL = 26;

		public const int END_CHAR_METRICS = 27;

		public const int C_WHITESPACE = 28;

		public const int NUMBER = 29;

		public const int NULL = 30;

		public const int EOL = 31;

		public const int ARRAY_START = 32;

		public const int ARRAY_END = 33;

		public const int WHITESPACE = 34;

		public const int BOOLEAN = 35;

		public const int STRING = 36;

		/// <summary>
		/// A separate numbering from the kinds above; these values overlap kind numbers, DEFAULT
		/// and EOF both being 0, so the two must not be mixed.
		/// </summary>
		public const int DEFAULT = 0;

		public const int COMPOSITES = 1;

		public const int KERNING = 2;

		public const int CHARMETRICS = 3;

		public const int VALUE = 4;
	}
}
