/*
 * Holds the PDF names, keywords and keyword byte and char sequences shared by the parser, plus one
 * prebuilt set of object type names. Most members are compile-time consts, which callers copy in
 * at build time. The arrays, PRODUCT_NAME and OBJ_TYPES_NONTEXT are static readonly and get their
 * values once, in the static constructor. That constructor builds OBJ_TYPES_NONTEXT through
 * NontextTypesHashSet, whose constructor reads only const strings, so it does not depend on the
 * other static fields being set first.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using IKVM.Runtime;
using java.util;
namespace com.fenbebex.pdf
{
	[SourceFile("SourceFile")]
	public interface PDFConstants
	{
		/// <summary>
		/// A java.util HashSet of object type names, filled when it is constructed. Membership is
		/// decided by string equality, so the literal "/Font" here and OBJ_TYPE_FONT count as the
		/// same entry.
		/// </summary>
		[Serializable]
		[SourceFile("SourceFile")]
		[InnerClass(null, Modifiers.Public | Modifiers.Static)]
		public class NontextTypesHashSet : HashSet
		{
			/// <summary>
			/// Fills the set by calling the inherited add once per array entry. The array holds 49
			/// distinct names, so a new set ends with 49 elements.
			/// </summary>
			[LineNumberTable(new byte[]
			{
				161, 12, 136, byte.MaxValue, 161, 89, 117, 105,
				42, 166
			})]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public NontextTypesHashSet()
			{
				// Four entries are written as literals rather than as the matching OBJ_TYPE_
				// consts, but they hold the same text. Catalog, CMap, EmbeddedFile, Encoding,
				// Metadata, ObjStm, OCG, OCMD, Page, Pages, XObject and XRef are not listed, so
				// those types test as not in the set.
				string[] array = new string[]
				{
				PDFConstants.OBJ_TYPE_ACTION,


				PDFConstants.OBJ_TYPE_ANNOTATION,


				PDFConstants.OBJ_TYPE_BEAD,


				PDFConstants.OBJ_TYPE_BORDER,


				PDFConstants.OBJ_TYPE_CRYPT_FILTER,


				PDFConstants.OBJ_TYPE_CRYPT_FILTER_DECODE_PARAMS,


				PDFConstants.OBJ_TYPE_EXT_G_STATE,


				PDFConstants.OBJ_TYPE_FILE_SPEC,


				"/Font",


				"/FontDescriptor",


				PDFConstants.OBJ_TYPE_FW_PARAMS,


				PDFConstants.OBJ_TYPE_GROUP,


				PDFConstants.OBJ_TYPE_HALFTONE,


				PDFConstants.OBJ_TYPE_IMAGE,


				PDFConstants.OBJ_TYPE_MASK,


				PDFConstants.OBJ_TYPE_MCR,


				PDFConstants.OBJ_TYPE_MEDIACLIP,


				PDFConstants.OBJ_TYPE_MEDIA_DURATION,


				PDFConstants.OBJ_TYPE_MEDIA_OFFSET,


				PDFConstants.OBJ_TYPE_MEDIA_PERMISSIONS,


				PDFConstants.OBJ_TYPE_MEDIA_PLAY_PARAMS,


				PDFConstants.OBJ_TYPE_MEDIA_PLAYER_INFO,


				PDFConstants.OBJ_TYPE_MEDIA_PLAYERS,


				PDFConstants.OBJ_TYPE_MEDIA_SCREEN_PARAMS,


				PDFConstants.OBJ_TYPE_MIN_BIT_DEPTH,


				PDFConstants.OBJ_TYPE_MIN_SCREEN_SIZE,


				PDFConstants.OBJ_TYPE_NAV_NODE,


				PDFConstants.OBJ_TYPE_OBJR,


				PDFConstants.OBJ_TYPE_OPI,


				"/Outlines",


				PDFConstants.OBJ_TYPE_OUTPUT_INTENT,


				PDFConstants.OBJ_TYPE_PAGE_LABEL,


				"/Pattern",


				PDFConstants.OBJ_TYPE_RENDITION,


				PDFConstants.OBJ_TYPE_SIG,


				PDFConstants.OBJ_TYPE_SIG_FIELD_LOCK,


				PDFConstants.OBJ_TYPE_SIG_REF,


				PDFConstants.OBJ_TYPE_SLIDE_SHOW,


				PDFConstants.OBJ_TYPE_SOFTWARE_IDENTIFIER,


				PDFConstants.OBJ_TYPE_SOUND,


				PDFConstants.OBJ_TYPE_SPIDER_CONTENT_SET,


				PDFConstants.OBJ_TYPE_STRUCT_ELEM,


				PDFConstants.OBJ_TYPE_STRUCT_TREE_ROOT,


				PDFConstants.OBJ_TYPE_SVCERT,


				PDFConstants.OBJ_TYPE_TEMPLATE,


				PDFConstants.OBJ_TYPE_THREAD,


				PDFConstants.OBJ_TYPE_TIMESPAN,


				PDFConstants.OBJ_TYPE_TRANS,


				PDFConstants.OBJ_TYPE_TRANSFORM_PARAMS
				};

				int num = array.Length;

				for (int i = 0; i < num; i++)
				{
					// add on a HashSet ignores a value that is already present, so a repeated name
					// would not change the size.
					add(array[i]);
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[SpecialName]
			public static void Initialize()
			{
			}

			/// <summary>
			/// The deserialization path does not run the fill loop above, so any entries come from
			/// the base constructor.
			/// </summary>
			[HideFromJava]
			protected NontextTypesHashSet(SerializationInfo arg0, StreamingContext arg1) : base(arg0, arg1)
			{

			}
		}

		/// <summary>
		/// Assigned in the static constructor, with the same text as the PRODUCT_CLASS const.
		/// </summary>
		public static readonly string PRODUCT_NAME;

		/// <summary>
		/// The ASCII bytes of the keyword, 9 of them, for matching against raw file bytes before
		/// any text decoding.
		/// </summary>
		public static readonly byte[] START_XREF_TAG;

		public static readonly char[] TRAILER;

		/// <summary>
		/// ENDOBJ_B_ARR holds the same 6 characters as the ENDOBJ const, in byte form.
		/// </summary>
		public static readonly byte[] ENDOBJ_B_ARR;

		/// <summary>
		/// The endstream keyword is kept as both bytes and chars, so it can be matched against
		/// either a byte or a char buffer without converting.
		/// </summary>
		public static readonly byte[] ENDSTREAM_B_ARR;

		public static readonly char[] ENDSTREAM_C_ARR;

		/// <summary>
		/// Typed as the Set interface but always holds the NontextTypesHashSet built in the static
		/// constructor. Lookups compare against type names written with the leading slash.
		/// </summary>
		public static readonly Set OBJ_TYPES_NONTEXT;

		/// <summary>
		/// A const is copied into calling code when that code is built, while PRODUCT_NAME is read
		/// at run time.
		/// </summary>
		public const string PRODUCT_CLASS = "PDFTextStream";

		public const string NAME_FONT = "/Font";

		public const string NAME_BASE_FONT = "/BaseFont";

		public const string NAME_FIRSTCHAR = "/FirstChar";

		public const string NAME_CHAR_WIDTHS = "/Widths";

		public const string NAME_MISSING_WIDTH = "/MissingWidth";

		public const string NAME_RESOURCES = "/Resources";

		public const string NAME_KIDS = "/Kids";

		public const string NAME_NAMES = "/Names";

		/// <summary>
		/// The NAME_, OBJ_TYPE_ and PAGE_ strings all keep the leading slash, so they equal a name
		/// exactly as it is written in PDF syntax.
		/// </summary>
		public const string NAME_TYPE = "/Type";

		public const string NAME_PARENT = "/Parent";

		public const string NAME_VERSION = "/Version";

		public const string NAME_SUBTYPE = "/Subtype";

		public const string NAME_SUBTYPE2 = "/Subtype2";

		/// <summary>
		/// Same text as NAME_S. Only the dictionary the key is looked up in separates the two uses.
		/// </summary>
		public const string NAME_SUBTYPE_S = "/S";

		public const string NAME_BASE_ENCODING = "/BaseEncoding";

		public const string NAME_DIFFERENCES = "/Differences";

		public const string NAME_CONTENTS = "/Contents";

		public const string NAME_FILTER = "/Filter";

		public const string NAME_LENGTH = "/Length";

		public const string NAME_MATRIX = "/Matrix";

		public const string NAME_REGISTRY = "/Registry";

		public const string NAME_ORDERING = "/Ordering";

		public const string NAME_WRITING_MODE = "/WMode";

		public const string NAME_COUNT = "/Count";

		public const string NAME_OUTLINES = "/Outlines";

		public const string NAME_FIRST = "/First";

		public const string NAME_LAST = "/Last";

		public const string NAME_TITLE = "/Title";

		public const string NAME_NEXT = "/Next";

		public const string NAME_DEST = "/Dest";

		public const string NAME_DESTS = "/Dests";

		public const string NAME_D = "/D";

		public const string NAME_A = "/A";

		public const string NAME_S = "/S";

		public const string NAME_GOTO = "/GoTo";

		public const string NAME_XYZ = "/XYZ";

		public const string NAME_FIT_R = "/FitR";

		public const string NAME_ANNOTS = "/Annots";

		public const string NAME_M = "/M";

		public const string NAME_NM = "/NM";

		public const string NAME_RECT = "/Rect";

		public const string NAME_TEXT = "/Text";

		public const string NAME_NAME = "/Name";

		public const string NAME_DS = "/DS";

		public const string NAME_RC = "/RC";

		public const string NAME_Q = "/Q";

		public const string NAME_FREE_TEXT = "/FreeText";

		public const string NAME_LINK = "/Link";

		public const string NAME_URI = "/URI";

		public const string NAME_PA = "/PA";

		/// <summary>
		/// "/W" is also NAME_CID_WIDTHS. The string alone cannot tell an xref stream field-width
		/// array from a CID width array.
		/// </summary>
		public const string NAME_XREF_CODELENGTHS = "/W";

		public const string NAME_XREF_INDEX = "/Index";

		/// <summary>
		/// Same text as NAME_SIZE, so either const matches the same key.
		/// </summary>
		public const string NAME_XREF_SIZE = "/Size";

		public const string NAME_ENCRYPT = "/Encrypt";

		public const string NAME_PREV = "/Prev";

		public const string NAME_ROOT = "/Root";

		public const string NAME_SIZE = "/Size";

		public const string NAME_ATTRS_INFO = "/Info";

		public const string NAME_FILE_ID = "/ID";

		public const string NAME_METADATA = "/Metadata";

		public const string NAME_ACROFORM = "/AcroForm";

		public const string NAME_XFA = "/XFA";

		public const string NAME_AP = "/AP";

		public const string NAME_AS = "/AS";

		public const string NAME_N = "/N";

		public const string NAME_I = "/I";

		public const string NAME_BBOX = "/BBox";

		public const string NAME_DA = "/DA";

		public const string NAME_DR = "/DR";

		/// <summary>
		/// Full and abbreviated filter names come in pairs where an abbreviation is defined here.
		/// JBIG2Decode, JPXDecode and Crypt have only the full form.
		/// </summary>
		public const string NAME_DECODE_ASCII_85 = "/ASCII85Decode";

		public const string NAME_DECODE_ASCII_85_ABBV = "/A85";

		public const string NAME_DECODE_ASCII_HEX = "/ASCIIHexDecode";

		public const string NAME_DECODE_ASCII_HEX_ABBV = "/AHx";

		public const string NAME_DECODE_FLATE = "/FlateDecode";

		public const string NAME_DECODE_FLATE_ABBV = "/Fl";

		public const string NAME_DECODE_LZW = "/LZWDecode";

		public const string NAME_DECODE_LZW_ABBV = "/LZW";

		public const string NAME_DECODE_RUNLENGTH = "/RunLengthDecode";

		public const string NAME_DECODE_RUNLENGTH_ABBV = "/RL";

		public const string NAME_DECODE_CCITT_FAX = "/CCITTFaxDecode";

		public const string NAME_DECODE_CCITT_FAX_ABBV = "/CCF";

		public const string NAME_DECODE_JBIG2 = "/JBIG2Decode";

		public const string NAME_DECODE_DCT = "/DCTDecode";

		public const string NAME_DECODE_DCT_ABBV = "/DCT";

		public const string NAME_DECODE_JPX = "/JPXDecode";

		public const string NAME_DECODE_CRYPT = "/Crypt";

		/// <summary>
		/// Keys and values for crypt filter dictionaries in an encryption dictionary. They are
		/// grouped here with the V2, V3, AESV2 and AESV3 method names.
		/// </summary>
		public const string NAME_CRYPT_FILTERS = "/CF";

		public const string NAME_CRYPT_FILTER_METHOD = "/CFM";

		public const string NAME_CRYPT_FILTER_METHOD_V2 = "/V2";

		public const string NAME_CRYPT_FILTER_METHOD_V3 = "/V3";

		public const string NAME_CRYPT_FILTER_METHOD_AESV2 = "/AESV2";

		public const string NAME_CRYPT_FILTER_METHOD_AESV3 = "/AESV3";

		public const string NAME_CRYPT_STRING_FILTER = "/StrF";

		public const string NAME_CRYPT_STREAM_FILTER = "/StmF";

		public const string NAME_DECODE_PARAMS = "/DecodeParms";

		public const string NAME_DECODE_PREDICTOR = "/Predictor";

		public const string NAME_DECODE_COLUMNS = "/Columns";

		/// <summary>
		/// Colour space family names. NAME_COLORSPACE_Pattern has the same text as
		/// OBJ_TYPE_PATTERN.
		/// </summary>
		public const string NAME_COLORSPACE_DeviceGray = "/DeviceGray";

		public const string NAME_COLORSPACE_DeviceRGB = "/DeviceRGB";

		public const string NAME_COLORSPACE_DeviceCMYK = "/DeviceCMYK";

		public const string NAME_COLORSPACE_CalGray = "/CalGray";

		public const string NAME_COLORSPACE_CalRGB = "/CalRGB";

		public const string NAME_COLORSPACE_Lab = "/Lab";

		public const string NAME_COLORSPACE_ICCBased = "/ICCBased";

		public const string NAME_COLORSPACE_Indexed = "/Indexed";

		public const string NAME_COLORSPACE_Pattern = "/Pattern";

		public const string NAME_COLORSPACE_Separation = "/Separation";

		public const string NAME_COLORSPACE_DeviceN = "/DeviceN";

		/// <summary>
		/// Same text as OBJ_TYPE_OBJ_STM, so both match an object stream's type value.
		/// </summary>
		public const string OBJ_TYPE_OBJ_STREAM = "/ObjStm";

		/// <summary>
		/// "/N" is also NAME_N. Here it is the object count key of an object stream.
		/// </summary>
		public const string NAME_OBJ_STREAM_CNT = "/N";

		public const string NAME_OBJ_STREAM_EXTENDS = "/Extends";

		public const string NAME_ENCRYPT_VERSION = "/V";

		/// <summary>
		/// Standard security handler name and its O, P, R and U entries. NAME_ENCRYPT_VERSION above
		/// is the V key of the same dictionary.
		/// </summary>
		public const string NAME_STD_SEC = "/Standard";

		public const string NAME_STD_SEC_O = "/O";

		public const string NAME_STD_SEC_P = "/P";

		public const string NAME_STD_SEC_R = "/R";

		public const string NAME_STD_SEC_U = "/U";

		/// <summary>
		/// Values of the Type key. Those listed in NontextTypesHashSet make up OBJ_TYPES_NONTEXT.
		/// </summary>
		public const string OBJ_TYPE_ACTION = "/Action";

		public const string OBJ_TYPE_ANNOTATION = "/Annot";

		public const string OBJ_TYPE_BEAD = "/Bead";

		public const string OBJ_TYPE_BORDER = "/Border";

		/// <summary>
		/// Not a member of OBJ_TYPES_NONTEXT.
		/// </summary>
		public const string OBJ_TYPE_CATALOG = "/Catalog";

		public const string OBJ_TYPE_CMAP = "/CMap";

		public const string OBJ_TYPE_CRYPT_FILTER = "/CryptFilter";

		public const string OBJ_TYPE_CRYPT_FILTER_DECODE_PARAMS = "/CryptFilterDecodeParams";

		public const string OBJ_TYPE_EMBEDDED_FILE = "/EmbeddedFile";

		public const string OBJ_TYPE_ENCODING = "/Encoding";

		public const string OBJ_TYPE_EXT_G_STATE = "/ExtGState";

		public const string OBJ_TYPE_FILE_SPEC = "/Filespec";

		public const string OBJ_TYPE_FONT = "/Font";

		public const string OBJ_TYPE_FONT_DESCRIPTOR = "/FontDescriptor";

		public const string OBJ_TYPE_FW_PARAMS = "/FWParams";

		public const string OBJ_TYPE_GROUP = "/Group";

		public const string OBJ_TYPE_HALFTONE = "/Halftone";

		public const string OBJ_TYPE_IMAGE = "/Image";

		public const string OBJ_TYPE_MASK = "/Mask";

		public const string OBJ_TYPE_MCR = "/MCR";

		public const string OBJ_TYPE_MEDIACLIP = "/MediaClip";

		public const string OBJ_TYPE_MEDIA_DURATION = "/MediaDuration";

		public const string OBJ_TYPE_MEDIA_OFFSET = "/MediaOffset";

		public const string OBJ_TYPE_MEDIA_PERMISSIONS = "/MediaPermissions";

		public const string OBJ_TYPE_MEDIA_PLAYER_INFO = "/MediaPlayerInfo";

		public const string OBJ_TYPE_MEDIA_PLAYERS = "/MediaPlayers";

		public const string OBJ_TYPE_MEDIA_PLAY_PARAMS = "/MediaPlayParams";

		public const string OBJ_TYPE_MEDIA_SCREEN_PARAMS = "/MediaScreenParams";

		public const string OBJ_TYPE_METADATA = "/Metadata";

		public const string OBJ_TYPE_MIN_BIT_DEPTH = "/MinBitDepth";

		public const string OBJ_TYPE_MIN_SCREEN_SIZE = "/MinScreenSize";

		public const string OBJ_TYPE_NAV_NODE = "/NavNode";

		public const string OBJ_TYPE_OBJR = "/OBJR";

		public const string OBJ_TYPE_OBJ_STM = "/ObjStm";

		public const string OBJ_TYPE_OCG = "/OCG";

		public const string OBJ_TYPE_OCMD = "/OCMD";

		public const string OBJ_TYPE_OPI = "/OPI";

		public const string OBJ_TYPE_OUTLINES = "/Outlines";

		public const string OBJ_TYPE_OUTPUT_INTENT = "/OutputIntent";

		/// <summary>
		/// Neither OBJ_TYPE_PAGE nor OBJ_TYPE_PAGES is in OBJ_TYPES_NONTEXT.
		/// </summary>
		public const string OBJ_TYPE_PAGE = "/Page";

		public const string OBJ_TYPE_PAGE_LABEL = "/PageLabel";

		public const string OBJ_TYPE_PAGES = "/Pages";

		public const string OBJ_TYPE_PATTERN = "/Pattern";

		public const string OBJ_TYPE_RENDITION = "/Rendition";

		public const string OBJ_TYPE_SIG = "/Sig";

		public const string OBJ_TYPE_SIG_FIELD_LOCK = "/SigFieldLock";

		public const string OBJ_TYPE_SIG_REF = "/SigRef";

		public const string OBJ_TYPE_SLIDE_SHOW = "/SlideShow";

		public const string OBJ_TYPE_SOFTWARE_IDENTIFIER = "/SoftwareIdentifier";

		public const string OBJ_TYPE_SOUND = "/Sound";

		public const string OBJ_TYPE_SPIDER_CONTENT_SET = "/SpiderContentSet";

		public const string OBJ_TYPE_STRUCT_ELEM = "/StructElem";

		public const string OBJ_TYPE_STRUCT_TREE_ROOT = "/StructTreeRoot";

		public const string OBJ_TYPE_SVCERT = "/SVCert";

		public const string OBJ_TYPE_TEMPLATE = "/Template";

		public const string OBJ_TYPE_THREAD = "/Thread";

		public const string OBJ_TYPE_TIMESPAN = "/Timespan";

		public const string OBJ_TYPE_TRANS = "/Trans";

		public const string OBJ_TYPE_TRANSFORM_PARAMS = "/TransformParams";

		/// <summary>
		/// Not in OBJ_TYPES_NONTEXT. Form and PS subtypes of this type follow.
		/// </summary>
		public const string OBJ_TYPE_XOBJECT = "/XObject";

		public const string OBJ_TYPE_XREF = "/XRef";

		public const string NAME_XOBJECT_FORM_SUBTYPE = "/Form";

		public const string NAME_XOBJECT_FORM_PS_SUBTYPE2 = "/PS";

		public const string NAME_FORM_TYPE = "/FormType";

		/// <summary>
		/// Values of the font Subtype key.
		/// </summary>
		public const string NAME_TYPE_3_FONT_SUBTYPE = "/Type3";

		public const string NAME_TYPE_1C_FONT_SUBTYPE = "/Type1C";

		public const string NAME_TYPE_1_FONT_SUBTYPE = "/Type1";

		public const string NAME_TRUE_TYPE_FONT_SUBTYPE = "/TrueType";

		public const string NAME_TYPE_0_FONT_SUBTYPE = "/Type0";

		public const string NAME_CID_SYSTEM_INFO = "/CIDSystemInfo";

		public const string NAME_FONTFILE_3 = "/FontFile3";

		public const string NAME_CHARPROCS = "/CharProcs";

		public const string NAME_FONT_MATRIX = "/FontMatrix";

		public const string NAME_FONT_BBOX = "/FontBBox";

		/// <summary>
		/// The two predefined identity CMap names, for vertical and horizontal writing.
		/// </summary>
		public const string NAME_ENCODING_IDENTITY_V = "/Identity-V";

		public const string NAME_ENCODING_IDENTITY_H = "/Identity-H";

		public const string NAME_TO_UNICODE = "/ToUnicode";

		public const string NAME_DECENDANT_FONTS = "/DescendantFonts";

		/// <summary>
		/// DW and W give the default and per-CID widths. DW2 and W2 are the vertical-mode
		/// counterparts.
		/// </summary>
		public const string NAME_CID_DEFAULT_WIDTH = "/DW";

		public const string NAME_CID_WIDTHS = "/W";

		public const string NAME_CID_DEFAULT_WIDTH_VMODE = "/DW2";

		public const string NAME_CID_WIDTHS_VMODE = "/W2";

		/// <summary>
		/// Same text as OBJ_TYPE_FONT_DESCRIPTOR, used here as a key rather than a type value.
		/// </summary>
		public const string NAME_FONT_DESCRIPTOR = "/FontDescriptor";

		public const string NAME_FONT_ASCENT = "/Ascent";

		public const string NAME_FONT_DESCENT = "/Descent";

		public const string NAME_FONT_ITALIC_ANGLE = "/ItalicAngle";

		/// <summary>
		/// Plain words without a slash, so they never equal any of the name constants above.
		/// </summary>
		public const string TRUE = "true";

		public const string SPACE = " ";

		/// <summary>
		/// All four style words are lowercase, so a case-sensitive match needs lowercase input.
		/// </summary>
		public const string STR_BOLD = "bold";

		public const string STR_ITALIC = "italic";

		public const string STR_ROMAN = "roman";

		public const string STR_REGULAR = "regular";

		/// <summary>
		/// The stream keyword with each allowed line ending: 8 bytes for CRLF, and 7 for LF or CR
		/// alone. STREAM_CR is a prefix of STREAM_CRLF, so a prefix test with STREAM_CR also
		/// matches a CRLF ending. Testing STREAM_CRLF first keeps the two apart.
		/// </summary>
		public static readonly byte[] STREAM_CRLF;

		public static readonly byte[] STREAM_LF;

		public static readonly byte[] STREAM_CR;

		public static readonly char[] XREF;

		/// <summary>
		/// Runs once, before the first use of any static field of the interface. Reads of const
		/// members are compiled in as values and do not start it.
		/// </summary>
		static PDFConstants()
		{
			PRODUCT_NAME = "PDFTextStream";
			// Every keyword here is plain ASCII, so each array has exactly one byte per character.
			START_XREF_TAG = System.Text.Encoding.ASCII.GetBytes("startxref");
			TRAILER = "trailer".ToCharArray();
			ENDOBJ_B_ARR = System.Text.Encoding.ASCII.GetBytes("endobj");
			ENDSTREAM_B_ARR = System.Text.Encoding.ASCII.GetBytes("endstream");
			ENDSTREAM_C_ARR = "endstream".ToCharArray();
			STREAM_CRLF = System.Text.Encoding.ASCII.GetBytes("stream\r\n");
			STREAM_LF = System.Text.Encoding.ASCII.GetBytes("stream\n");
			STREAM_CR = System.Text.Encoding.ASCII.GetBytes("stream\r");
			XREF = "xref".ToCharArray();
			// Built last, though the order does not matter, since the nested constructor reads
			// only consts.
			OBJ_TYPES_NONTEXT = new NontextTypesHashSet();
		}

		/// <summary>
		/// Compared against single byte values read from the file. 13 is carriage return and 10 is
		/// line feed.
		/// </summary>
		public const int CR = 13;

		public const int LF = 10;

		public const string ENDOBJ = "endobj";

		/// <summary>
		/// The in-use marker that ends an entry in a classic xref table, as opposed to f for a free
		/// entry.
		/// </summary>
		public const string XREF_N = "n";

		/// <summary>
		/// Page dictionary keys for rotation and the media and crop boxes.
		/// </summary>
		public const string PAGE_ROTATE = "/Rotate";

		public const string PAGE_MEDIABOX = "/MediaBox";

		public const string PAGE_CROPBOX = "/CropBox";
	}
}
