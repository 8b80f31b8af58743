/*
 * Parses font metrics text into an AfmInfo. run dispatches on the next token kind to globals,
 * charMetrics, kerning or composites until EOF, then calls LoadMetrics on the result. All parsing
 * walks one singly linked token chain: token is the last consumed token, PeekKind fetches and
 * caches the kind of the one after it in nextKind, and Consume advances only when the expected
 * kind arrives. Character metric lines collect code, width and name in shared fields, and
 * charMetrics moves them into fontInfo at each line end. run takes its file name from the last
 * ReInit(Reader, string); read the result with getFontInfo.
 */
namespace com.fenbebex.pdf.afm
{
	public class AFMParser : AFMParserConstants
	{
		/// <summary>
		/// CharCode, CharWidth and CharName collect one character metric line; -1 or null means
		/// that key was not seen on the line, and charMetrics resets all three after each line.
		/// </summary>
		internal int CharCode;

		internal int CharWidth;

		internal string CharName;

		internal SimpleCharStream CharStream;

		private static com.fenbebex.util.logging.Log log;

		/// <summary>
		/// Cached once in the static constructor, so a later change of log level does not alter
		/// debug output here.
		/// </summary>
		private static bool debugEnabled;

		private string afmFilename;

		private AfmInfo fontInfo;

		/// <summary>
		/// Kind of the token after token, cached by PeekKind; -1 means not looked at yet, and every
		/// advance resets it.
		/// </summary>
		private int nextKind;

		/// <summary>
		/// Counts tokens consumed since construction or the last ReInit; generateParseException
		/// compares it with lastGenerations.
		/// </summary>
		private int generation;

		/// <summary>
		/// Set by PeekKind to token.next as it stood before the call, so it is null whenever the
		/// peeked token had to be fetched from token_source.
		/// </summary>
		public Token PeekedToken;

		/// <summary>
		/// One slot per choice point in the grammar methods, indices 0 to 13, holding the
		/// generation at which that point was last passed; -1 after any init.
		/// </summary>
		private int[] lastGenerations;

		/// <summary>
		/// Per choice point, a bit set of token kinds 0 to 31; expectedHighBits covers the rest,
		/// with bit k standing for kind 32 + k.
		/// </summary>
		private static int[] expectedLowBits;

		private static int[] expectedHighBits;

		/// <summary>
		/// Scratch list rebuilt by each generateParseException call, one single-element int array
		/// per expected kind.
		/// </summary>
		private java.util.Vector expectedEntries;

		private int[] expectedEntry;

		/// <summary>
		/// Kind a failed Consume was waiting for; -1 when there is none, which includes
		/// Consume(-1).
		/// </summary>
		private int expectedKind;

		/// <summary>
		/// Last consumed token; it starts as an empty Token that only heads the chain, so the first
		/// real token is its next.
		/// </summary>
		public Token token;

		public AFMParserTokenManager token_source;

		public static void WarmUp()
		{
		}

		public AFMParser(java.io.InputStream @is)
		{
			// Every slot starts at -1 so no choice point matches generation 0 before parsing
			// begins.
			this.lastGenerations = new int[14];
			this.expectedEntries = new java.util.Vector();
			this.expectedKind = -1;
			this.CharStream = new SimpleCharStream(@is, 1, 1);
			AFMParserTokenManager.InitStaticNoOp();
			this.token_source = new AFMParserTokenManager(this.CharStream);
			this.token = new Token();
			this.nextKind = -1;
			this.generation = 0;
			for (int i = 0; i < 14; i++)
			{
				this.lastGenerations[i] = -1;
			}
		}

		/// <summary>
		/// Restarts on a new reader but keeps afmFilename and fontInfo; the token chain and error
		/// bookkeeping are reset as in the constructors.
		/// </summary>
		public virtual void ReInit(java.io.Reader r)
		{
			this.CharStream.ReInit(r, 1, 1);
			this.token_source.ReInit(this.CharStream);
			this.token = new Token();
			this.nextKind = -1;
			this.generation = 0;
			for (int i = 0; i < 14; i++)
			{
				this.lastGenerations[i] = -1;
			}
		}

		/// <summary>
		/// Advances to the next token, reusing one already linked by PeekKind or getToken, and
		/// returns it if its kind matches; each success bumps generation.
		/// </summary>
		private Token Consume(int kind)
		{
			Token oldToken = this.token;

			if (oldToken.next != null)
			{
				this.token = this.token.next;
			}
			else
			{
				Token nextToken = this.token_source.getNextToken();
				this.token.next = nextToken;
				this.token = nextToken;
			}
			this.nextKind = -1;
			if (this.token.kind == kind)
			{
				this.generation++;
				return this.token;
			}
			// On a mismatch the position is restored, but the fetched token stays linked as
			// oldToken.next, so lookahead sees it again. No token has kind -1, so Consume(-1)
			// always lands here and throws with the kinds the current choice points expected.
			this.token = oldToken;
			this.expectedKind = kind;
			throw this.generateParseException();
		}

		/// <summary>
		/// Reads raw characters past the tokenizer, up to a line feed, carriage return or semicolon,
		/// and returns them trimmed. An empty value comes back as an empty string.
		/// </summary>
		internal virtual string ReadRestOfLine()
		{
			try
			{
				java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer();
				char c;
				while (true)
				{
					c = this.token_source.input_stream.readChar();
					if (c == '\n' || c == '\r' || c == ';')
					{
						break;
					}
					stringBuffer.append(c);
				}
				// Pushes back the terminating character so the tokenizer reads it next; for a ';'
				// that is the DATUM_END cmetric consumes after the value.
				this.token_source.input_stream.backup(1);
				return java.lang.String.instancehelper_trim(stringBuffer.toString());
			}
			catch (java.io.IOException ex)
			{
				AFMParser.log.error("Error reading character data from afm file " + this.afmFilename, ex);
				string message = "Error reading character data from afm file " + this.afmFilename;
				throw new ParseException(message);
			}
		}

		/// <summary>
		/// Parses a bracketed list recursively: the first switch decides whether another element
		/// starts, otherwise ']' is required. Nested '[' recurses, so the result may hold object[]
		/// elements beside strings, nulls and numbers.
		/// </summary>
		public object[] array()
		{
			java.util.LinkedList linkedList = new java.util.LinkedList();
			this.Consume(AFMParserConstants.ARRAY_START);
			while (true)
			{
				switch ((this.nextKind == -1) ? this.PeekKind() : this.nextKind)
				{
				case AFMParserConstants.NUMBER:
				case AFMParserConstants.NULL:
				case AFMParserConstants.ARRAY_START:
				case AFMParserConstants.STRING:
					break;
				default:
					this.lastGenerations[12] = this.generation;
					this.Consume(AFMParserConstants.ARRAY_END);
					return linkedList.toArray();
				}
				switch ((this.nextKind == -1) ? this.PeekKind() : this.nextKind)
				{
				case AFMParserConstants.NULL:
					this.Consume(AFMParserConstants.NULL);
					linkedList.add(null);
					break;
				case AFMParserConstants.STRING:
				{
					Token token = this.Consume(AFMParserConstants.STRING);
					linkedList.add(token.image);
					break;
				}
				case AFMParserConstants.NUMBER:
				{
					Token token2 = this.Consume(AFMParserConstants.NUMBER);
					// A number containing '.' becomes a Float, any other an Integer parsed in base
					// 10: "1.5" gives 1.5f, "-20" gives Integer -20.
					linkedList.add((java.lang.String.instancehelper_indexOf(token2.image, 46) > -1) ? new java.lang.Float(token2.image) : new java.lang.Integer(java.lang.Integer.parseInt(token2.image, 10)));
					break;
				}
				case AFMParserConstants.ARRAY_START:
					linkedList.add(this.array());
					break;
				default:
					this.lastGenerations[13] = this.generation;
					this.Consume(-1);
					throw new ParseException();
				}
			}
		}

		/// <summary>
		/// Called once from the static constructor; entry j is read only when lastGenerations[j]
		/// equals generation, and its set bits become the kinds reported as expected.
		/// </summary>
		private static void InitLowBits()
		{
			AFMParser.expectedLowBits = new int[]
			{
				30,
				30,
				33061888,
				33061888,
				8389632,
				28672,
				33061888,
				1,
				0,
				0,
				0,
				16,
				1610612736,
				1610612736
			};
		}

		private static void InitHighBits()
		{
			AFMParser.expectedHighBits = new int[]
			{
				0,
				0,
				0,
				0,
				0,
				0,
				0,
				0,
				4,
				21,
				21,
				0,
				17,
				17
			};
		}

		/// <summary>
		/// Reads metric lines after the start token; each line is one or more datums parsed by
		/// cmetric, closed by C_EOL.
		/// </summary>
		public void charMetrics()
		{
			this.Consume(AFMParserConstants.START_CHAR_METRICS);
			while (true)
			{
				this.cmetric();
				// Keeps parsing datums while the next token can start one.
				switch ((this.nextKind == -1) ? this.PeekKind() : this.nextKind)
				{
				case AFMParserConstants.WIDTH_0_IND:
				case AFMParserConstants.WIDTH_1_IND:
				case AFMParserConstants.HEIGHT_IND:
				case AFMParserConstants.HEIGHT_0_IND:
				case AFMParserConstants.HEIGHT_1_IND:
				case AFMParserConstants.BOUNDING_BOX:
				case AFMParserConstants.LIGATURE:
				case AFMParserConstants.CHAR_CODE_IND:
				case AFMParserConstants.CHAR_CODE_HEX_IND:
				case AFMParserConstants.WIDTH_IND:
				case AFMParserConstants.CHAR_NAME:
					continue;
				}
				this.lastGenerations[2] = this.generation;
				this.Consume(AFMParserConstants.C_EOL);
				// A line with a name is stored as code, width and '/' plus name; for example C 65
				// ; WX 722 ; N A ; gives setCharInfo(65, 722, "/A"). A line without N is dropped,
				// and a missing C or WX passes -1.
				if (this.CharName == null)
				{
					if (AFMParser.debugEnabled)
					{
						AFMParser.log.debug("Hit EOL on character metric, but charName is still null (" + this.afmFilename + ')');
					}
				}
				else
				{
					if (this.CharWidth == -1 && AFMParser.debugEnabled)
					{
						AFMParser.log.debug("Hit EOL on character metric, but character width has default value for character name (" + this.CharName + "), using default character width (" + this.afmFilename + ')');
					}
					this.fontInfo.setCharInfo(this.CharCode, this.CharWidth, '/' + this.CharName);
				}
				// Reset so no value carries into the next line.
				this.CharCode = -1;
				this.CharWidth = -1;
				this.CharName = null;
				// Another line follows only if its first token starts a datum; otherwise
				// END_CHAR_METRICS must close the section.
				switch ((this.nextKind == -1) ? this.PeekKind() : this.nextKind)
				{
				case AFMParserConstants.WIDTH_0_IND:
				case AFMParserConstants.WIDTH_1_IND:
				case AFMParserConstants.HEIGHT_IND:
				case AFMParserConstants.HEIGHT_0_IND:
				case AFMParserConstants.HEIGHT_1_IND:
				case AFMParserConstants.BOUNDING_BOX:
				case AFMParserConstants.LIGATURE:
				case AFMParserConstants.CHAR_CODE_IND:
				case AFMParserConstants.CHAR_CODE_HEX_IND:
				case AFMParserConstants.WIDTH_IND:
				case AFMParserConstants.CHAR_NAME:
					continue;
				}
				break;
			}
			this.lastGenerations[3] = this.generation;
			this.Consume(AFMParserConstants.END_CHAR_METRICS);
		}

		/// <summary>
		/// Parses one key and its value up to the ';'. Only C, W0X or WX, and N change state; W0X
		/// and WX both write CharWidth, so the later one on a line wins. Other keys are consumed
		/// and their values dropped, including CH, so a hex code leaves CharCode at -1.
		/// </summary>
		public void cmetric()
		{
			switch ((this.nextKind == -1) ? this.PeekKind() : this.nextKind)
			{
			case AFMParserConstants.CHAR_CODE_IND:
			{
				this.Consume(AFMParserConstants.CHAR_CODE_IND);
				Token token = this.Consume(AFMParserConstants.NUMBER);
				this.CharCode = java.lang.Integer.parseInt(token.image, 10);
				break;
			}
			case AFMParserConstants.WIDTH_0_IND:
			case AFMParserConstants.WIDTH_IND:
			{
				switch ((this.nextKind == -1) ? this.PeekKind() : this.nextKind)
				{
				case AFMParserConstants.WIDTH_0_IND:
					this.Consume(AFMParserConstants.WIDTH_0_IND);
					break;
				case AFMParserConstants.WIDTH_IND:
					this.Consume(AFMParserConstants.WIDTH_IND);
					break;
				default:
					this.lastGenerations[4] = this.generation;
					this.Consume(-1);
					throw new ParseException();
				}
				Token token2 = this.Consume(AFMParserConstants.NUMBER);
				this.CharWidth = java.lang.Integer.parseInt(token2.image, 10);
				break;
			}
			case AFMParserConstants.CHAR_NAME:
				this.Consume(AFMParserConstants.CHAR_NAME);
				this.CharName = this.ReadRestOfLine();
				break;
			case AFMParserConstants.CHAR_CODE_HEX_IND:
				this.Consume(AFMParserConstants.CHAR_CODE_HEX_IND);
				// The hex code text is read past and ignored, as is ligature text below.
				this.ReadRestOfLine();
				break;
			case AFMParserConstants.WIDTH_1_IND:
				this.Consume(AFMParserConstants.WIDTH_1_IND);
				this.Consume(AFMParserConstants.NUMBER);
				break;
			case AFMParserConstants.HEIGHT_IND:
			case AFMParserConstants.HEIGHT_0_IND:
			case AFMParserConstants.HEIGHT_1_IND:
				switch ((this.nextKind == -1) ? this.PeekKind() : this.nextKind)
				{
				case AFMParserConstants.HEIGHT_IND:
					this.Consume(AFMParserConstants.HEIGHT_IND);
					break;
				case AFMParserConstants.HEIGHT_0_IND:
					this.Consume(AFMParserConstants.HEIGHT_0_IND);
					break;
				case AFMParserConstants.HEIGHT_1_IND:
					this.Consume(AFMParserConstants.HEIGHT_1_IND);
					break;
				default:
					this.lastGenerations[5] = this.generation;
					this.Consume(-1);
					throw new ParseException();
				}
				this.Consume(AFMParserConstants.NUMBER);
				break;
			// B takes exactly four numbers; fewer, or a non-number, makes Consume throw.
			case AFMParserConstants.BOUNDING_BOX:
				this.Consume(AFMParserConstants.BOUNDING_BOX);
				this.Consume(AFMParserConstants.NUMBER);
				this.Consume(AFMParserConstants.NUMBER);
				this.Consume(AFMParserConstants.NUMBER);
				this.Consume(AFMParserConstants.NUMBER);
				break;
			case AFMParserConstants.LIGATURE:
				this.Consume(AFMParserConstants.LIGATURE);
				this.ReadRestOfLine();
				break;
			default:
				this.lastGenerations[6] = this.generation;
				this.Consume(-1);
				throw new ParseException();
			}
			this.Consume(AFMParserConstants.DATUM_END);
		}

		/// <summary>
		/// Accepts only a start token directly followed by its end token and records nothing in
		/// fontInfo.
		/// </summary>
		public void composites()
		{
			this.Consume(AFMParserConstants.START_COMPOSITES);
			this.Consume(AFMParserConstants.END_COMPOSITES);
		}

		/// <summary>
		/// Looks one token ahead without consuming it: uses token.next if already linked, else
		/// fetches and links it so a later Consume reuses it.
		/// </summary>
		private int PeekKind()
		{
			Token next = this.token.next;
			this.PeekedToken = next;
			if (next == null)
			{
				Token nextToken = this.token_source.getNextToken();
				this.token.next = nextToken;
				return this.nextKind = nextToken.kind;
			}
			return this.nextKind = this.PeekedToken.kind;
		}

		/// <summary>
		/// Collects every kind that could have been accepted where parsing stopped: the kind a
		/// failed Consume wanted, plus the bits of each choice point whose lastGenerations entry
		/// equals the current generation, meaning it was reached since the last consumed token.
		/// </summary>
		public virtual ParseException generateParseException()
		{
			this.expectedEntries.removeAllElements();
			// 37 slots, one per token kind 0 to 36.
			bool[] array = new bool[37];
			for (int i = 0; i < 37; i++)
			{
				array[i] = false;
			}
			if (this.expectedKind >= 0)
			{
				array[this.expectedKind] = true;
				this.expectedKind = -1;
			}
			int j;
			for (j = 0; j < 14; j++)
			{
				if (this.lastGenerations[j] == this.generation)
				{
					for (int k = 0; k < 32; k++)
					{
						// Bit k of the low word marks kind k and bit k of the high word kind 32 +
						// k, so high bit 0 means ARRAY_START.
						if ((AFMParser.expectedLowBits[j] & 1 << k) != 0)
						{
							array[k] = true;
						}
						if ((AFMParser.expectedHighBits[j] & 1 << k) != 0)
						{
							array[32 + k] = true;
						}
					}
				}
			}
			// Each expected kind is reported as its own one-token sequence, in ascending kind
			// order.
			for (j = 0; j < 37; j++)
			{
				if (array[j])
				{
					this.expectedEntry = new int[]
					{
						j
					};
					this.expectedEntries.addElement(this.expectedEntry);
				}
			}
			int[][] expectedTokenSequences = new int[this.expectedEntries.size()][];
			for (j = 0; j < this.expectedEntries.size(); j++)
			{
				expectedTokenSequences[j] = (int[])this.expectedEntries.elementAt(j);
			}
			return new ParseException(this.token, expectedTokenSequences, AFMParserConstants.tokenImage);
		}

		/// <summary>
		/// Reads header lines of the form NAME value EOL and stores each value under its name;
		/// loops while the next token is another NAME, kind 4, then returns to run.
		/// </summary>
		public void globals()
		{
			object value = null;
			while (true)
			{
				Token token = this.Consume(AFMParserConstants.NAME);
				string image = token.image;
				// A name followed directly by end of input ends parsing here, with EOF consumed
				// and no value stored.
				if (((this.nextKind == -1) ? this.PeekKind() : this.nextKind) == 0)
				{
					this.Consume(AFMParserConstants.EOF);
					return;
				}
				this.lastGenerations[7] = this.generation;
				switch ((this.nextKind == -1) ? this.PeekKind() : this.nextKind)
				{
				case AFMParserConstants.ARRAY_START:
				case AFMParserConstants.WHITESPACE:
				case AFMParserConstants.STRING:
					switch ((this.nextKind == -1) ? this.PeekKind() : this.nextKind)
					{
					case AFMParserConstants.ARRAY_START:
						value = this.array();
						break;
					// A run of whitespace tokens is skipped and leaves value null, so nothing is
					// stored for this name.
					case AFMParserConstants.WHITESPACE:
						while (true)
						{
							this.Consume(AFMParserConstants.WHITESPACE);
							if (((this.nextKind == -1) ? this.PeekKind() : this.nextKind) != 34)
							{
								break;
							}
						}
						this.lastGenerations[8] = this.generation;
						break;
					case AFMParserConstants.STRING:
					{
						token = this.Consume(AFMParserConstants.STRING);
						// A string ending in a digit is tried as a Float, falling back to the raw
						// text: "0.5" gives 0.5f, "1a2" stays "1a2". Other strings are trimmed, so
						// "Roman " gives "Roman".
						if (java.lang.Character.isDigit(java.lang.String.instancehelper_charAt(token.image, java.lang.String.instancehelper_length(token.image) - 1)))
						{
							try
							{
								value = java.lang.Float.valueOf(token.image);
							}
							catch (java.lang.NumberFormatException)
							{
								value = token.image;
							}
						}
						else
						{
							value = java.lang.String.instancehelper_trim(token.image);
						}
						break;
					}
					default:
						this.lastGenerations[9] = this.generation;
						this.Consume(-1);
						throw new ParseException();
					}
					break;
				default:
					// No value token: the name must be followed directly by EOL.
					this.lastGenerations[10] = this.generation;
					break;
				}
				this.Consume(AFMParserConstants.EOL);
				// Stored only when a value was parsed, then cleared so the next line starts
				// without one.
				if (value != null)
				{
					this.fontInfo.setValue(image, value);
					value = null;
				}
				if (((this.nextKind == -1) ? this.PeekKind() : this.nextKind) != 4)
				{
					break;
				}
			}
			this.lastGenerations[11] = this.generation;
		}

		public void kerning()
		{
			this.Consume(AFMParserConstants.START_KERNING);
			this.Consume(AFMParserConstants.END_KERNING);
		}

		/// <summary>
		/// Starts on an empty stream, so run would see only end of input until a ReInit supplies
		/// data.
		/// </summary>
		public AFMParser() : this(new java.io.ByteArrayInputStream(new byte[0]))
		{
		}

		/// <summary>
		/// Sets the name run gives the new AfmInfo and uses in error messages, then resets the
		/// parser on r.
		/// </summary>
		public virtual void ReInit(java.io.Reader r, string str)
		{
			this.afmFilename = str;
			this.ReInit(r);
		}

		public virtual string getAfmFilename()
		{
			return this.afmFilename;
		}

		/// <summary>
		/// Null until run is first called; run replaces it at its start, so after a failed parse it
		/// holds what was read so far.
		/// </summary>
		public virtual AfmInfo getFontInfo()
		{
			return this.fontInfo;
		}

		/// <summary>
		/// Clears AfmInfo's static state and creates a fresh fontInfo, then accepts sections in any
		/// order and number, at least one. LoadMetrics runs only after the final EOF is consumed.
		/// </summary>
		public void run()
		{
			AfmInfo.ResetAfmStaticState();
			this.fontInfo = new AfmInfo(this.afmFilename);
			this.CharName = null;
			this.CharCode = -1;
			this.CharWidth = -1;
			while (true)
			{
				switch ((this.nextKind == -1) ? this.PeekKind() : this.nextKind)
				{
				case AFMParserConstants.START_CHAR_METRICS:
					this.charMetrics();
					break;
				case AFMParserConstants.START_KERNING:
					this.kerning();
					break;
				case AFMParserConstants.START_COMPOSITES:
					this.composites();
					break;
				case AFMParserConstants.NAME:
					this.globals();
					break;
				default:
					this.lastGenerations[0] = this.generation;
					this.Consume(-1);
					throw new ParseException();
				}
				switch ((this.nextKind == -1) ? this.PeekKind() : this.nextKind)
				{
				case AFMParserConstants.START_CHAR_METRICS:
				case AFMParserConstants.START_KERNING:
				case AFMParserConstants.START_COMPOSITES:
				case AFMParserConstants.NAME:
					continue;
				}
				break;
			}
			this.lastGenerations[1] = this.generation;
			this.Consume(AFMParserConstants.EOF);
			this.fontInfo.LoadMetrics();
		}

		public virtual void ReInit(java.io.InputStream @is)
		{
			this.CharStream.ReInit(@is, 1, 1);
			this.token_source.ReInit(this.CharStream);
			this.token = new Token();
			this.nextKind = -1;
			this.generation = 0;
			for (int i = 0; i < 14; i++)
			{
				this.lastGenerations[i] = -1;
			}
		}

		public AFMParser(java.io.Reader r)
		{
			this.lastGenerations = new int[14];
			this.expectedEntries = new java.util.Vector();
			this.expectedKind = -1;
			this.CharStream = new SimpleCharStream(r, 1, 1);
			AFMParserTokenManager.InitStaticNoOp();
			this.token_source = new AFMParserTokenManager(this.CharStream);
			this.token = new Token();
			this.nextKind = -1;
			this.generation = 0;
			for (int i = 0; i < 14; i++)
			{
				this.lastGenerations[i] = -1;
			}
		}

		/// <summary>
		/// Uses the supplied token manager directly; CharStream stays unset on this path.
		/// </summary>
		public AFMParser(AFMParserTokenManager afmptm)
		{
			this.lastGenerations = new int[14];
			this.expectedEntries = new java.util.Vector();
			this.expectedKind = -1;
			this.token_source = afmptm;
			this.token = new Token();
			this.nextKind = -1;
			this.generation = 0;
			for (int i = 0; i < 14; i++)
			{
				this.lastGenerations[i] = -1;
			}
		}

		public virtual void ReInit(AFMParserTokenManager afmptm)
		{
			this.token_source = afmptm;
			this.token = new Token();
			this.nextKind = -1;
			this.generation = 0;
			for (int i = 0; i < 14; i++)
			{
				this.lastGenerations[i] = -1;
			}
		}

		/// <summary>
		/// Advances one token without checking its kind, counting it like a successful Consume.
		/// </summary>
		public Token getNextToken()
		{
			if (this.token.next != null)
			{
				this.token = this.token.next;
			}
			else
			{
				Token nextToken = this.token_source.getNextToken();
				this.token.next = nextToken;
				this.token = nextToken;
			}
			this.nextKind = -1;
			this.generation++;
			return this.token;
		}

		/// <summary>
		/// Returns the token i positions past the current one without consuming anything;
		/// getToken(0) is the current token. Tokens fetched here are linked into the chain for
		/// later reuse.
		/// </summary>
		public Token getToken(int i)
		{
			Token token = this.token;
			for (int j = 0; j < i; j++)
			{
				if (token.next != null)
				{
					token = token.next;
				}
				else
				{
					Token nextToken = this.token_source.getNextToken();
					token.next = nextToken;
					token = nextToken;
				}
			}
			return token;
		}

		public void enable_tracing()
		{
		}

		public void disable_tracing()
		{
		}

		static AFMParser()
		{
			AFMParser.log = com.fenbebex.util.logging.LoggingRegistry.getLog(ikvm.@internal.ClassLiteral<AFMParser>.Value);
			AFMParser.debugEnabled = AFMParser.log.isDebugEnabled();
			// The tables must exist before any generateParseException call; static initialization
			// runs before the first instance is created.
			AFMParser.InitLowBits();
			AFMParser.InitHighBits();
		}
	}
}
