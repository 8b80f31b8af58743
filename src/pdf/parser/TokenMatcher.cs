/*
 * Keyword recognition runs in three steps. TryMatchKeyword picks one of four matchers by the
 * parser's lexical state, Match reads bytes from the parser until a word is complete, and Lookup
 * walks that matcher's trie to a kind. The static constructor fills all four tries before any
 * lookup. The order of the matchers array is what ties each matcher to its state number.
 */
using com.fenbebex.util.logging;

namespace com.fenbebex.pdf.parser
{
	/// <summary>
	/// Recognizes the keywords of each lexical state of the tokenizer (0 objects and xref, 1 content
	/// streams, 2 CMaps, 3 CMap code entries), looked up in one character trie per state. A token
	/// found here carries its kind and, as Name, its text. In content streams every other bare word
	/// that does not start like a number is an operator (kind OPERATOR).
	/// </summary>
	internal sealed class TokenMatcher : java.lang.Object
	{
		/// <summary>
		/// Token kinds written into a matched token; a keyword that several states share gets the
		/// same kind in each.
		/// </summary>
		internal const int DICT_START = 3;
		internal const int DICT_END = 4;
		internal const int ARRAY_START = 6;
		internal const int ARRAY_END = 7;
		internal const int REF = 8;
		internal const int TRUE = 9;
		internal const int FALSE = 10;
		internal const int NULL = 11;
		internal const int OBJ = 12;
		internal const int ENDOBJ = 14;
		internal const int STREAM = 15;
		internal const int ENDSTREAM = 16;
		internal const int XREF = 17;
		internal const int TRAILER = 18;
		internal const int STARTXREF = 19;
		internal const int XREF_FREE = 20;
		internal const int XREF_IN_USE = 21;
		internal const int PROC_START = 22;
		internal const int PROC_END = 23;
		internal const int BEGIN_CODESPACE = 24;
		internal const int END_CODESPACE = 25;
		internal const int BEGIN_CIDRANGE = 26;
		internal const int END_CIDRANGE = 27;
		internal const int BEGIN_CIDCHAR = 28;
		internal const int END_CIDCHAR = 29;
		internal const int BEGIN_BFRANGE = 30;
		internal const int END_BFRANGE = 31;
		internal const int BEGIN_BFCHAR = 33;
		internal const int END_BFCHAR = 34;
		internal const int INLINE_IMAGE = 35;
		internal const int USECMAP = 36;
		internal const int BEGIN_NOTDEFRANGE = 37;
		internal const int END_NOTDEFRANGE = 38;
		internal const int BEGIN_NOTDEFCHAR = 39;
		internal const int END_NOTDEFCHAR = 40;
		internal const int OPERATOR = 41;

		private static readonly Log log;

		private static readonly bool debugEnabled;

		private static readonly TokenMatcher[] matchers;

		private readonly TrieNode root;

		/// <summary>
		/// True only for the content-stream matcher, where a word with no keyword entry becomes
		/// OPERATOR instead of failing.
		/// </summary>
		private readonly bool operatorWords;

		private TokenMatcher(bool operatorWords)
		{
			this.root = new TrieNode(this, '\0');
			this.operatorWords = operatorWords;
		}

		internal static bool IsDebugEnabled()
		{
			return debugEnabled;
		}

		internal static Log GetLogger()
		{
			return log;
		}

		/// <summary>
		/// Reads a keyword of the parser's current lexical state at its position. On a match the
		/// token is filled and the position is just past the keyword; otherwise false, and the
		/// parser rewinds to the token start.
		/// </summary>
		internal static bool TryMatchKeyword(PdfObjectParser parser, ListNode token)
		{
			int state = parser.GetLexicalState();
			// A state with no matcher yields no keyword without reading a byte.
			if (state < 0 || state >= matchers.Length)
			{
				return false;
			}
			return matchers[state].Match(parser, token);
		}

		private bool Match(PdfObjectParser parser, ListNode token)
		{
			int c = NextByte(parser);
			// End of input before any byte means there is no token to match.
			if (c == -1)
			{
				return false;
			}
			string word;
			// Bracket and brace characters are one-character tokens on their own, so a word that
			// follows one directly, as in [true, is left for the next call.
			if (c == '[' || c == ']' || c == '{' || c == '}')
			{
				word = ((char)c).ToString();
			}
			else if (c == '<' || c == '>')
			{
				// Only the doubled forms are keywords; a single '<' opens a hex string.
				if (NextByte(parser) != c)
				{
					return false;
				}
				word = new string((char)c, 2);
			}
			else if (PdfObjectParser.IsWhitespace(c) || PdfObjectParser.IsDelimiter(c))
			{
				return false;
			}
			else
			{
				System.Text.StringBuilder text = new System.Text.StringBuilder();
				// Gathers bytes until whitespace, a delimiter or end of input; the first byte
				// already passed those tests, so word always holds at least one character and
				// word[0] below is in range.
				while (c != -1 && !PdfObjectParser.IsWhitespace(c) && !PdfObjectParser.IsDelimiter(c))
				{
					text.Append((char)c);
					c = NextByte(parser);
				}
				// The byte that ended the word belongs to the next token.
				if (c != -1)
				{
					parser.SetPosition(1);
				}
				word = text.ToString();
			}
			int kind = this.Lookup(word);
			// Example in the content state: Tj has no trie entry and starts with T, so it becomes
			// OPERATOR; 12 starts like a number, so the match fails; f is XREF_FREE only in the
			// objects state and is an operator here.
			if (kind < 0 && this.operatorWords && !IsNumberStart(word[0]) && word[0] != '<' && word[0] != '>')
			{
				kind = OPERATOR;
			}
			if (kind < 0)
			{
				return false;
			}
			token.SetValue(kind, null);
			token.Name = word;
			return true;
		}

		private int Lookup(string word)
		{
			TrieNode node = this.root;
			for (int i = 0; i < word.Length && node != null; i++)
			{
				// A character above 127 ends the walk at once, so any word containing one finds no
				// keyword.
				node = (word[i] < 128) ? node.GetChild(word[i]) : null;
			}
			// Each added word ends on a node whose stored kind GetLowIndex returns; a missing edge
			// gives -1.
			return (node == null) ? (-1) : TrieNode.GetLowIndex(node);
		}

		private void Add(string word, int kind)
		{
			TrieNode node = this.root;
			// Words with a common prefix share nodes, e.g. endobj and endstream share the path e,
			// n, d, so only their last nodes carry a kind.
			for (int i = 0; i < word.Length; i++)
			{
				TrieNode child = node.GetChild(word[i]);
				if (child == null)
				{
					child = new TrieNode(this, word[i]);
					node.SetChild(word[i], child);
				}
				node = child;
			}
			TrieNode.SetLowIndex(node, kind);
		}

		private static bool IsNumberStart(char c)
		{
			return (c >= '0' && c <= '9') || c == '+' || c == '-' || c == '.';
		}

		private static int NextByte(PdfObjectParser parser)
		{
			try
			{
				// The mask maps the byte to 0 through 255, so -1 can come only from the
				// end-of-input case below.
				return parser.ReadByte() & 0xFF;
			}
			catch (java.io.EOFException)
			{
				return -1;
			}
		}

		static TokenMatcher()
		{
			log = LoggingRegistry.getLog(ikvm.@internal.ClassLiteral<TokenMatcher>.Value);
			debugEnabled = log.isDebugEnabled();
			TokenMatcher objects = new TokenMatcher(false);
			TokenMatcher content = new TokenMatcher(true);
			TokenMatcher cmap = new TokenMatcher(false);
			TokenMatcher cmapCodes = new TokenMatcher(false);
			// Shared keywords go into the first three matchers only; the CMap code matcher gets
			// brackets and endstream besides the CMap range keywords, so in that state << and
			// braces match nothing.
			foreach (TokenMatcher m in new TokenMatcher[] { objects, content, cmap })
			{
				m.Add("<<", DICT_START);
				m.Add(">>", DICT_END);
				m.Add("[", ARRAY_START);
				m.Add("]", ARRAY_END);
				m.Add("{", PROC_START);
				m.Add("}", PROC_END);
				m.Add("true", TRUE);
				m.Add("false", FALSE);
				m.Add("null", NULL);
				m.Add("endstream", ENDSTREAM);
			}
			objects.Add("R", REF);
			objects.Add("obj", OBJ);
			objects.Add("endobj", ENDOBJ);
			objects.Add("stream", STREAM);
			objects.Add("xref", XREF);
			objects.Add("trailer", TRAILER);
			objects.Add("startxref", STARTXREF);
			objects.Add("f", XREF_FREE);
			objects.Add("n", XREF_IN_USE);
			content.Add("BI", INLINE_IMAGE);
			cmap.Add("usecmap", USECMAP);
			foreach (TokenMatcher m in new TokenMatcher[] { cmap, cmapCodes })
			{
				m.Add("begincodespacerange", BEGIN_CODESPACE);
				m.Add("endcodespacerange", END_CODESPACE);
				m.Add("begincidrange", BEGIN_CIDRANGE);
				m.Add("endcidrange", END_CIDRANGE);
				m.Add("begincidchar", BEGIN_CIDCHAR);
				m.Add("endcidchar", END_CIDCHAR);
				m.Add("beginbfrange", BEGIN_BFRANGE);
				m.Add("endbfrange", END_BFRANGE);
				m.Add("beginbfchar", BEGIN_BFCHAR);
				m.Add("endbfchar", END_BFCHAR);
				m.Add("beginnotdefrange", BEGIN_NOTDEFRANGE);
				m.Add("endnotdefrange", END_NOTDEFRANGE);
				m.Add("beginnotdefchar", BEGIN_NOTDEFCHAR);
				m.Add("endnotdefchar", END_NOTDEFCHAR);
			}
			cmapCodes.Add("[", ARRAY_START);
			cmapCodes.Add("]", ARRAY_END);
			cmapCodes.Add("endstream", ENDSTREAM);
			// The position in this array is the lexical state number, so reordering it changes
			// which keywords each state sees.
			matchers = new TokenMatcher[] { objects, content, cmap, cmapCodes };
		}
	}
}
