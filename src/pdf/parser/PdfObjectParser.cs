/*
 * Tokenizes PDF syntax from a MarkableByteReader into ListNode tokens: names, numbers, literal and
 * hex strings, and keywords. The scanning rules depend on a lexical state; the error messages name
 * the four states non-stream, stream, cmap and cmapChar. Callers set the byte source and,
 * optionally, a CryptFilter, then pull tokens through peek, next, skip and expect methods. These
 * methods share a lookahead chain linked through Child. ReadToken fills a pooled node by trying
 * scanners in turn, and a scanner that fails rewinds the reader so the next one starts from the
 * same byte; errors and end of input yield the shared nullToken instead of an exception.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using com.fenbebex.io;
using com.fenbebex.util.logging;
using StringBuilder = java.lang.StringBuilder;

namespace com.fenbebex.pdf.parser
{
    [SourceFile("SourceFile")]
	public class PdfObjectParser : java.lang.Object
	{
		/// <summary>
		/// Cached logger; debugEnabled holds its debug flag from class initialization, so later
		/// changes to the level are not seen here.
		/// </summary>
		private static readonly Log logger;
		private static readonly bool debugEnabled;
		/// <summary>
		/// Shared kind-0 node returned by ReadToken for every failed read; it is never taken from
		/// the pool.
		/// </summary>
		private static readonly ListNode nullToken;
		private MarkableByteReader source;
		private readonly string sourceName;
		private CryptFilter cryptFilter;
		private int lexicalState;
		/// <summary>
		/// Pending tokens not yet consumed, linked through Child; null means the next request must
		/// call ReadToken.
		/// </summary>
		private ListNode lookahead;
		private TokenBuffer tokenBuffer;
		private bool bypassEncoding;
		/// <summary>
		/// Scratch space for up to three octal digits of one escape; cleared before each escape.
		/// </summary>
		private StringBuilder octalDigits;
		/// <summary>
		/// Collects the raw bytes of the current literal string; reset at the start of each one.
		/// </summary>
		private ExposedByteArrayOutputStream byteBuffer;
		/// <summary>
		/// Decoded characters of the current literal string; emptied before each decode.
		/// </summary>
		private StringBuilder charBuffer;
		private static com.fenbebex.pdf.fonts.Encoding pdfDocEncoding;

		public static void InitializeStatics()
		{
		}

		public virtual MarkableByteReader GetByteSource()
		{
			return this.source;
		}

		public virtual void SetLexicalState(int state)
		{
			this.lexicalState = state;
		}

		/// <summary>
		/// True for the PDF delimiter bytes % ( ) / &lt; &gt; [ ] { }; ScanName stops at any of
		/// them.
		/// </summary>
		internal static bool IsDelimiter(int c)
		{
			switch (c)
			{
				case 37:
				case 40:
				case 41:
				case 47:
				case 60:
				case 62:
				case 91:
				case 93:
				case 123:
				case 125:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// True only for tab, LF, CR and space.
		/// </summary>
		internal static bool IsWhitespace(int c)
		{
			switch (c)
			{
				case 9:
				case 10:
				case 13:
				case 32:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// Only the source name is stored here; SetByteSource must be called before any token is
		/// read, because every scanner reads from source.
		/// </summary>
		[LineNumberTable(new byte[] {7, 232, 54, 135, 109, 135, 108, 109, 205, 103})]
		public PdfObjectParser(string sourceName)
		{
			this.lexicalState = 0;
			this.tokenBuffer = new TokenBuffer(this, null);
			this.bypassEncoding = false;
			this.octalDigits = new StringBuilder(3);
			this.byteBuffer = new ExposedByteArrayOutputStream(120);
			this.charBuffer = new StringBuilder(120);
			this.sourceName = sourceName;
		}

		internal virtual void SetDecryptFilter(CryptFilter filter)
		{
			this.cryptFilter = filter;
		}

		/// <summary>
		/// Switching sources returns any buffered lookahead tokens to the pool, so tokens read from
		/// the old reader are never handed out for the new one.
		/// </summary>
		[LineNumberTable(new byte[] {12, 103, 121, 103})]
		internal virtual void SetByteSource(MarkableByteReader reader)
		{
			this.source = reader;
			if (this.lookahead != null)
			{
				this.tokenBuffer.RecycleNodes(this.lookahead);
			}
			this.lookahead = null;
		}

		/// <summary>
		/// Reads one token lazily and reports its kind without consuming it; after a read error the
		/// kind is 0, that of nullToken.
		/// </summary>
		[LineNumberTable(new byte[] {18, 116})]
		internal virtual int PeekTokenKind()
		{
			if (this.lookahead == null)
			{
				this.lookahead = this.ReadToken();
			}
			return this.lookahead.Index;
		}

		/// <summary>
		/// Consumes and returns the next token only when its kind matches; otherwise the lookahead
		/// stays in place and a ParseException names both kinds and the source.
		/// </summary>
		[LineNumberTable(new byte[] {33, 148, 191, 75})]
		[Throws(new string[] {"java.text.ParseException"})]
		internal virtual ListNode ExpectToken(int kind)
		{
			if (this.lookahead == null)
			{
				this.lookahead = this.ReadToken();
			}
			if (this.lookahead.Index != kind)
			{
				string message = new StringBuilder().append("Token kind mismatch; expected ").append(kind).append(", was ").append(this.lookahead.Index).append(" (").append(this.sourceName).append(')').toString();
				throw new java.text.ParseException(message, 0);
			}
			return this.NextToken();
		}

		public virtual void SetBypassEncoding(bool bypass)
		{
			this.bypassEncoding = bypass;
		}

		/// <summary>
		/// Same check as ExpectToken, but the matching token is discarded through SkipToken instead
		/// of being returned.
		/// </summary>
		[LineNumberTable(new byte[] {42, 148, 110, 223, 61, 102})]
		[Throws(new string[] {"java.text.ParseException"})]
		internal virtual void SkipExpected(int kind)
		{
			if (this.lookahead == null)
			{
				this.lookahead = this.ReadToken();
			}
			if (this.lookahead.Index != kind)
			{
				string message = new StringBuilder().append("Token kind mismatch; expected ").append(kind).append(", was ").append(this.lookahead.Index).append(" (").append(this.sourceName).append(')').toString();
				throw new java.text.ParseException(message, 0);
			}
			this.SkipToken();
		}

		/// <summary>
		/// Moves the lookahead to its Child, which is null unless IsIndirectObjectStart already
		/// read ahead; in that case the buffered tokens are served before any new read.
		/// </summary>
		[LineNumberTable(new byte[] {23, 148, 103, 108, 145})]
		internal virtual ListNode NextToken()
		{
			if (this.lookahead == null)
			{
				this.lookahead = this.ReadToken();
			}
			ListNode token = this.lookahead;
			this.tokenBuffer.RecycleNodes(token);
			this.lookahead = this.lookahead.Child;
			return token;
		}

		[LineNumberTable(new byte[] {53, 148, 113, 113})]
		internal virtual void SkipToken()
		{
			if (this.lookahead == null)
			{
				this.lookahead = this.ReadToken();
			}
			this.tokenBuffer.RecycleNodes(this.lookahead);
			this.lookahead = this.lookahead.Child;
		}

		/// <summary>
		/// Moves the reader back by count bytes.
		/// </summary>
		[LineNumberTable(new byte[] {90, 108})]
		internal virtual void SetPosition(int count)
		{
			this.source.Rewind(count);
		}

		internal virtual int GetLexicalState()
		{
			return this.lexicalState;
		}

		[LineNumberTable(136)]
		[Throws(new string[] {"java.io.IOException", "java.io.EOFException"})]
		internal virtual byte ReadByte()
		{
			return (byte)(sbyte)this.source.ReadByte();
		}

		[LineNumberTable(new byte[] {94, 107})]
		[Throws(new string[] {"java.io.IOException"})]
		internal virtual void ConsumeByte()
		{
			this.source.UnreadPending();
		}

		/// <summary>
		/// Looks up to three tokens ahead without consuming any, extending the Child chain as
		/// needed. For "12 0 obj" it sees two tokens of the kind ScanNumber produces followed by
		/// OBJ and returns true. Tokens read here stay buffered for NextToken and SkipToken.
		/// </summary>
		[LineNumberTable(new byte[] {161, 29, 116, 112, 126, 117, 159, 9})]
		internal virtual bool IsIndirectObjectStart()
		{
			if (this.lookahead == null)
			{
				this.lookahead = this.ReadToken();
			}
			if (this.lookahead.Index != 2)
			{
				return false;
			}
			if (this.lookahead.Child == null)
			{
				this.lookahead.Child = this.ReadToken();
			}
			if (this.lookahead.Child.Index != 2)
			{
				return false;
			}
			if (this.lookahead.Child.Child == null)
			{
				this.lookahead.Child.Child = this.ReadToken();
			}
			return this.lookahead.Child.Child.Index == TokenMatcher.OBJ;
		}

		internal virtual string GetSourceName()
		{
			return this.sourceName;
		}

		/// <summary>
		/// Static accessors that expose the source name, the null token and the logger to other
		/// classes in this package.
		/// </summary>
		[Modifiers(Modifiers.Static | Modifiers.Synthetic)]
		[LineNumberTable(30)]
		internal static string SourceNameOf(PdfObjectParser parser)
		{
			return parser.sourceName;
		}

		[Modifiers(Modifiers.Static | Modifiers.Synthetic)]
		internal static ListNode GetNullToken()
		{
			return nullToken;
		}

		[Modifiers(Modifiers.Static | Modifiers.Synthetic)]
		internal static Log GetLogger()
		{
			return logger;
		}

		/// <summary>
		/// Returns the node to the pool and substitutes the shared null token, so a failed read
		/// never hands out a half-filled node.
		/// </summary>
		[LineNumberTable(new byte[] {160, 78, 108})]
		private ListNode RecycleToken(ListNode token)
		{
			this.tokenBuffer.RecycleNodes(token);
			return nullToken;
		}

		/// <summary>
		/// The message quotes the buffer from the token start to the end of the buffer array, to
		/// show where parsing stopped.
		/// </summary>
		[LineNumberTable(new byte[] {68, 108})]
		[Throws(new string[] {"java.text.ParseException"})]
		private void ThrowParseError(string text)
		{
			byte[] buffer = this.source.GetBuffer();
			string message = new StringBuilder().append(text).append(" [").append(java.lang.String.newhelper(buffer, this.source.GetTokenStart(), buffer.Length - this.source.GetTokenStart())).append("] (").append(this.sourceName).append(')').toString();
			throw new java.text.ParseException(message, 0);
		}

		/// <summary>
		/// When TokenMatcher finds no keyword, the reader is rewound by the token length, so the
		/// next scanner starts at the token start.
		/// </summary>
		[LineNumberTable(new byte[] {160, 83, 105, 130, 118})]
		[Throws(new string[] {"java.io.IOException", "java.io.EOFException"})]
		private bool MatchKeyword(ListNode token)
		{
			if (TokenMatcher.TryMatchKeyword(this, token))
			{
				return true;
			}
			this.source.Rewind(this.source.GetTokenLength());
			return false;
		}

		/// <summary>
		/// In cmap state, literal strings are tried before names, keywords and numbers, and hex
		/// strings are not tried at all. Unrecognized text is skipped up to the next whitespace and
		/// scanning retries.
		/// </summary>
		[LineNumberTable(new byte[] {160, 92, 127, 5, 168})]
		[Throws(new string[] {"java.io.IOException", "java.io.EOFException"})]
		private bool ScanCmapToken(ListNode token)
		{
			while (true)
			{
				if (this.ScanLiteralString(token) || this.ScanName(token) || this.MatchKeyword(token) || this.ScanNumber(token))
				{
					break;
				}
				this.SkipToWhitespace();
			}
			return true;
		}

		/// <summary>
		/// Keywords come first. A '&lt;' followed by hex digits and '&gt;' gives a kind-32 token
		/// whose text is the digits alone. For example, "&lt;0A1F&gt;" yields "0A1F": the token
		/// start is marked after '&lt;', and the '&gt;' is read only after the text is taken.
		/// </summary>
		[LineNumberTable(new byte[] {160, 100, 203, 117, 171, 109, 190, 101, 140, 110, 108, 105, 167, 141, 226, 70, 154, 172})]
		[Throws(new string[] {"java.io.IOException", "java.io.EOFException"})]
		private bool ScanCmapCharToken(ListNode token)
		{
			if (this.MatchKeyword(token))
			{
				return true;
			}
			if ((sbyte)this.source.ReadByte() == 60)
			{
				this.source.MarkTokenStart();
				int c;
				while (true)
				{
					c = (sbyte)this.source.ReadByte();
					if ((c >= 48 && c <= 57) || (c >= 65 && c <= 70) || (c >= 97 && c <= 102))
					{
						continue;
					}
					break;
				}
				// An empty pair "<>" fails the length check and falls through to the rewind below,
				// like any other non-hex byte.
				if (c == 62)
				{
					this.source.Rewind(1);
					if (this.source.GetTokenLength() > 0)
					{
						string text = this.source.GetTokenText();
						token.SetValue(32, text);
						token.Name = text;
						this.source.ReadByte();
						return true;
					}
				}
				// Rewinds over the scanned bytes plus one for the '<' before trying a number
				// instead.
				this.source.Rewind(this.source.GetTokenLength() + 1);
			}
			else
			{
				this.source.Rewind(1);
			}
			return this.ScanNumber(token);
		}

		/// <summary>
		/// Non-stream scanning is retried past unmatched text. After an inline image keyword, the
		/// raw image bytes are skipped and the same node is refilled with the token that follows.
		/// </summary>
		[LineNumberTable(new byte[] {160, 138, 105, 168, 106, 102, 168})]
		[Throws(new string[] {"java.io.IOException", "java.text.ParseException"})]
		private bool ScanStreamToken(ListNode token)
		{
			while (true)
			{
				if (this.ScanNonStreamToken(token))
				{
					break;
				}
				this.SkipToWhitespace();
			}
			if (token.Index == TokenMatcher.INLINE_IMAGE)
			{
				this.SkipInlineImageData();
				this.ScanStreamToken(token);
			}
			return true;
		}

		/// <summary>
		/// The order decides overlaps: keywords are tried before names, strings and numbers, and
		/// each failing scanner rewinds before the next.
		/// </summary>
		[LineNumberTable(272)]
		[Throws(new string[] {"java.io.IOException", "java.text.ParseException"})]
		private bool ScanNonStreamToken(ListNode token)
		{
			return this.MatchKeyword(token) || this.ScanName(token) || this.ScanString(token) || this.ScanNumber(token);
		}

		/// <summary>
		/// NumberParser reads from the reader directly; on null the consumed bytes are given back
		/// so the token start is restored.
		/// </summary>
		[LineNumberTable(new byte[] {161, 50, 108, 99, 118, 130, 104})]
		[Throws(new string[] {"java.io.IOException", "java.io.EOFException"})]
		private bool ScanNumber(ListNode token)
		{
			java.lang.Number number = NumberParser.Parse(this.source);
			if (number == null)
			{
				this.source.Rewind(this.source.GetTokenLength());
				return false;
			}
			token.SetValue(2, number);
			return true;
		}

		private static bool IsLineEnd(int c)
		{
			return c == PDFConstants.LF || c == PDFConstants.CR;
		}

		/// <summary>
		/// Matches only when the first byte is '/'; the name then runs until whitespace or a
		/// delimiter, so scanning "/Type/Page" stops at the second slash.
		/// </summary>
		[LineNumberTable(new byte[] {161, 61, 176, 109, 144, 140, 108, 104, 135, 130, 108})]
		[Throws(new string[] {"java.io.IOException", "java.io.EOFException"})]
		private bool ScanName(ListNode token)
		{
			if ((sbyte)this.source.ReadByte() == 47)
			{
				int c;
				do
				{
					c = (sbyte)this.source.ReadByte();
				}
				while (!IsWhitespace(c) && !IsDelimiter(c));
				// Gives back the terminating byte so it starts the next token.
				this.source.Rewind(1);
				string text = this.source.GetTokenText();
				token.SetValue(5, text);
				token.Name = text;
				return true;
			}
			this.source.Rewind(1);
			return false;
		}

		/// <summary>
		/// Both literal "(...)" and hex "&lt;...&gt;" strings produce kind 13, with the decoded
		/// text also stored as Name.
		/// </summary>
		[LineNumberTable(new byte[] {161, 98, 103, 138, 99, 130, 105, 103})]
		[Throws(new string[] {"java.io.IOException", "java.io.EOFException", "java.text.ParseException"})]
		private bool ScanString(ListNode token)
		{
			string text = this.ReadLiteralString();
			if (text == null)
			{
				text = this.ReadHexString();
			}
			if (text == null)
			{
				return false;
			}
			token.SetValue(13, text);
			token.Name = text;
			return true;
		}

		[LineNumberTable(new byte[] {161, 111, 103, 99, 130, 105, 103})]
		[Throws(new string[] {"java.io.IOException", "java.io.EOFException"})]
		private bool ScanLiteralString(ListNode token)
		{
			string text = this.ReadLiteralString();
			if (text == null)
			{
				return false;
			}
			token.SetValue(13, text);
			token.Name = text;
			return true;
		}

		/// <summary>
		/// Gets a pooled node, skips whitespace and any run of comments, then marks the token start
		/// that the scanners rewind to. The lexical state then picks the scanner. Parse,
		/// end-of-input and I/O failures all return nullToken; only parse and I/O failures are
		/// logged.
		/// </summary>
		[LineNumberTable(new byte[] {98, 172, 102, 106, 139, 159, 1, 189, 189, 189, 186, 127, 38, 255, 19, 75, 229, 55, 98, 127, 19, 104, 129, 104, 98, 127, 19, 232, 70, 139})]
		private ListNode ReadToken()
		{
			ListNode token = this.tokenBuffer.ObtainNode();
			try
			{
				// Whitespace must go before the comment check, because SkipComment looks only at
				// the very next byte.
				this.SkipWhitespace();
				while (this.SkipComment())
				{
				}
				this.source.MarkTokenStart();
				switch (this.lexicalState)
				{
					case 0:
						if (!this.ScanNonStreamToken(token))
						{
							throw new java.text.ParseException("No proper nonstream token found", 0);
						}
						break;
					case 1:
						if (!this.ScanStreamToken(token))
						{
							throw new java.text.ParseException("No proper stream token found", 0);
						}
						break;
					case 2:
						if (!this.ScanCmapToken(token))
						{
							throw new java.text.ParseException("No proper cmap token found", 0);
						}
						break;
					case 3:
						if (!this.ScanCmapCharToken(token))
						{
							throw new java.text.ParseException("No proper cmapChar token found", 0);
						}
						break;
					// An unknown state is logged and yields the null token without reading
					// anything.
					default:
						logger.error(new StringBuilder().append("Invalid lexical state ").append(this.lexicalState).append("  (").append(this.sourceName).append(')').toString());
						return this.RecycleToken(token);
				}
			}
			catch (java.text.ParseException e)
			{
				logger.error(new StringBuilder().append("Tokenizer error (").append(this.sourceName).append(')').toString(), e);
				return this.RecycleToken(token);
			}
			catch (java.io.EOFException)
			{
				// End of input is an expected end of the token stream, so it is not logged.
				return this.RecycleToken(token);
			}
			catch (java.io.IOException e)
			{
				logger.error(new StringBuilder().append("I/O error occurred (").append(this.sourceName).append(')').toString(), e);
				return this.RecycleToken(token);
			}
			// Recorded only after a successful scan, so a failed read leaves the previous mark in
			// place.
			this.source.SetMarkPosition();
			return token;
		}

		/// <summary>
		/// Reads raw bytes until the two-byte sequence "EI" and marks the token start just after
		/// it.
		/// </summary>
		[LineNumberTable(new byte[] {160, 168, 112, 112, 107, 131})]
		[Throws(new string[] {"java.io.IOException", "java.io.EOFException"})]
		private void SkipInlineImageData()
		{
			while (true)
			{
				if ((sbyte)this.source.ReadByte() == 69)
				{
					if ((sbyte)this.source.ReadByte() == 73)
					{
						this.source.MarkTokenStart();
						return;
					}
					// Gives back the byte after an 'E' so it is checked again; for example, in
					// "EEI" the second 'E' can still begin the match.
					this.source.Rewind(1);
				}
			}
		}

		/// <summary>
		/// Used to resynchronize after unmatched text: skips non-whitespace bytes, then the
		/// whitespace after them, and marks the new token start.
		/// </summary>
		[LineNumberTable(new byte[] {160, 185, 109, 136, 230, 69, 107})]
		[Throws(new string[] {"java.io.IOException", "java.io.EOFException"})]
		private void SkipToWhitespace()
		{
			int c;
			do
			{
				c = (sbyte)this.source.ReadByte();
			}
			while (!IsWhitespace(c));
			this.SkipWhitespace();
			this.source.MarkTokenStart();
		}

		/// <summary>
		/// The loop always reads one byte too many, and the final rewind returns that
		/// non-whitespace byte to the reader.
		/// </summary>
		[LineNumberTable(new byte[] {160, 197, 117, 108})]
		[Throws(new string[] {"java.io.IOException"})]
		private void SkipWhitespace()
		{
			while (IsWhitespace((sbyte)this.source.ReadByte()))
			{
			}
			this.source.Rewind(1);
		}

		/// <summary>
		/// A '%' comment runs to the next CR or LF; the whitespace after it is skipped too, so
		/// ReadToken's loop can handle comments that follow each other.
		/// </summary>
		[LineNumberTable(new byte[] {161, 87, 112, 117, 102, 130, 108})]
		[Throws(new string[] {"java.io.IOException", "java.io.EOFException"})]
		private bool SkipComment()
		{
			if ((sbyte)this.source.ReadByte() == 37)
			{
				while (!IsLineEnd((sbyte)this.source.ReadByte()))
				{
				}
				this.SkipWhitespace();
				return true;
			}
			this.source.Rewind(1);
			return false;
		}

		/// <summary>
		/// Returns null without consuming anything unless the next byte is '('. Otherwise the raw
		/// bytes are collected up to the matching ')', with escapes resolved, and then decoded to
		/// text.
		/// </summary>
		[LineNumberTable(new byte[] {161, 122, 115, 235, 72, 162, 142, 101, 106, 133, 101, 105, 104, 142, 240, 74, 120, 173, 110, 106, 109, 110, 106, 143, 174, 172, 120, 168, 110, 136, 108, 133, 159, 43, 99, 133, 99, 133, 99, 133, 98, 130, 99, 226, 69, 194, 103, 223, 43, 99, 236, 69, 177, 108, 108, 210, 119, 181, 113, 176, 104, 112, 100, 147, 251, 59, 234, 76, 104, 49, 232, 69, 142, 172})]
		[Throws(new string[] {"java.io.IOException", "java.io.EOFException"})]
		private string ReadLiteralString()
		{
			if ((sbyte)this.source.ReadByte() != 40)
			{
				this.source.Rewind(1);
				return null;
			}
			this.byteBuffer.reset();
			// Unescaped parentheses nest, so "(a(b)c)" ends only at the last ')' and keeps the
			// inner pair as content.
			int depth = 1;
			while (true)
			{
				int c = (ushort)(sbyte)this.source.ReadByte();
				if (c == 41)
				{
					depth += -1;
					if (depth == 0)
					{
						break;
					}
				}
				else if (c == 40)
				{
					depth++;
				}
				else if (c == 92)
				{
					c = (ushort)(sbyte)this.source.ReadByte();
					// One to three octal digits form a single byte. In "\0053" the digits "005"
					// give 5 and the '3' stays as the next character; in "\12x" the 'x' is given
					// back and the result is 10.
					if (c >= 48 && c <= 55)
					{
						this.octalDigits.delete(0, this.octalDigits.length());
						this.octalDigits.append((char)c);
						c = (ushort)(sbyte)this.source.ReadByte();
						if (c >= 48 && c <= 55)
						{
							this.octalDigits.append((char)c);
							c = (ushort)(sbyte)this.source.ReadByte();
							if (c >= 48 && c <= 55)
							{
								this.octalDigits.append((char)c);
							}
							else
							{
								this.source.Rewind(1);
							}
						}
						else
						{
							this.source.Rewind(1);
						}
						c = (ushort)java.lang.Integer.parseInt(this.octalDigits.toString(), 8);
					}
					else if (IsLineEnd(c))
					{
						// A backslash before a line end is a line continuation: the CR and LF
						// bytes after it are dropped and nothing is written.
						do
						{
							c = (ushort)(sbyte)this.source.ReadByte();
						}
						while (IsLineEnd(c));
						this.source.Rewind(1);
						continue;
					}
					else
					{
						// The escapes ( ) and backslash stand for themselves, while b f n r t give
						// the control codes 8, 12, 10, 13 and 9.
						switch (c)
						{
							case 40:
							case 41:
							case 92:
								break;
							case 98:
								c = 8;
								break;
							case 102:
								c = 12;
								break;
							case 110:
								c = 10;
								break;
							case 114:
								c = 13;
								break;
							case 116:
								c = 9;
								break;
							// Any other escaped character keeps the backslash; the character is
							// given back and is then written as ordinary content, so "\q" yields
							// both bytes.
							default:
								if (debugEnabled)
								{
									logger.debug(new StringBuilder().append("Illegal backslash escape in literal string starting with [").append(this.byteBuffer.toString()).append("] (").append(this.sourceName).append(')').toString());
								}
								c = 92;
								this.source.Rewind(1);
								break;
						}
					}
				}
				this.byteBuffer.write(c);
			}
			byte[] bytes = this.byteBuffer.getBytes();
			int length = this.byteBuffer.size();
			this.charBuffer.delete(0, int.MaxValue);
			// Bytes are decoded only outside stream state and when bypassEncoding is off;
			// otherwise each byte becomes one character unchanged.
			if (this.lexicalState != 1 && !this.bypassEncoding)
			{
				if (this.cryptFilter != null && length > 0)
				{
					// Only the string's own bytes: the buffer's array is longer.
					bytes = this.cryptFilter.decrypt(this.byteBuffer.toByteArray());
					length = bytes.Length;
				}
				// A leading FE FF byte pair marks UTF-16 text, which is decoded as a whole instead
				// of byte by byte.
				if (length > 1 && (sbyte)bytes[0] == -2 && (sbyte)bytes[1] == -1)
				{
					return java.lang.String.newhelper(bytes, 0, length, "UTF-16");
				}
				for (int i = 0; i < length; i++)
				{
					// Each byte goes through the PDFDocEncoding table; bytes with no entry are
					// kept as their own character.
					CharacterSeq chars = pdfDocEncoding.getCharsForCode(bytes[i]);
					if (chars == null)
					{
						this.charBuffer.append((char)bytes[i]);
					}
					else
					{
						this.charBuffer.append(chars.sequence, 0, chars.seqLength);
					}
				}
			}
			else
			{
				for (int i = 0; i < length; i++)
				{
					this.charBuffer.append((char)bytes[i]);
				}
			}
			return this.charBuffer.toString();
		}

		/// <summary>
		/// Returns null and consumes nothing unless the next byte is '&lt;'. Hex digits and
		/// whitespace are scanned up to '&gt;', and the bytes between the brackets are decoded as
		/// hex, decrypted, and returned as text.
		/// </summary>
		[LineNumberTable(new byte[] {162, 4, 179, 141, 159, 7, 136, 191, 22, 159, 4, 243, 70, 107, 255, 3, 71, 226, 59, 98, 159, 35, 110, 168, 127, 9, 109, 106, 46, 200, 173, 135, 150, 98, 172})]
		[Throws(new string[] {"java.io.IOException", "java.io.EOFException", "java.text.ParseException"})]
		private string ReadHexString()
		{
			if ((sbyte)this.source.ReadByte() == 60)
			{
				int c;
				while (true)
				{
					c = (sbyte)this.source.ReadByte();
					// Whitespace may sit between hex digits; any other byte ends the scan and is
					// checked for '>'.
					if ((c >= 48 && c <= 57) || (c >= 65 && c <= 70) || (c >= 97 && c <= 102) || IsWhitespace(c))
					{
						continue;
					}
					break;
				}
				if (c == 62)
				{
					ASCIIHexInputStream.EnsureInitialized();
					// The decoder reads straight from the reader's buffer, skipping the '<' at the
					// token start.
					java.io.InputStream inputStream = new ASCIIHexInputStream(new java.io.ByteArrayInputStream(this.source.GetBuffer(), this.source.GetTokenStart() + 1, this.source.GetTokenLength() - 1));
					// Unlike literal strings, this decryption ignores bypassEncoding and depends
					// only on the filter and the lexical state.
					if (this.cryptFilter != null && this.lexicalState != 1)
					{
						inputStream = this.cryptFilter.decrypt(inputStream);
					}
					StringBuilder stringBuilder = new StringBuilder(this.source.GetTokenLength() / 2);
					try
					{
						int value;
						while ((value = inputStream.read()) != -1)
						{
							stringBuilder.append((char)value);
						}
					}
					catch (System.Exception ex)
					{
						// Exceptions that map to a Java exception are logged and rethrown as a
						// ParseException; any other exception propagates unchanged.
						java.lang.Exception error = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
						if (error == null)
						{
							throw;
						}
						string message = new StringBuilder().append("Error parsing hex string [").append(this.source.GetTokenText()).append("] (").append(this.sourceName).append(')').toString();
						logger.error(message, error);
						this.ThrowParseError(message);
					}
					// A decoded result that begins with FE FF is turned back into bytes and
					// decoded as UTF-16.
					if (stringBuilder.length() > 1 && stringBuilder.charAt(0) == 254 && stringBuilder.charAt(1) == 255)
					{
						byte[] array = new byte[stringBuilder.length()];
						for (int i = 0; i < array.Length; i++)
						{
							array[i] = (byte)(sbyte)stringBuilder.charAt(i);
						}
						return java.lang.String.newhelper(array, "UTF-16");
					}
					return stringBuilder.toString();
				}
				// Without a closing '>', everything read since the token start is given back and
				// the caller tries other scanners.
				this.source.Rewind(this.source.GetTokenLength());
				return null;
			}
			this.source.Rewind(1);
			return null;
		}

		/// <summary>
		/// Loads the logger and the PDFDocEncoding table once for all instances, and builds the
		/// shared kind-0 null token.
		/// </summary>
		[LineNumberTable(new byte[] {159, 173, 111, 207, 235, 83})]
		static PdfObjectParser()
		{
			logger = LoggingRegistry.getLog(ikvm.@internal.ClassLiteral<PdfObjectParser>.Value);
			debugEnabled = logger.isDebugEnabled();
			nullToken = new ListNode(0);
			pdfDocEncoding = FontMapping.getPDFDocEncoding();
		}
	}
}
