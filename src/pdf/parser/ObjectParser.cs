using com.fenbebex.io;
using com.fenbebex.pdf.util;
using com.fenbebex.util.logging;
using java.lang;
using java.util;

namespace com.fenbebex.pdf.parser
{
	/// <summary>
	/// Reads PDF objects through the tokenizer it owns (lexer): indirect objects with their
	/// streams, xref tables and trailers, object-stream entries and CMaps. The content-stream side
	/// (BeginPage/EndPage) lives in ObjectParser.Content.cs: while it has a page set
	/// it sets page, and a stream met then is handed to ReadPageContent (below); operands are read
	/// with PeekKind() and ReadDirectObject(), operators with lexer.NextToken() (kind
	/// TokenMatcher.OPERATOR, text in Name; the stream ends with kind TokenMatcher.ENDSTREAM).
	/// </summary>
	public sealed partial class ObjectParser : Object
	{
		private static readonly Log log;

		private static readonly bool debugEnabled;

		/// <summary>
		/// The tokenizer, reading from reader.
		/// </summary>
		internal readonly PdfObjectParser lexer;

		private readonly MarkableByteReader reader;

		private readonly PDFTextStreamCallback callback;

		private readonly string name;

		private BackupInputStream input;

		private StreamDecoder decoder;

		private bool decodeStreams;

		/// <summary>
		/// A number already taken from the lexer while looking for "n g R", to be served next.
		/// </summary>
		private object pendingNumber;

		/// <summary>
		/// While set, a stream read with no raw output is parsed as a CMap into this font.
		/// </summary>
		private CMapFont cmapFont;

		/// <summary>
		/// Whether a CMap read takes the character collection its /CIDSystemInfo names.
		/// </summary>
		private bool lookUpCollection;

		/// <summary>
		/// Set by the content side while a page's content is read.
		/// </summary>
		private AbstractPage page;

		private PDFRedirectionOutputStream discarded;

		public ObjectParser(PDFTextStreamCallback callback, string name, bool unused)
		{
			this.callback = callback;
			this.name = name;
			this.lexer = new PdfObjectParser(name);
			this.reader = new MarkableByteReader();
			this.lookUpCollection = true;
		}

		/// <summary>
		/// The tokenizer.
		/// </summary>
		public PdfObjectParser GetLexer()
		{
			return this.lexer;
		}

		/// <summary>
		/// Reads from input from now on; stream data is asked of decoder (null or
		/// StreamDecoder.DUMMY when the input holds none).
		/// </summary>
		public void SetInput(BackupInputStream input, StreamDecoder decoder, bool decodeStreams)
		{
			this.input = input;
			this.decoder = decoder;
			this.decodeStreams = decodeStreams;
			this.pendingNumber = null;
			this.reader.Attach(input);
			this.lexer.SetByteSource(this.reader);
			this.lexer.SetLexicalState(0);
		}

		/// <summary>
		/// Raw strings: while true, literal strings are neither decrypted nor mapped (for /ID, /O
		/// and /U).
		/// </summary>
		public void SetBypassEncoding(bool raw)
		{
			this.lexer.SetBypassEncoding(raw);
		}

		/// <summary>
		/// The string decryption filter of the object about to be read; null for none.
		/// </summary>
		public void SetDecryptFilter(CryptFilter filter)
		{
			this.lexer.SetDecryptFilter(filter);
		}

		/// <summary>
		/// The font that the next stream read is loaded into as a CMap; null clears it.
		/// </summary>
		public void SetCMapFont(CMapFont font)
		{
			this.cmapFont = font;
		}

		/// <summary>
		/// Whether a CMap read takes the character collection its /CIDSystemInfo names, so that
		/// its CIDs map to text; false for the collections themselves.
		/// </summary>
		public void SetLookUpCollection(bool lookUpCollection)
		{
			this.lookUpCollection = lookUpCollection;
		}

		/// <summary>
		/// Reads a whole CMap from the input into the font set with SetCMapFont, and returns it.
		/// </summary>
		public CMapFont ReadCMap()
		{
			this.ReadCMap(this.cmapFont);
			return this.cmapFont;
		}

		/// <summary>
		/// The next direct object: Map, List, string (names keep their '/'), Number, PDFObjRef,
		/// Boolean or null.
		/// </summary>
		public object ReadNextObject()
		{
			return this.ReadDirectObject();
		}

		/// <summary>
		/// The next single token's value (the numbers of an object stream's header).
		/// </summary>
		public object ReadTokenValue()
		{
			if (this.pendingNumber != null)
			{
				object number = this.pendingNumber;
				this.pendingNumber = null;
				return number;
			}
			ListNode token = this.lexer.NextToken();
			return (token.Index == 5 || token.Index == 13) ? token.Name : token.GetValue();
		}

		/// <summary>
		/// The trailer dictionary, with or without the "trailer" keyword before it.
		/// </summary>
		public Map ReadTrailer()
		{
			if (this.PeekKind() == TokenMatcher.TRAILER)
			{
				this.lexer.NextToken();
			}
			object trailer = this.ReadDirectObject();
			if (!(trailer is Map))
			{
				throw new java.text.ParseException("No trailer dictionary found (" + this.name + ')', 0);
			}
			return (Map)trailer;
		}

		/// <summary>
		/// Scans the input for the keyword and stops just past it; false when the input ends first.
		/// </summary>
		public bool SkipPastKeyword(char[] keyword)
		{
			if (this.input == null)
			{
				return false;
			}
			this.pendingNumber = null;
			this.lexer.SetByteSource(this.reader);
			int matched = 0;
			try
			{
				while (matched < keyword.Length)
				{
					int c = this.reader.ReadByte() & 0xFF;
					if (c == keyword[matched])
					{
						matched++;
					}
					else
					{
						matched = (c == keyword[0]) ? 1 : 0;
					}
					// Nothing before the current byte is needed again.
					this.reader.MarkTokenStart();
					this.reader.SetMarkPosition();
				}
			}
			catch (java.io.EOFException)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Reads the subsections of an xref table (its "xref" already read) up to the trailer,
		/// adding a ByteOffset for each object in use that has none yet.
		/// </summary>
		public void ReadXrefTable(Map locators)
		{
			while (this.PeekKind() == 2)
			{
				int first = ((Number)this.ReadTokenValue()).intValue();
				object count = this.ReadTokenValue();
				if (!(count is Number))
				{
					throw new java.text.ParseException("Invalid xref subsection header (" + this.name + ')', 0);
				}
				int entries = ((Number)count).intValue();
				for (int i = 0; i < entries; i++)
				{
					object offset = this.ReadTokenValue();
					object generation = this.ReadTokenValue();
					ListNode type = this.lexer.NextToken();
					if (!(offset is Number) || !(generation is Number) || (type.Index != TokenMatcher.XREF_IN_USE && type.Index != TokenMatcher.XREF_FREE))
					{
						throw new java.text.ParseException("Invalid xref entry for object " + (first + i) + " (" + this.name + ')', 0);
					}
					if (type.Index == TokenMatcher.XREF_IN_USE)
					{
						PDFObjRef objRef = new PDFObjRef(first + i, ((Number)generation).intValue());
						if (!locators.containsKey(objRef))
						{
							locators.put(objRef, new ByteOffset(((Number)offset).longValue()));
						}
					}
				}
			}
		}

		/// <summary>
		/// Reads the indirect object ("n g obj ... endobj") at the input's position. With
		/// withContent, a stream's data is read too: into rawOut when given, else into the CMap
		/// font or page content being read; without, only the dictionary is read.
		/// </summary>
		public PDFObj ReadIndirectObject(bool withContent, PDFRedirectionOutputStream rawOut)
		{
			this.pendingNumber = null;
			this.lexer.SetLexicalState(0);
			ListNode token = this.lexer.NextToken();
			object id = token.GetValue();
			int kind = token.Index;
			token = this.lexer.NextToken();
			object generation = token.GetValue();
			if (kind != 2 || token.Index != 2 || this.lexer.NextToken().Index != TokenMatcher.OBJ)
			{
				throw new java.text.ParseException("No indirect object found (" + this.name + ')', 0);
			}
			PDFObj obj = new PDFObj(((Number)id).intValue(), ((Number)generation).intValue());
			object value = this.ReadDirectObject();
			if (value is Map)
			{
				obj.setDictionary((Map)value);
				if (!withContent)
				{
					return obj;
				}
				if (this.PeekKind() == TokenMatcher.STREAM)
				{
					this.lexer.NextToken();
					if (this.decoder == null || this.decoder == StreamDecoder.DUMMY)
					{
						return obj;
					}
					this.ReadStream((Map)value, rawOut);
				}
			}
			else
			{
				obj.setContent(value);
			}
			if (this.PeekKind() == TokenMatcher.ENDOBJ)
			{
				this.lexer.NextToken();
			}
			return obj;
		}

		/// <summary>
		/// One line of the input, without its end-of-line bytes.
		/// </summary>
		public static string ReadLine(java.io.InputStream input)
		{
			System.Text.StringBuilder line = new System.Text.StringBuilder();
			int c = input.read();
			if (c == -1)
			{
				throw new java.text.ParseException("End of input reached", 0);
			}
			while (c != -1 && c != '\n' && c != '\r')
			{
				line.Append((char)c);
				c = input.read();
			}
			return line.ToString();
		}

		/// <summary>
		/// The kind of the next token; a number already taken counts as kind 2.
		/// </summary>
		internal int PeekKind()
		{
			return (this.pendingNumber != null) ? 2 : this.lexer.PeekTokenKind();
		}

		/// <summary>
		/// Reads one direct object. Two numbers followed by R make a reference.
		/// </summary>
		internal object ReadDirectObject()
		{
			object number = this.pendingNumber;
			this.pendingNumber = null;
			if (number == null)
			{
				ListNode token = this.lexer.NextToken();
				switch (token.Index)
				{
					case 2:
						number = token.GetValue();
						break;
					case 5:
					case 13:
					case 32:
						return token.Name;
					case TokenMatcher.DICT_START:
						return this.ReadDictionary();
					case TokenMatcher.ARRAY_START:
						return this.ReadArray();
					case TokenMatcher.TRUE:
						return Boolean.TRUE;
					case TokenMatcher.FALSE:
						return Boolean.FALSE;
					case TokenMatcher.NULL:
						return null;
					case 0:
						throw new java.text.ParseException("Unexpected end of input (" + this.name + ')', 0);
					default:
						throw new java.text.ParseException("Unexpected token [" + token.Name + "] (" + this.name + ')', 0);
				}
			}
			if (this.lexer.PeekTokenKind() != 2)
			{
				return number;
			}
			object generation = this.lexer.NextToken().GetValue();
			if (this.lexer.PeekTokenKind() == TokenMatcher.REF)
			{
				this.lexer.NextToken();
				return new PDFObjRef(((Number)number).intValue(), ((Number)generation).intValue());
			}
			this.pendingNumber = generation;
			return number;
		}

		private Map ReadDictionary()
		{
			HashMap dictionary = new HashMap();
			while (true)
			{
				int kind = this.PeekKind();
				if (kind == TokenMatcher.DICT_END)
				{
					this.lexer.NextToken();
					return dictionary;
				}
				if (kind == 0 || kind == TokenMatcher.ENDOBJ || kind == TokenMatcher.STREAM || kind == TokenMatcher.ENDSTREAM)
				{
					throw new java.text.ParseException("Unterminated dictionary (" + this.name + ')', 0);
				}
				if (kind != 5)
				{
					// A stray value where a key belongs is dropped.
					this.ReadDirectObject();
					continue;
				}
				string key = this.lexer.NextToken().Name;
				if (this.PeekKind() == TokenMatcher.DICT_END)
				{
					continue;
				}
				dictionary.put(key, this.ReadDirectObject());
			}
		}

		private List ReadArray()
		{
			ArrayList array = new ArrayList();
			while (true)
			{
				int kind = this.PeekKind();
				if (kind == TokenMatcher.ARRAY_END)
				{
					this.lexer.NextToken();
					return array;
				}
				if (kind == 0 || kind == TokenMatcher.ENDOBJ || kind == TokenMatcher.STREAM || kind == TokenMatcher.ENDSTREAM)
				{
					throw new java.text.ParseException("Unterminated array (" + this.name + ')', 0);
				}
				array.add(this.ReadDirectObject());
			}
		}

		/// <summary>
		/// Hands the stream after "stream" to the decoder, with its length and filters, and takes
		/// its data where it belongs; leaves the lexer before "endstream".
		/// </summary>
		private void ReadStream(Map dictionary, PDFRedirectionOutputStream rawOut)
		{
			object length = dictionary.get("/Length");
			long streamLength = -1L;
			if (length is Number)
			{
				streamLength = ((Number)length).longValue();
			}
			else if (length is PDFObjRef && this.callback != null)
			{
				streamLength = this.callback.getStreamLength((PDFObjRef)length);
			}
			this.decoder.setNextStreamLength(streamLength);
			object filter = dictionary.get("/Filter");
			ArrayList filters = new ArrayList();
			if (filter is List)
			{
				filters.addAll((List)filter);
			}
			else if (filter != null)
			{
				filters.add(filter);
			}
			this.decoder.setNextStreamFilters(filters);
			bool parseHere = rawOut == null && this.decodeStreams && (this.cmapFont != null || this.page != null);
			PDFRedirectionOutputStream target = rawOut;
			if (target == null && !parseHere)
			{
				if (this.discarded == null)
				{
					this.discarded = new PDFRedirectionOutputStream(1024);
				}
				this.discarded.reset();
				this.discarded.setDecodeStreamData(false);
				target = this.discarded;
			}
			this.decoder.redirectStreamTo(target);
			// Bytes the tokenizer read past "stream" go back to the input, so the decoder starts
			// right after the keyword.
			this.lexer.ConsumeByte();
			this.reader.Attach(this.input);
			this.lexer.SetByteSource(this.reader);
			this.decoder.startStream();
			if (!parseHere)
			{
				return;
			}
			// The decoder has decrypted the stream's data; strings inside it are not decrypted again.
			this.lexer.SetDecryptFilter(null);
			if (this.cmapFont != null)
			{
				this.ReadCMap(this.cmapFont);
			}
			else
			{
				bool handled = false;
				this.ReadPageContent(ref handled);
				if (!handled)
				{
					this.SkipToEndStream();
				}
			}
			this.lexer.SetLexicalState(0);
			if (this.lexer.PeekTokenKind() == TokenMatcher.ENDSTREAM)
			{
				this.lexer.NextToken();
			}
		}

		/// <summary>
		/// Implemented by the content side: reads the page content now flowing from the decoder up
		/// to (not past) its "endstream", and sets handled.
		/// </summary>
		partial void ReadPageContent(ref bool handled);

		private void SkipToEndStream()
		{
			this.lexer.SetLexicalState(1);
			int kind;
			while ((kind = this.lexer.PeekTokenKind()) != TokenMatcher.ENDSTREAM && kind != 0)
			{
				this.lexer.NextToken();
			}
		}

		/// <summary>
		/// Parses CMap syntax into the font until the input or the stream ends: code spaces, CID
		/// and Unicode mappings, /WMode and usecmap.
		/// </summary>
		private void ReadCMap(CMapFont font)
		{
			fonts.MultiByteEncoding encoding = font.getMBEncoding();
			this.lexer.SetLexicalState(2);
			string lastName = null;
			string registry = null;
			while (true)
			{
				ListNode token = this.lexer.NextToken();
				int kind = token.Index;
				if (kind == 0 || kind == TokenMatcher.ENDSTREAM)
				{
					break;
				}
				switch (kind)
				{
					case 5:
						lastName = token.Name;
						if ("/WMode".Equals(lastName) && this.lexer.PeekTokenKind() == 2)
						{
							Number mode = (Number)this.lexer.NextToken().GetValue();
							encoding.setHorizontal(mode.intValue() != 1);
						}
						break;
					case 13:
						if ("/Registry".Equals(lastName))
						{
							registry = token.Name;
						}
						else if ("/Ordering".Equals(lastName) && registry != null && this.lookUpCollection)
						{
							encoding.setCharacterCollection(com.fenbebex.pdf.fonts.CMapEncodingFactory.instance().getCharacterCollection(registry + "-" + token.Name));
						}
						break;
					case TokenMatcher.USECMAP:
						if (lastName != null)
						{
							fonts.MultiByteEncoding baseEncoding = com.fenbebex.pdf.fonts.CMapEncodingFactory.instance().getCMapEncoding(lastName, false);
							if (baseEncoding != null)
							{
								encoding.applyBaseEncoding(baseEncoding);
							}
							else
							{
								log.warn("CMap used by [" + font.getFontName() + "] not available: " + lastName + " (" + this.name + ')');
							}
						}
						break;
					case TokenMatcher.BEGIN_CODESPACE:
					case TokenMatcher.BEGIN_CIDRANGE:
					case TokenMatcher.BEGIN_CIDCHAR:
					case TokenMatcher.BEGIN_BFRANGE:
					case TokenMatcher.BEGIN_BFCHAR:
					case TokenMatcher.BEGIN_NOTDEFRANGE:
					case TokenMatcher.BEGIN_NOTDEFCHAR:
						this.ReadCMapEntries(font, kind);
						break;
				}
			}
		}

		/// <summary>
		/// Reads the entries of one begin...end section in the code-entry lexical state, up to the
		/// first token that is no entry value (the section's end keyword).
		/// </summary>
		private void ReadCMapEntries(CMapFont font, int section)
		{
			this.lexer.SetLexicalState(3);
			int arity = (section == TokenMatcher.BEGIN_CODESPACE || section == TokenMatcher.BEGIN_CIDCHAR || section == TokenMatcher.BEGIN_BFCHAR || section == TokenMatcher.BEGIN_NOTDEFCHAR) ? 2 : 3;
			try
			{
				ArrayList values = new ArrayList();
				while (true)
				{
					object value = this.ReadCMapValue();
					if (value == null)
					{
						return;
					}
					values.add(value);
					if (values.size() == arity)
					{
						this.ApplyCMapEntry(font, section, values);
						values.clear();
					}
				}
			}
			finally
			{
				this.lexer.SetLexicalState(2);
			}
		}

		/// <summary>
		/// A hex code (string), a number, or a list of hex codes; null at the section's end.
		/// </summary>
		private object ReadCMapValue()
		{
			ListNode token = this.lexer.NextToken();
			switch (token.Index)
			{
				case 32:
					return token.Name;
				case 2:
					return token.GetValue();
				case TokenMatcher.ARRAY_START:
				{
					ArrayList codes = new ArrayList();
					while (true)
					{
						token = this.lexer.NextToken();
						if (token.Index == 32)
						{
							codes.add(token.Name);
						}
						else if (token.Index == 2)
						{
							codes.add(token.GetValue());
						}
						else
						{
							return (token.Index == TokenMatcher.ARRAY_END) ? codes : null;
						}
					}
				}
				default:
					return null;
			}
		}

		private void ApplyCMapEntry(CMapFont font, int section, ArrayList values)
		{
			if (!(values.get(0) is string))
			{
				return;
			}
			string low = (string)values.get(0);
			int lowCode = (int)Long.parseLong(low, 16);
			object second = values.get(1);
			switch (section)
			{
				case TokenMatcher.BEGIN_CODESPACE:
					if (second is string)
					{
						font.getMBEncoding().addCodespace(low, (string)second);
					}
					break;
				case TokenMatcher.BEGIN_CIDCHAR:
					if (second is Number)
					{
						font.mapCodeToCID(lowCode, ((Number)second).intValue());
					}
					break;
				case TokenMatcher.BEGIN_BFCHAR:
					if (second is string)
					{
						font.mapCodeToChars(lowCode, HexToChars((string)second, 0), CharCount((string)second));
					}
					break;
				case TokenMatcher.BEGIN_CIDRANGE:
				{
					if (!(second is string) || !(values.get(2) is Number))
					{
						break;
					}
					int highCode = (int)Long.parseLong((string)second, 16);
					int cid = ((Number)values.get(2)).intValue();
					for (int code = lowCode; code <= highCode; code++)
					{
						font.mapCodeToCID(code, cid++);
					}
					break;
				}
				case TokenMatcher.BEGIN_BFRANGE:
				{
					if (!(second is string))
					{
						break;
					}
					int highCode = (int)Long.parseLong((string)second, 16);
					object target = values.get(2);
					for (int code = lowCode; code <= highCode; code++)
					{
						if (target is string)
						{
							// The last character counts up with the code.
							font.mapCodeToChars(code, HexToChars((string)target, code - lowCode), CharCount((string)target));
						}
						else if (target is List && code - lowCode < ((List)target).size() && ((List)target).get(code - lowCode) is string)
						{
							string chars = (string)((List)target).get(code - lowCode);
							font.mapCodeToChars(code, HexToChars(chars, 0), CharCount(chars));
						}
					}
					break;
				}
			}
		}

		private static int CharCount(string hex)
		{
			return System.Math.Max(1, hex.Length / 4);
		}

		/// <summary>
		/// The UTF-16BE characters of a hex string (one character for a one-byte string), with
		/// add added to the last.
		/// </summary>
		private static char[] HexToChars(string hex, int add)
		{
			int count = CharCount(hex);
			char[] chars = new char[count];
			if (hex.Length < 4)
			{
				chars[0] = (char)(Long.parseLong(hex, 16) + add);
				return chars;
			}
			for (int i = 0; i < count; i++)
			{
				chars[i] = (char)Integer.parseInt(hex.Substring(i * 4, 4), 16);
			}
			chars[count - 1] = (char)(chars[count - 1] + add);
			return chars;
		}

		static ObjectParser()
		{
			log = LoggingRegistry.getLog(ikvm.@internal.ClassLiteral<ObjectParser>.Value);
			debugEnabled = log.isDebugEnabled();
		}
	}
}
