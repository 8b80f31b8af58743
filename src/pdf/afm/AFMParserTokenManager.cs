/*
 * Splits AFM font-metrics text into tokens for the parser, using five lexical states (DEFAULT,
 * COMPOSITES, KERNING, CHARMETRICS, VALUE) that change as certain token kinds are matched.
 * getNextToken marks a token start on the SimpleCharStream, runs the current state's matcher,
 * backs the stream up to the end of the longest match, and then either returns a Token or skips
 * the match; in both cases it applies any state change from jjnewLexState. Each matcher first
 * follows fixed literals one character at a time in the MoveStringLiteralDfa methods. It then
 * hands over to a MoveNfa method that tracks a set of live states in stateSet until none survive.
 * Both layers write the best match so far into the shared MatchedKind and MatchedPos fields, so a
 * later, longer match replaces an earlier one.
 */
using System;
using System.IO;
using com.fenbebex.util.logging;
using ikvm.@internal;

namespace com.fenbebex.pdf.afm
{
	/// <summary>
	/// Each instance keeps its own stream position, state sets and lexical state, so one instance
	/// serves one stream at a time. The static tables are shared by all instances.
	/// </summary>
	public class AFMParserTokenManager : java.lang.Object, AFMParserConstants
	{
		/// <summary>
		/// Character source. BeginToken starts a token and returns its first character, readChar
		/// advances, backup(n) pushes n characters back, and GetImage returns the text from the
		/// token start. An IOException from these calls is treated as the end of the input.
		/// </summary>
		protected internal SimpleCharStream input_stream;
		/// <summary>
		/// Bitmask words for characters at or above 128, indexed by (c &amp; 255) &gt;&gt; 6 with
		/// bit c &amp; 63. Words 2 and 3 are -1L (all bits set), so a character whose low byte is
		/// 128 to 255 passes. For example, 233 picks word 3 and passes, while 321 gives 321 &amp;
		/// 255 = 65, which picks word 1 (0) and fails.
		/// </summary>
		internal static long[] HighCharMasks;
		/// <summary>
		/// Lexical state to enter after a token of each kind, indexed by kind; -1 keeps the current
		/// state. Kind 1 moves to 3 (CHARMETRICS), kind 2 to 2 (KERNING), kind 3 to 1 (COMPOSITES)
		/// and kind 4 to 4 (VALUE), while kinds 7, 9, 27 and 31 return to 0 (DEFAULT).
		/// </summary>
		public static int[] jjnewLexState;
		/// <summary>
		/// Flattened lists of NFA states. AddStates and CheckNAddStates push the entries from a
		/// start index to an end index inclusive, so (0, 2) pushes 1, 2 and 3, and (5, 9) pushes 22
		/// to 26.
		/// </summary>
		internal static int[] RangeStates;
		/// <summary>
		/// One bit per token kind, with kind k at word k &gt;&gt; 6 and bit k &amp; 63.
		/// getNextToken returns a matched token only when its bit is set; otherwise it drops the
		/// token and keeps scanning. The single word covers kinds 0 to 63.
		/// </summary>
		internal static long[] RegularTokenMask;
		/// <summary>
		/// The character being examined. Every literal and NFA method reads into it and continues
		/// from what the previous one left here, so the call order matters.
		/// </summary>
		protected internal char curChar;
		internal static long[] TokenKindMask;
		public java.io.PrintStream debugStream;
		/// <summary>
		/// Fixed image per token kind, used by jjFillToken in place of the stream text. Null marks
		/// kinds whose text varies, and entry 0 is the empty image of the end-of-input token.
		/// </summary>
		public static string[] jjstrLiteralImages;
		/// <summary>
		/// Current lexical state, 0 to 4 as named in lexStateNames. It selects the matcher in
		/// getNextToken and is changed by jjnewLexState or SwitchTo.
		/// </summary>
		internal int LexState;
		internal int DefaultLexState;
		/// <summary>
		/// Write index into stateSet where the NFA appends the states for the next character. The
		/// NFA loop also flips it between the two halves of the array.
		/// </summary>
		internal int StateCount;
		/// <summary>
		/// Stamp of the current NFA step. CheckNAdd compares it with stateRounds to skip a state it
		/// already queued in this step.
		/// </summary>
		internal int StateGeneration;
		/// <summary>
		/// Offset from the token start of the last character of the best match so far. getNextToken
		/// backs the stream up to just after it.
		/// </summary>
		internal int MatchedPos;
		/// <summary>
		/// Kind of the best match so far; int.MaxValue means none. Where several kinds end at the
		/// same offset, the NFA keeps the lowest kind number.
		/// </summary>
		internal int MatchedKind;
		private static com.fenbebex.util.logging.Log log;
		private static bool debugEnabled;
		/// <summary>
		/// Names of the five lexical states, indexed by state number.
		/// </summary>
		public static string[] lexStateNames;
		/// <summary>
		/// Per-state stamp of the StateGeneration in which the state was last queued by CheckNAdd.
		/// Its 28 entries match the largest state count of any matcher, CHARMETRICS.
		/// </summary>
		private int[] stateRounds;
		/// <summary>
		/// Double buffer of live NFA states. One half holds the states being read for the current
		/// character and the other collects the states for the next; 56 is twice 28.
		/// </summary>
		private int[] stateSet;
		
		/// <summary>
		/// Fills the lookup tables shared by all instances before any instance or static member is
		/// used.
		/// </summary>
		static AFMParserTokenManager()
		{
			AFMParserTokenManager.log = com.fenbebex.util.logging.LoggingRegistry.getLog(ClassLiteral<AFMParserTokenManager>.Value);
			// The debug flag is read once here, so a later change of the log level is not seen
			// through debugEnabled.
			AFMParserTokenManager.debugEnabled = com.fenbebex.pdf.afm.AFMParserTokenManager.log.isDebugEnabled();
			AFMParserTokenManager.HighCharMasks = new long[]{0L, 0L, -1L, -1L};
			AFMParserTokenManager.RangeStates = new int[]{1, 2, 3, 1, 2, 22, 23, 24, 25, 26, 19, 21, 2, 3};
			AFMParserTokenManager.jjstrLiteralImages = new string[]
			{
				"",
				null,
				"StartKernData",
				"StartComposites",
				null,
				null,
				null,
				null,
				null,
				null,
				"W0X",
				"W1X",
				"WY",
				"W0Y",
				"W1Y",
				"W",
				"W0",
				"W1",
				"VV",
				"B",
				"L",
				"C",
				"CH",
				"WX",
				"N",
				";",
				null,
				null,
				null,
				null,
				"null",
				null,
				"[",
				"]",
				null,
				null,
				null
			};
			AFMParserTokenManager.lexStateNames = new string[]
			{
				"DEFAULT",
				"COMPOSITES",
				"KERNING",
				"CHARMETRICS",
				"VALUE"
			};
			AFMParserTokenManager.jjnewLexState = new int[]
			{
				-1,
				3,
				2,
				1,
				4,
				-1,
				-1,
				0,
				-1,
				0,
				-1,
				-1,
				-1,
				-1,
				-1,
				-1,
				-1,
				-1,
				-1,
				-1,
				-1,
				-1,
				-1,
				-1,
				-1,
				-1,
				-1,
				0,
				-1,
				-1,
				-1,
				0,
				-1,
				-1,
				-1,
				-1,
				-1
			};
			AFMParserTokenManager.RegularTokenMask = new long[]
			{
				137170517695L
			};
			AFMParserTokenManager.TokenKindMask = new long[]
			{
				268435776L
			};
		}

		/// <summary>
		/// Empty; calling it only makes sure the static constructor above has run.
		/// </summary>
		public static void InitStaticNoOp()
		{
		}

		/// <summary>
		/// Starts in DEFAULT with standard output as the debug stream. stateRounds starts all zero
		/// while StateGeneration starts at zero, so the first NFA step (generation 1) sees every
		/// state as not yet queued.
		/// </summary>
		public AFMParserTokenManager(SimpleCharStream scs)
		{
			this.debugStream = java.lang.System.@out;
			this.stateRounds = new int[28];
			this.stateSet = new int[56];
			this.LexState = 0;
			this.DefaultLexState = 0;
			this.input_stream = scs;
		}

		/// <summary>
		/// Reuses this instance for a new stream. It returns to DefaultLexState, clears the match
		/// position and state count, and resets the stamps through ReInitRounds so that no stamp
		/// left from the earlier stream equals a later generation.
		/// </summary>
		public virtual void ReInit(SimpleCharStream scs)
		{
			this.StateCount = this.MatchedPos = 0;
			this.LexState = this.DefaultLexState;
			this.input_stream = scs;
			this.ReInitRounds();
		}

		/// <summary>
		/// Loops until it has a token to return. Each pass starts a token and runs the current
		/// state's matcher; if nothing matched, it leaves the loop and raises TokenMgrError. A
		/// match is trimmed by backing up the characters read beyond MatchedPos. If its kind has a
		/// bit in RegularTokenMask, the token is built and returned; otherwise it is discarded and
		/// scanning restarts at the next character. In both cases the state switch for that kind is
		/// applied.
		/// </summary>
		public virtual Token getNextToken()
		{
			int curPos = 0;
			Token matchedToken;
			while (true)
			{
				try
				{
					this.curChar = this.input_stream.BeginToken();
				}
				catch (java.io.IOException)
				{
					// End of input. Kind 0 takes the empty image from jjstrLiteralImages, and the
					// lexical state is left as it was.
					this.MatchedKind = 0;
					matchedToken = this.jjFillToken();
					return matchedToken;
				}
				switch (this.LexState)
				{
				case 0:
					// int.MaxValue marks that nothing has matched yet; the matchers lower it as
					// they accept.
					this.MatchedKind = int.MaxValue;
					this.MatchedPos = 0;
					curPos = this.MoveStringLiteralDfa0Default();
					break;
				case 1:
					this.MatchedKind = int.MaxValue;
					this.MatchedPos = 0;
					curPos = this.MoveStringLiteralDfa0Composites();
					// In COMPOSITES, a result at offset 0 with no match becomes kind 6. Text here
					// is therefore consumed one character at a time until the end marker matches
					// as kind 7 at a later offset.
					if (this.MatchedPos == 0 && this.MatchedKind > 6)
					{
						this.MatchedKind = 6;
					}
					break;
				case 2:
					this.MatchedKind = int.MaxValue;
					this.MatchedPos = 0;
					curPos = this.MoveStringLiteralDfa0Kerning();
					// The same fallback for KERNING, with kind 8. For example, reading 'E', 'n',
					// 'd', 'X' runs the NFA to curPos 4 with no match, so the token becomes kind 8
					// and backup(3) leaves only 'E' consumed.
					if (this.MatchedPos == 0 && this.MatchedKind > 8)
					{
						this.MatchedKind = 8;
					}
					break;
				case 3:
					this.MatchedKind = int.MaxValue;
					this.MatchedPos = 0;
					curPos = this.MoveStringLiteralDfa0CharMetrics();
					break;
				case 4:
					this.MatchedKind = int.MaxValue;
					this.MatchedPos = 0;
					curPos = this.MoveStringLiteralDfa0Value();
					break;
				}
				// No kind matched at any length, so leave the loop for the error path.
				if (this.MatchedKind == int.MaxValue)
				{
					break;
				}
				// The matchers read past the end of the best match while looking for longer ones.
				// For example, curPos 5 with MatchedPos 2 backs up 5 - 2 - 1 = 2 characters,
				// leaving a 3-character token.
				if (this.MatchedPos + 1 < curPos)
				{
					this.input_stream.backup(curPos - this.MatchedPos - 1);
				}
				if ((AFMParserTokenManager.RegularTokenMask[this.MatchedKind >> 6] & (1L << (this.MatchedKind & 63))) != 0L)
				{
					matchedToken = this.jjFillToken();
					// The token is built before the state changes, so the switch only affects the
					// next call.
					if (AFMParserTokenManager.jjnewLexState[this.MatchedKind] != -1)
					{
						this.LexState = AFMParserTokenManager.jjnewLexState[this.MatchedKind];
					}
					return matchedToken;
				}
				// Dropped matches still switch state, so text that yields no token can still move
				// the lexer between sections.
				if (AFMParserTokenManager.jjnewLexState[this.MatchedKind] != -1)
				{
					this.LexState = AFMParserTokenManager.jjnewLexState[this.MatchedKind];
				}
			}
			// Error path: the end line and column of the failing text, adjusted below when input
			// has ended.
			int endLine = this.input_stream.getEndLine();
			int endColumn = this.input_stream.getEndColumn();
			string image = null;
			bool eofSeen = false;
			try
			{
				// Probes one character ahead to tell a bad character apart from running out of
				// input; the read is undone at once.
				this.input_stream.readChar();
				this.input_stream.backup(1);
			}
			catch (java.io.IOException)
			{
				eofSeen = true;
				// At end of input, the reported column moves one past the last character, or to
				// column 0 of the next line when that character was '\n' or '\r'. The image holds
				// the text read so far only when more than one character was consumed.
				image = ((curPos > 1) ? this.input_stream.GetImage() : "");
				if (this.curChar == '\n' || this.curChar == '\r')
				{
					endLine++;
					endColumn = 0;
				}
				else
				{
					endColumn++;
				}
			}
			if (!eofSeen)
			{
				// Not at end of input: step back once more so the image stops before the offending
				// character held in curChar.
				this.input_stream.backup(1);
				image = ((curPos > 1) ? this.input_stream.GetImage() : "");
			}
			throw new TokenMgrError(eofSeen, this.LexState, endLine, endColumn, image, this.curChar, 0);
		}

		/// <summary>
		/// Sets the lexical state directly. Values outside 0 to 4 throw TokenMgrError with code 2
		/// and leave LexState unchanged. Called between tokens, it changes which matcher the next
		/// getNextToken uses.
		/// </summary>
		public virtual void SwitchTo(int i)
		{
			if (i >= 5 || i < 0)
			{
				throw new TokenMgrError(new java.lang.StringBuilder().append("Error: Ignoring invalid lexical state : ").append(i).append(". State unchanged.").toString(), 2);
			}
			this.LexState = i;
		}

		/// <summary>
		/// Called when the literal walk for StartKernData or StartComposites stops at offset pos.
		/// The active bits are 4L for kind 2, 8L for kind 3 and 12L for both. It returns the NFA
		/// state from which the characters seen so far continue as a generic kind-4 token,
		/// recording kind 4 at pos where the prefix already forms one, or -1 when no literal was
		/// live.
		/// </summary>
		private int StopStringLiteralDfaDefault(int pos, long active)
		{
			switch (pos)
			{
			case 0:
				if ((active & 12L) != 0L)
				{
					this.MatchedKind = 4;
					return 17;
				}
				return -1;
			case 1:
				if ((active & 12L) != 0L)
				{
					this.MatchedKind = 4;
					this.MatchedPos = 1;
					return 16;
				}
				return -1;
			case 2:
				if ((active & 12L) != 0L)
				{
					this.MatchedKind = 4;
					this.MatchedPos = 2;
					return 15;
				}
				return -1;
			case 3:
				if ((active & 12L) != 0L)
				{
					this.MatchedKind = 4;
					this.MatchedPos = 3;
					return 14;
				}
				return -1;
			case 4:
				if ((active & 12L) != 0L)
				{
					this.MatchedKind = 4;
					this.MatchedPos = 4;
					return 13;
				}
				return -1;
			case 5:
				// At offset 5 the two literals part ('K' versus 'C'), so each gets its own resume
				// state. Kind 2 resumes at 19, the generic run. Kind 3 resumes at 12, which can
				// still lead on to 'h' and the StartCharMetrics chain.
				if ((active & 4L) != 0L)
				{
					this.MatchedKind = 4;
					this.MatchedPos = 5;
					return 19;
				}
				if ((active & 8L) != 0L)
				{
					this.MatchedKind = 4;
					this.MatchedPos = 5;
					return 12;
				}
				return -1;
			case 6:
				if ((active & 12L) != 0L)
				{
					this.MatchedKind = 4;
					this.MatchedPos = 6;
					return 19;
				}
				return -1;
			case 7:
				if ((active & 12L) != 0L)
				{
					this.MatchedKind = 4;
					this.MatchedPos = 7;
					return 19;
				}
				return -1;
			case 8:
				if ((active & 12L) != 0L)
				{
					this.MatchedKind = 4;
					this.MatchedPos = 8;
					return 19;
				}
				return -1;
			case 9:
				if ((active & 12L) != 0L)
				{
					this.MatchedKind = 4;
					this.MatchedPos = 9;
					return 19;
				}
				return -1;
			case 10:
				if ((active & 12L) != 0L)
				{
					this.MatchedKind = 4;
					this.MatchedPos = 10;
					return 19;
				}
				return -1;
			case 11:
				if ((active & 12L) != 0L)
				{
					this.MatchedKind = 4;
					this.MatchedPos = 11;
					return 19;
				}
				return -1;
			case 12:
				if ((active & 8L) != 0L)
				{
					this.MatchedKind = 4;
					this.MatchedPos = 12;
					return 19;
				}
				if ((active & 4L) != 0L)
				{
					return 19;
				}
				return -1;
			case 13:
				if ((active & 8L) != 0L)
				{
					this.MatchedKind = 4;
					this.MatchedPos = 13;
					return 19;
				}
				return -1;
			}
			return -1;
		}

		/// <summary>
		/// Literal step at offset 1, after 'S'. The chain Dfa1 to Dfa14 checks one character per
		/// method and passes on the mask of literals still possible. A mismatch hands over through
		/// StartNfaDefault at the previous offset. End of input records any kind-4 match and
		/// returns the count read so far.
		/// </summary>
		private int MoveStringLiteralDfa1Default(long active)
		{
			try
			{
				this.curChar = this.input_stream.readChar();
			}
			catch (java.io.IOException)
			{
				// End of input after 'S': the single character already forms a kind-4 match, and 1
				// character has been read.
				this.StopStringLiteralDfaDefault(0, active);
				return 1;
			}
			if (this.curChar == 't')
			{
				return this.MoveStringLiteralDfa2Default(active, 12L);
			}
			return this.StartNfaDefault(0, active);
		}

		/// <summary>
		/// Each later step first intersects the literals still possible with those allowed by the
		/// new character. If none remain, the walk falls back to the NFA two offsets back, using
		/// the old mask.
		/// </summary>
		private int MoveStringLiteralDfa2Default(long old, long active)
		{
			if ((active &= old) == 0L)
			{
				return this.StartNfaDefault(0, old);
			}
			try
			{
				this.curChar = this.input_stream.readChar();
			}
			catch (java.io.IOException)
			{
				this.StopStringLiteralDfaDefault(1, active);
				return 2;
			}
			if (this.curChar == 'a')
			{
				return this.MoveStringLiteralDfa3Default(active, 12L);
			}
			return this.StartNfaDefault(1, active);
		}

		/// <summary>
		/// Records a complete literal of the given kind at offset pos, then reads one more
		/// character and lets the NFA continue from state. If the following characters form a
		/// longer token, the NFA's later match replaces this one. At end of input the literal
		/// stands, with pos + 1 characters read.
		/// </summary>
		private int StartNfaWithStatesDefault(int pos, int kind, int state)
		{
			this.MatchedKind = kind;
			this.MatchedPos = pos;
			try
			{
				this.curChar = this.input_stream.readChar();
			}
			catch (java.io.IOException)
			{
				return pos + 1;
			}
			return this.MoveNfaDefault(state, pos + 1);
		}

		/// <summary>
		/// Queues state for the next character unless CheckNAdd already queued it in this
		/// generation. Stamping with StateGeneration avoids clearing a set for every character.
		/// </summary>
		private void CheckNAdd(int state)
		{
			if (this.stateRounds[state] != this.StateGeneration)
			{
				this.stateSet[this.StateCount++] = state;
				this.stateRounds[state] = this.StateGeneration;
			}
		}

		/// <summary>
		/// Records a match ending at pos without reading further. Returning pos + 1 means nothing
		/// was overread, so getNextToken does no backup.
		/// </summary>
		private int StopAtPos(int pos, int kind)
		{
			this.MatchedKind = kind;
			this.MatchedPos = pos;
			return pos + 1;
		}

		/// <summary>
		/// Only 'S' can begin the two DEFAULT literals; any other first character goes straight to
		/// the NFA from its start state 18.
		/// </summary>
		private int MoveStringLiteralDfa0Default()
		{
			if (this.curChar == 'S')
			{
				return this.MoveStringLiteralDfa1Default(12L);
			}
			return this.MoveNfaDefault(18, 0);
		}

		/// <summary>
		/// Turns the literal walk's stop point into an NFA start state and resumes at the next
		/// offset, with curChar still holding the unmatched character. A state of -1 queues
		/// nothing, so the NFA ends after that one character.
		/// </summary>
		private int StartNfaDefault(int pos, long active)
		{
			return this.MoveNfaDefault(this.StopStringLiteralDfaDefault(pos, active), pos + 1);
		}

		private int MoveStringLiteralDfa3Default(long old, long active)
		{
			if ((active &= old) == 0L)
			{
				return this.StartNfaDefault(1, old);
			}
			try
			{
				this.curChar = this.input_stream.readChar();
			}
			catch (java.io.IOException)
			{
				this.StopStringLiteralDfaDefault(2, active);
				return 3;
			}
			if (this.curChar == 'r')
			{
				return this.MoveStringLiteralDfa4Default(active, 12L);
			}
			return this.StartNfaDefault(2, active);
		}

		/// <summary>
		/// Pushes RangeStates[start] through RangeStates[end] inclusive with no duplicate check;
		/// for example, (3, 4) pushes 1 and 2.
		/// </summary>
		private void AddStates(int start, int end)
		{
			do
			{
				this.stateSet[this.StateCount++] = AFMParserTokenManager.RangeStates[start];
			}
			while (start++ != end);
		}

		/// <summary>
		/// VALUE counterpart of StartNfaWithStatesDefault: it records kind at pos, and the NFA from
		/// state may replace it with a longer match.
		/// </summary>
		private int StartNfaWithStatesValue(int pos, int kind, int state)
		{
			this.MatchedKind = kind;
			this.MatchedPos = pos;
			try
			{
				this.curChar = this.input_stream.readChar();
			}
			catch (java.io.IOException)
			{
				return pos + 1;
			}
			return this.MoveNfaValue(state, pos + 1);
		}

		/// <summary>
		/// After 'n' in VALUE, walks the rest of null; 1073741824L is 1L &lt;&lt; 30, the bit for
		/// kind 30.
		/// </summary>
		private int MoveStringLiteralDfa1Value(long active)
		{
			try
			{
				this.curChar = this.input_stream.readChar();
			}
			catch (java.io.IOException)
			{
				this.StopStringLiteralDfaValue(0, active);
				return 1;
			}
			if (this.curChar == 'u')
			{
				return this.MoveStringLiteralDfa2Value(active, 1073741824L);
			}
			return this.StartNfaValue(0, active);
		}

		/// <summary>
		/// KERNING has no fixed literals of its own, so matching starts in the NFA at state 12.
		/// </summary>
		private int MoveStringLiteralDfa0Kerning()
		{
			return this.MoveNfaKerning(12, 0);
		}

		private int MoveStringLiteralDfa4Default(long old, long active)
		{
			if ((active &= old) == 0L)
			{
				return this.StartNfaDefault(2, old);
			}
			try
			{
				this.curChar = this.input_stream.readChar();
			}
			catch (java.io.IOException)
			{
				this.StopStringLiteralDfaDefault(3, active);
				return 4;
			}
			if (this.curChar == 't')
			{
				return this.MoveStringLiteralDfa5Default(active, 12L);
			}
			return this.StartNfaDefault(3, active);
		}

		private void CheckNAddTwoStates(int state1, int state2)
		{
			this.CheckNAdd(state1);
			this.CheckNAdd(state2);
		}

		/// <summary>
		/// Resume state for VALUE when the literal walk stops. 12884901888L is 3L &lt;&lt; 32, the
		/// bits of kinds 32 and 33, and 1073741824L is the bit of kind 30. A broken-off prefix of
		/// null, such as 'nu' followed by another character, is recorded as kind 36 and continues
		/// in state 10.
		/// </summary>
		private int StopStringLiteralDfaValue(int pos, long active)
		{
			switch (pos)
			{
			case 0:
				if ((active & 12884901888L) != 0L)
				{
					return 10;
				}
				if ((active & 1073741824L) != 0L)
				{
					this.MatchedKind = 36;
					return 10;
				}
				return -1;
			case 1:
				if ((active & 1073741824L) != 0L)
				{
					this.MatchedKind = 36;
					this.MatchedPos = 1;
					return 10;
				}
				return -1;
			case 2:
				if ((active & 1073741824L) != 0L)
				{
					this.MatchedKind = 36;
					this.MatchedPos = 2;
					return 10;
				}
				return -1;
			}
			return -1;
		}

		/// <summary>
		/// Second character of a CHARMETRICS literal, each accepted only when the first character
		/// allowed it. 'H' completes CH (22), 'V' completes VV (18), 'X' completes WX (23) and 'Y'
		/// completes WY (12). '0' and '1' record W0 (16) or W1 (17) and look for a third character.
		/// Any other character goes to an NFA that starts with no state here, so the kind set at
		/// offset 0 (21 for C, 15 for W) stands.
		/// </summary>
		private int MoveStringLiteralDfa1CharMetrics(long active)
		{
			try
			{
				this.curChar = this.input_stream.readChar();
			}
			catch (java.io.IOException)
			{
				this.StopStringLiteralDfaCharMetrics(0, active);
				return 1;
			}
			switch (this.curChar)
			{
			case '0':
				if ((active & 65536L) != 0L)
				{
					this.MatchedKind = 16;
					this.MatchedPos = 1;
				}
				// 9216L keeps kinds 10 and 13 (W0X, W0Y); 18432L below keeps kinds 11 and 14 (W1X,
				// W1Y).
				return this.MoveStringLiteralDfa2CharMetrics(active, 9216L);
			case '1':
				if ((active & 131072L) != 0L)
				{
					this.MatchedKind = 17;
					this.MatchedPos = 1;
				}
				return this.MoveStringLiteralDfa2CharMetrics(active, 18432L);
			case 'H':
				if ((active & 4194304L) != 0L)
				{
					return this.StopAtPos(1, 22);
				}
				break;
			case 'V':
				if ((active & 262144L) != 0L)
				{
					return this.StopAtPos(1, 18);
				}
				break;
			case 'X':
				if ((active & 8388608L) != 0L)
				{
					return this.StopAtPos(1, 23);
				}
				break;
			case 'Y':
				if ((active & 4096L) != 0L)
				{
					return this.StopAtPos(1, 12);
				}
				break;
			}
			return this.StartNfaCharMetrics(0, active);
		}

		/// <summary>
		/// VALUE entry. '[' and ']' record kinds 32 and 33 at offset 0 and let the NFA try to
		/// extend them from state 10. 'n' tries the null literal, and anything else starts the NFA
		/// at state 1.
		/// </summary>
		private int MoveStringLiteralDfa0Value()
		{
			char c = this.curChar;
			if (c == '[')
			{
				return this.StartNfaWithStatesValue(0, 32, 10);
			}
			if (c == ']')
			{
				return this.StartNfaWithStatesValue(0, 33, 10);
			}
			if (c != 'n')
			{
				return this.MoveNfaValue(1, 0);
			}
			return this.MoveStringLiteralDfa1Value(1073741824L);
		}

		/// <summary>
		/// 'C' keeps only kind 3 (8L) and 'K' only kind 2 (4L); from here on each step follows a
		/// single literal.
		/// </summary>
		private int MoveStringLiteralDfa5Default(long old, long active)
		{
			if ((active &= old) == 0L)
			{
				return this.StartNfaDefault(3, old);
			}
			try
			{
				this.curChar = this.input_stream.readChar();
			}
			catch (java.io.IOException)
			{
				this.StopStringLiteralDfaDefault(4, active);
				return 5;
			}
			char c = this.curChar;
			if (c == 'C')
			{
				return this.MoveStringLiteralDfa6Default(active, 8L);
			}
			if (c != 'K')
			{
				return this.StartNfaDefault(4, active);
			}
			return this.MoveStringLiteralDfa6Default(active, 4L);
		}

		/// <summary>
		/// Like AddStates, but through CheckNAdd, so states already queued in this generation are
		/// skipped.
		/// </summary>
		private void CheckNAddStates(int start, int end)
		{
			do
			{
				this.CheckNAdd(AFMParserTokenManager.RangeStates[start]);
			}
			while (start++ != end);
		}

		private int StartNfaValue(int pos, long active)
		{
			return this.MoveNfaValue(this.StopStringLiteralDfaValue(pos, active), pos + 1);
		}

		/// <summary>
		/// Single-character literals return at once through StopAtPos. 'C' and 'W' first record
		/// their one-letter kinds (21 and 15), so a second character that fits nothing leaves that
		/// short match. 8616960L sums the bits of kinds 10 to 14, 16, 17 and 23, the longer
		/// literals that start with W. Other characters go to the NFA at state 16.
		/// </summary>
		private int MoveStringLiteralDfa0CharMetrics()
		{
			switch (this.curChar)
			{
			case ';':
				return this.StopAtPos(0, 25);
			case 'B':
				return this.StopAtPos(0, 19);
			case 'C':
				this.MatchedKind = 21;
				return this.MoveStringLiteralDfa1CharMetrics(4194304L);
			case 'L':
				return this.StopAtPos(0, 20);
			case 'N':
				return this.StopAtPos(0, 24);
			case 'V':
				return this.MoveStringLiteralDfa1CharMetrics(262144L);
			case 'W':
				this.MatchedKind = 15;
				return this.MoveStringLiteralDfa1CharMetrics(8616960L);
			default:
				return this.MoveNfaCharMetrics(16, 0);
			}
		}

		/// <summary>
		/// Simulates the DEFAULT NFA from startState, with curChar already at offset curPos. For
		/// each character it walks the live states down from i to startsAt, queues their successors
		/// in the other half of stateSet, and folds any acceptance into kind. It then saves that
		/// kind with MatchedPos = curPos, so the longest match wins. It returns the offset after
		/// the last character read, once no state survives or input ends.
		/// </summary>
		private int MoveNfaDefault(int startState, int curPos)
		{
			int startsAt = 0;
			// Half size 21: the first round reads stateSet[0] and writes from index 21 upward.
			this.StateCount = 21;
			int i = 1;
			this.stateSet[0] = startState;
			int kind = int.MaxValue;
			for (;;)
			{
				// A new generation per character invalidates every stamp in stateRounds at once;
				// on reaching int.MaxValue the stamps are reset instead of overflowing.
				if (++this.StateGeneration == int.MaxValue)
				{
					this.ReInitRounds();
				}
				if (this.curChar < 64)
				{
					// Only characters below 64 reach this branch, so the shift stays within the 64
					// bits of a long.
					long l = 1L << this.curChar;
					do
					{
						switch (this.stateSet[--i])
						{
						case 12:
						case 13:
						case 14:
						case 15:
						case 16:
						case 17:
						case 19:
							// Generic kind-4 states: a character in this mask keeps state 19
							// alive, so a run of such characters forms a single kind-4 token.
							if ((-4294977025L & l) != 0L)
							{
								if (kind > 4)
								{
									kind = 4;
								}
								this.CheckNAdd(19);
							}
							break;
						case 18:
							if ((-4294977025L & l) != 0L)
							{
								if (kind > 4)
								{
									kind = 4;
								}
								this.CheckNAdd(19);
							}
							if ((287948901175001088L & l) != 0L)
							{
								if (kind > 5)
								{
									kind = 5;
								}
								this.CheckNAdd(20);
							}
							break;
						// States 1 to 3 finish StartCharMetrics. After the final 's' at state 0
						// they take characters from these masks and accept kind 1 in state 3,
						// which moves the lexer to CHARMETRICS.
						case 1:
							if ((4294967808L & l) != 0L)
							{
								this.CheckNAddStates(0, 2);
							}
							break;
						case 2:
							if ((287948901175001088L & l) != 0L)
							{
								this.CheckNAddTwoStates(2, 3);
							}
							break;
						case 3:
							if ((9216L & l) != 0L)
							{
								kind = 1;
								this.CheckNAdd(3);
							}
							break;
						case 20:
							if ((287948901175001088L & l) != 0L)
							{
								if (kind > 5)
								{
									kind = 5;
								}
								this.CheckNAdd(20);
							}
							break;
						}
					}
					while (i != startsAt);
				}
				else if (this.curChar < 128)
				{
					do
					{
						switch (this.stateSet[--i])
						{
						// States 18 and 17 down to 12 both extend the generic kind-4 run and
						// follow StartCharMetrics letter by letter. States 11 down to 0 follow
						// only the exact spelling, while state 19 carries the generic run
						// alongside.
						case 17:
							if (kind > 4)
							{
								kind = 4;
							}
							this.CheckNAdd(19);
							if (this.curChar == 't')
							{
								this.stateSet[this.StateCount++] = 16;
							}
							break;
						case 14:
							if (kind > 4)
							{
								kind = 4;
							}
							this.CheckNAdd(19);
							if (this.curChar == 't')
							{
								this.stateSet[this.StateCount++] = 13;
							}
							break;
						case 16:
							if (kind > 4)
							{
								kind = 4;
							}
							this.CheckNAdd(19);
							if (this.curChar == 'a')
							{
								this.stateSet[this.StateCount++] = 15;
							}
							break;
						case 13:
							if (kind > 4)
							{
								kind = 4;
							}
							this.CheckNAdd(19);
							if (this.curChar == 'C')
							{
								this.stateSet[this.StateCount++] = 12;
							}
							break;
						case 15:
							if (kind > 4)
							{
								kind = 4;
							}
							this.CheckNAdd(19);
							if (this.curChar == 'r')
							{
								this.stateSet[this.StateCount++] = 14;
							}
							break;
						case 12:
							if (kind > 4)
							{
								kind = 4;
							}
							this.CheckNAdd(19);
							if (this.curChar == 'h')
							{
								this.stateSet[this.StateCount++] = 11;
							}
							break;
						case 18:
							if (kind > 4)
							{
								kind = 4;
							}
							this.CheckNAdd(19);
							if (this.curChar == 'S')
							{
								this.stateSet[this.StateCount++] = 17;
							}
							break;
						case 0:
							if (this.curChar == 's')
							{
								this.AddStates(0, 2);
							}
							break;
						case 4:
							if (this.curChar == 'c')
							{
								this.stateSet[this.StateCount++] = 0;
							}
							break;
						case 5:
							if (this.curChar == 'i')
							{
								this.stateSet[this.StateCount++] = 4;
							}
							break;
						case 6:
							if (this.curChar == 'r')
							{
								this.stateSet[this.StateCount++] = 5;
							}
							break;
						case 7:
							if (this.curChar == 't')
							{
								this.stateSet[this.StateCount++] = 6;
							}
							break;
						case 8:
							if (this.curChar == 'e')
							{
								this.stateSet[this.StateCount++] = 7;
							}
							break;
						case 9:
							if (this.curChar == 'M')
							{
								this.stateSet[this.StateCount++] = 8;
							}
							break;
						case 10:
							if (this.curChar == 'r')
							{
								this.stateSet[this.StateCount++] = 9;
							}
							break;
						case 11:
							if (this.curChar == 'a')
							{
								this.stateSet[this.StateCount++] = 10;
							}
							break;
						case 19:
							if (kind > 4)
							{
								kind = 4;
							}
							this.CheckNAdd(19);
							break;
						}
					}
					while (i != startsAt);
				}
				else
				{
					// Characters of 128 and above: the low byte picks a HighCharMasks word and
					// bit.
					int highIndex = (this.curChar & 255) >> 6;
					long highBit = 1L << (this.curChar & 63);
					do
					{
						switch (this.stateSet[--i])
						{
						case 12:
						case 13:
						case 14:
						case 15:
						case 16:
						case 17:
						case 18:
						case 19:
							if ((AFMParserTokenManager.HighCharMasks[highIndex] & highBit) != 0L)
							{
								if (kind > 4)
								{
									kind = 4;
								}
								this.CheckNAdd(19);
							}
							break;
						}
					}
					while (i != startsAt);
				}
				// Saves this step's best kind before moving on; a later step only overwrites it
				// with a longer match.
				if (kind != int.MaxValue)
				{
					this.MatchedKind = kind;
					this.MatchedPos = curPos;
					kind = int.MaxValue;
				}
				curPos++;
				// Swaps halves: i takes the count just written, StateCount returns to the start of
				// the half just read, and startsAt moves to the other half. With 21, if round one
				// writes two states (StateCount 23), then i = 23, StateCount = 0 and startsAt =
				// 21, and the next round reads 22 and 21 while writing from 0. If nothing was
				// written, i equals startsAt and the walk ends.
				if ((i = this.StateCount) == (startsAt = 21 - (this.StateCount = startsAt)))
				{
					return curPos;
				}
				try
				{
					// End of input ends the match at the current offset.
					this.curChar = this.input_stream.readChar();
				}
				catch (java.io.IOException)
				{
					return curPos;
				}
			}
		}

		private int MoveStringLiteralDfa6Default(long old, long active)
		{
			if ((active &= old) == 0L)
			{
				return this.StartNfaDefault(4, old);
			}
			try
			{
				this.curChar = this.input_stream.readChar();
			}
			catch (java.io.IOException)
			{
				this.StopStringLiteralDfaDefault(5, active);
				return 6;
			}
			char c = this.curChar;
			if (c == 'e')
			{
				return this.MoveStringLiteralDfa7Default(active, 4L);
			}
			if (c != 'o')
			{
				return this.StartNfaDefault(5, active);
			}
			return this.MoveStringLiteralDfa7Default(active, 8L);
		}

		/// <summary>
		/// Always -1, so a CHARMETRICS literal walk that breaks off gives the NFA no state to
		/// resume. Only the kind the walk already recorded can stand.
		/// </summary>
		private int StopStringLiteralDfaCharMetrics(int pos, long active)
		{
			return -1;
		}

		/// <summary>
		/// COMPOSITES has no literals, so matching starts in the NFA at state 14.
		/// </summary>
		private int MoveStringLiteralDfa0Composites()
		{
			return this.MoveNfaComposites(14, 0);
		}

		private int MoveStringLiteralDfa7Default(long old, long active)
		{
			if ((active &= old) == 0L)
			{
				return this.StartNfaDefault(5, old);
			}
			try
			{
				this.curChar = this.input_stream.readChar();
			}
			catch (java.io.IOException)
			{
				this.StopStringLiteralDfaDefault(6, active);
				return 7;
			}
			char c = this.curChar;
			if (c == 'm')
			{
				return this.MoveStringLiteralDfa8Default(active, 8L);
			}
			if (c != 'r')
			{
				return this.StartNfaDefault(6, active);
			}
			return this.MoveStringLiteralDfa8Default(active, 4L);
		}

		/// <summary>
		/// Sets every stamp to int.MinValue and the generation to int.MinValue + 1, so the current
		/// and later generations differ from every stamp. It is called from ReInit and when the
		/// generation reaches int.MaxValue.
		/// </summary>
		private void ReInitRounds()
		{
			this.StateGeneration = -2147483647;
			int i = 28;
			while (i-- > 0)
			{
				this.stateRounds[i] = int.MinValue;
			}
		}

		/// <summary>
		/// The same loop as MoveNfaDefault, with halves of 13 and no branch for characters of 128
		/// and above, which match no state here. From state 12 it follows EndKernData letter by
		/// letter. State 0 then queues states 1 and 2, and state 2 accepts kind 9, which returns
		/// the lexer to DEFAULT.
		/// </summary>
		private int MoveNfaKerning(int startState, int curPos)
		{
			int startsAt = 0;
			this.StateCount = 13;
			int i = 1;
			this.stateSet[0] = startState;
			int kind = int.MaxValue;
			for (;;)
			{
				if (++this.StateGeneration == int.MaxValue)
				{
					this.ReInitRounds();
				}
				if (this.curChar < 64)
				{
					long l = 1L << this.curChar;
					do
					{
						switch (this.stateSet[--i])
						{
						case 1:
							if ((4294967808L & l) != 0L)
							{
								this.CheckNAddTwoStates(1, 2);
							}
							break;
						case 2:
							if ((9216L & l) != 0L)
							{
								kind = 9;
								this.CheckNAdd(2);
							}
							break;
						}
					}
					while (i != startsAt);
				}
				else if (this.curChar < 128)
				{
					do
					{
						switch (this.stateSet[--i])
						{
						case 0:
							if (this.curChar == 'a')
							{
								this.AddStates(3, 4);
							}
							break;
						case 3:
							if (this.curChar == 't')
							{
								this.stateSet[this.StateCount++] = 0;
							}
							break;
						case 4:
							if (this.curChar == 'a')
							{
								this.stateSet[this.StateCount++] = 3;
							}
							break;
						case 5:
							if (this.curChar == 'D')
							{
								this.stateSet[this.StateCount++] = 4;
							}
							break;
						case 6:
							if (this.curChar == 'n')
							{
								this.stateSet[this.StateCount++] = 5;
							}
							break;
						case 7:
							if (this.curChar == 'r')
							{
								this.stateSet[this.StateCount++] = 6;
							}
							break;
						case 8:
							if (this.curChar == 'e')
							{
								this.stateSet[this.StateCount++] = 7;
							}
							break;
						case 9:
							if (this.curChar == 'K')
							{
								this.stateSet[this.StateCount++] = 8;
							}
							break;
						case 10:
							if (this.curChar == 'd')
							{
								this.stateSet[this.StateCount++] = 9;
							}
							break;
						case 11:
							if (this.curChar == 'n')
							{
								this.stateSet[this.StateCount++] = 10;
							}
							break;
						case 12:
							if (this.curChar == 'E')
							{
								this.stateSet[this.StateCount++] = 11;
							}
							break;
						}
					}
					while (i != startsAt);
				}
				if (kind != int.MaxValue)
				{
					this.MatchedKind = kind;
					this.MatchedPos = curPos;
					kind = int.MaxValue;
				}
				curPos++;
				if ((i = this.StateCount) == (startsAt = 13 - (this.StateCount = startsAt)))
				{
					return curPos;
				}
				try
				{
					this.curChar = this.input_stream.readChar();
				}
				catch (java.io.IOException)
				{
					return curPos;
				}
			}
		}

		private int StartNfaCharMetrics(int pos, long active)
		{
			return this.MoveNfaCharMetrics(this.StopStringLiteralDfaCharMetrics(pos, active), pos + 1);
		}

		private int MoveStringLiteralDfa8Default(long old, long active)
		{
			if ((active &= old) == 0L)
			{
				return this.StartNfaDefault(6, old);
			}
			try
			{
				this.curChar = this.input_stream.readChar();
			}
			catch (java.io.IOException)
			{
				this.StopStringLiteralDfaDefault(7, active);
				return 8;
			}
			char c = this.curChar;
			if (c == 'n')
			{
				return this.MoveStringLiteralDfa9Default(active, 4L);
			}
			if (c != 'p')
			{
				return this.StartNfaDefault(7, active);
			}
			return this.MoveStringLiteralDfa9Default(active, 8L);
		}

		/// <summary>
		/// VALUE NFA with halves of 11. From start state 1, spelling true or false reaches state 2
		/// and accepts kind 35, while state 10 accepts a run as kind 36. At equal length the lower
		/// kind wins, so 'true' is kind 35, but 'trueX' continues in state 10 to a 5-character kind
		/// 36. State 0 accepts kind 31, which returns the lexer to DEFAULT.
		/// </summary>
		private int MoveNfaValue(int startState, int curPos)
		{
			int startsAt = 0;
			this.StateCount = 11;
			int i = 1;
			this.stateSet[0] = startState;
			int kind = int.MaxValue;
			for (;;)
			{
				if (++this.StateGeneration == int.MaxValue)
				{
					this.ReInitRounds();
				}
				if (this.curChar < 64)
				{
					long l = 1L << this.curChar;
					do
					{
						switch (this.stateSet[--i])
						{
						case 0:
							if ((9216L & l) != 0L)
							{
								kind = 31;
								this.CheckNAdd(0);
							}
							break;
						case 1:
							if ((-13825L & l) != 0L)
							{
								if (kind > 36)
								{
									kind = 36;
								}
								this.CheckNAdd(10);
							}
							else if ((9216L & l) != 0L)
							{
								if (kind > 31)
								{
									kind = 31;
								}
								this.CheckNAdd(0);
							}
							// No state is queued for kind 34, so that kind only ever covers one
							// character.
							if ((4294971904L & l) != 0L && kind > 34)
							{
								kind = 34;
							}
							break;
						case 10:
							if ((-13825L & l) != 0L)
							{
								if (kind > 36)
								{
									kind = 36;
								}
								this.CheckNAdd(10);
							}
							break;
						}
					}
					while (i != startsAt);
				}
				else if (this.curChar < 128)
				{
					do
					{
						switch (this.stateSet[--i])
						{
						case 1:
							if (kind > 36)
							{
								kind = 36;
							}
							this.CheckNAdd(10);
							if (this.curChar == 'f')
							{
								this.stateSet[this.StateCount++] = 8;
							}
							else if (this.curChar == 't')
							{
								this.stateSet[this.StateCount++] = 4;
							}
							break;
						case 2:
							if (this.curChar == 'e' && kind > 35)
							{
								kind = 35;
							}
							break;
						case 3:
							if (this.curChar == 'u')
							{
								this.CheckNAdd(2);
							}
							break;
						case 4:
							if (this.curChar == 'r')
							{
								this.stateSet[this.StateCount++] = 3;
							}
							break;
						case 5:
							if (this.curChar == 't')
							{
								this.stateSet[this.StateCount++] = 4;
							}
							break;
						case 6:
							if (this.curChar == 's')
							{
								this.CheckNAdd(2);
							}
							break;
						case 7:
							if (this.curChar == 'l')
							{
								this.stateSet[this.StateCount++] = 6;
							}
							break;
						case 8:
							if (this.curChar == 'a')
							{
								this.stateSet[this.StateCount++] = 7;
							}
							break;
						case 9:
							if (this.curChar == 'f')
							{
								this.stateSet[this.StateCount++] = 8;
							}
							break;
						case 10:
							if (kind > 36)
							{
								kind = 36;
							}
							this.CheckNAdd(10);
							break;
						}
					}
					while (i != startsAt);
				}
				else
				{
					int highIndex = (this.curChar & 255) >> 6;
					long highBit = 1L << (this.curChar & 63);
					do
					{
						switch (this.stateSet[--i])
						{
						case 1:
						case 10:
							if ((AFMParserTokenManager.HighCharMasks[highIndex] & highBit) != 0L)
							{
								if (kind > 36)
								{
									kind = 36;
								}
								this.CheckNAdd(10);
							}
							break;
						}
					}
					while (i != startsAt);
				}
				if (kind != int.MaxValue)
				{
					this.MatchedKind = kind;
					this.MatchedPos = curPos;
					kind = int.MaxValue;
				}
				curPos++;
				if ((i = this.StateCount) == (startsAt = 11 - (this.StateCount = startsAt)))
				{
					return curPos;
				}
				try
				{
					this.curChar = this.input_stream.readChar();
				}
				catch (java.io.IOException)
				{
					return curPos;
				}
			}
		}

		private int MoveStringLiteralDfa9Default(long old, long active)
		{
			if ((active &= old) == 0L)
			{
				return this.StartNfaDefault(7, old);
			}
			try
			{
				this.curChar = this.input_stream.readChar();
			}
			catch (java.io.IOException)
			{
				this.StopStringLiteralDfaDefault(8, active);
				return 9;
			}
			char c = this.curChar;
			if (c == 'D')
			{
				return this.MoveStringLiteralDfa10Default(active, 4L);
			}
			if (c != 'o')
			{
				return this.StartNfaDefault(8, active);
			}
			return this.MoveStringLiteralDfa10Default(active, 8L);
		}

		/// <summary>
		/// CHARMETRICS NFA with halves of 28. From state 16 it follows EndCharMetrics letter by
		/// letter to state 1, whose 's' queues states 2 and 3; state 3 accepts kind 27, which
		/// returns the lexer to DEFAULT. Kind 29 is a number-like run: characters of the state-16
		/// mask, optionally after '-', with a '.' allowed before, within or after them through
		/// states 19 to 27.
		/// </summary>
		private int MoveNfaCharMetrics(int startState, int curPos)
		{
			int startsAt = 0;
			this.StateCount = 28;
			int i = 1;
			this.stateSet[0] = startState;
			int kind = int.MaxValue;
			for (;;)
			{
				if (++this.StateGeneration == int.MaxValue)
				{
					this.ReInitRounds();
				}
				if (this.curChar < 64)
				{
					long l = 1L << this.curChar;
					do
					{
						switch (this.stateSet[--i])
						{
						case 16:
							if ((287948901175001088L & l) != 0L)
							{
								if (kind > 29)
								{
									kind = 29;
								}
								// (5, 9) queues states 22 to 26: the branches for a plain run, a
								// run ending in '.', and a run with a part after a '.'.
								this.CheckNAddStates(5, 9);
							}
							else if ((4294971904L & l) != 0L)
							{
								if (kind > 28)
								{
									kind = 28;
								}
							}
							else if ((9216L & l) != 0L)
							{
								if (kind > 26)
								{
									kind = 26;
								}
								this.CheckNAdd(0);
							}
							else if (this.curChar == '.')
							{
								this.CheckNAdd(20);
							}
							else if (this.curChar == '-')
							{
								this.AddStates(10, 11);
							}
							break;
						case 0:
							if ((9216L & l) != 0L)
							{
								if (kind > 26)
								{
									kind = 26;
								}
								this.CheckNAdd(0);
							}
							break;
						case 2:
							if ((4294967808L & l) != 0L)
							{
								this.CheckNAddTwoStates(2, 3);
							}
							break;
						case 3:
							if ((9216L & l) != 0L)
							{
								if (kind > 27)
								{
									kind = 27;
								}
								this.CheckNAdd(3);
							}
							break;
						case 17:
							if ((4294971904L & l) != 0L && kind > 28)
							{
								kind = 28;
							}
							break;
						case 18:
							if (this.curChar == '-')
							{
								this.AddStates(10, 11);
							}
							break;
						case 19:
							if (this.curChar == '.')
							{
								this.CheckNAdd(20);
							}
							break;
						case 20:
							if ((287948901175001088L & l) != 0L)
							{
								if (kind > 29)
								{
									kind = 29;
								}
								this.CheckNAdd(20);
							}
							break;
						case 21:
							if ((287948901175001088L & l) != 0L)
							{
								if (kind > 29)
								{
									kind = 29;
								}
								this.CheckNAddStates(5, 9);
							}
							break;
						case 22:
							if ((287948901175001088L & l) != 0L)
							{
								if (kind > 29)
								{
									kind = 29;
								}
								this.CheckNAdd(22);
							}
							break;
						case 23:
							if ((287948901175001088L & l) != 0L)
							{
								this.CheckNAddTwoStates(23, 24);
							}
							break;
						case 24:
							if (this.curChar == '.' && kind > 29)
							{
								kind = 29;
							}
							break;
						case 25:
							if ((287948901175001088L & l) != 0L)
							{
								this.CheckNAddTwoStates(25, 26);
							}
							break;
						case 26:
							if (this.curChar == '.')
							{
								this.CheckNAdd(27);
							}
							break;
						case 27:
							if ((287948901175001088L & l) != 0L)
							{
								if (kind > 29)
								{
									kind = 29;
								}
								this.CheckNAdd(27);
							}
							break;
						}
					}
					while (i != startsAt);
				}
				else if (this.curChar < 128)
				{
					do
					{
						switch (this.stateSet[--i])
						{
						case 16:
							if (this.curChar == 'E')
							{
								this.stateSet[this.StateCount++] = 15;
							}
							break;
						case 1:
							if (this.curChar == 's')
							{
								this.AddStates(12, 13);
							}
							break;
						case 4:
							if (this.curChar == 'c')
							{
								this.stateSet[this.StateCount++] = 1;
							}
							break;
						case 5:
							if (this.curChar == 'i')
							{
								this.stateSet[this.StateCount++] = 4;
							}
							break;
						case 6:
							if (this.curChar == 'r')
							{
								this.stateSet[this.StateCount++] = 5;
							}
							break;
						case 7:
							if (this.curChar == 't')
							{
								this.stateSet[this.StateCount++] = 6;
							}
							break;
						case 8:
							if (this.curChar == 'e')
							{
								this.stateSet[this.StateCount++] = 7;
							}
							break;
						case 9:
							if (this.curChar == 'M')
							{
								this.stateSet[this.StateCount++] = 8;
							}
							break;
						case 10:
							if (this.curChar == 'r')
							{
								this.stateSet[this.StateCount++] = 9;
							}
							break;
						case 11:
							if (this.curChar == 'a')
							{
								this.stateSet[this.StateCount++] = 10;
							}
							break;
						case 12:
							if (this.curChar == 'h')
							{
								this.stateSet[this.StateCount++] = 11;
							}
							break;
						case 13:
							if (this.curChar == 'C')
							{
								this.stateSet[this.StateCount++] = 12;
							}
							break;
						case 14:
							if (this.curChar == 'd')
							{
								this.stateSet[this.StateCount++] = 13;
							}
							break;
						case 15:
							if (this.curChar == 'n')
							{
								this.stateSet[this.StateCount++] = 14;
							}
							break;
						}
					}
					while (i != startsAt);
				}
				if (kind != int.MaxValue)
				{
					this.MatchedKind = kind;
					this.MatchedPos = curPos;
					kind = int.MaxValue;
				}
				curPos++;
				if ((i = this.StateCount) == (startsAt = 28 - (this.StateCount = startsAt)))
				{
					return curPos;
				}
				try
				{
					this.curChar = this.input_stream.readChar();
				}
				catch (java.io.IOException)
				{
					return curPos;
				}
			}
		}

		private int MoveStringLiteralDfa10Default(long old, long active)
		{
			if ((active &= old) == 0L)
			{
				return this.StartNfaDefault(8, old);
			}
			try
			{
				this.curChar = this.input_stream.readChar();
			}
			catch (java.io.IOException)
			{
				this.StopStringLiteralDfaDefault(9, active);
				return 10;
			}
			char c = this.curChar;
			if (c == 'a')
			{
				return this.MoveStringLiteralDfa11Default(active, 4L);
			}
			if (c != 's')
			{
				return this.StartNfaDefault(9, active);
			}
			return this.MoveStringLiteralDfa11Default(active, 8L);
		}

		/// <summary>
		/// COMPOSITES NFA with halves of 15. From state 14 it follows EndComposites to state 0,
		/// whose 's' queues states 1 and 2, and state 2 accepts kind 7, returning the lexer to
		/// DEFAULT. Other character sequences die here and are taken up by the kind-6 fallback in
		/// getNextToken.
		/// </summary>
		private int MoveNfaComposites(int startState, int curPos)
		{
			int startsAt = 0;
			this.StateCount = 15;
			int i = 1;
			this.stateSet[0] = startState;
			int kind = int.MaxValue;
			for (;;)
			{
				if (++this.StateGeneration == int.MaxValue)
				{
					this.ReInitRounds();
				}
				if (this.curChar < 64)
				{
					long l = 1L << this.curChar;
					do
					{
						switch (this.stateSet[--i])
						{
						case 1:
							if ((4294967808L & l) != 0L)
							{
								this.CheckNAddTwoStates(1, 2);
							}
							break;
						case 2:
							if ((9216L & l) != 0L)
							{
								kind = 7;
								this.CheckNAdd(2);
							}
							break;
						}
					}
					while (i != startsAt);
				}
				else if (this.curChar < 128)
				{
					do
					{
						switch (this.stateSet[--i])
						{
						case 0:
							if (this.curChar == 's')
							{
								this.AddStates(3, 4);
							}
							break;
						case 3:
							if (this.curChar == 'e')
							{
								this.stateSet[this.StateCount++] = 0;
							}
							break;
						case 4:
							if (this.curChar == 't')
							{
								this.stateSet[this.StateCount++] = 3;
							}
							break;
						case 5:
							if (this.curChar == 'i')
							{
								this.stateSet[this.StateCount++] = 4;
							}
							break;
						case 6:
							if (this.curChar == 's')
							{
								this.stateSet[this.StateCount++] = 5;
							}
							break;
						case 7:
							if (this.curChar == 'o')
							{
								this.stateSet[this.StateCount++] = 6;
							}
							break;
						case 8:
							if (this.curChar == 'p')
							{
								this.stateSet[this.StateCount++] = 7;
							}
							break;
						case 9:
							if (this.curChar == 'm')
							{
								this.stateSet[this.StateCount++] = 8;
							}
							break;
						case 10:
							if (this.curChar == 'o')
							{
								this.stateSet[this.StateCount++] = 9;
							}
							break;
						case 11:
							if (this.curChar == 'C')
							{
								this.stateSet[this.StateCount++] = 10;
							}
							break;
						case 12:
							if (this.curChar == 'd')
							{
								this.stateSet[this.StateCount++] = 11;
							}
							break;
						case 13:
							if (this.curChar == 'n')
							{
								this.stateSet[this.StateCount++] = 12;
							}
							break;
						case 14:
							if (this.curChar == 'E')
							{
								this.stateSet[this.StateCount++] = 13;
							}
							break;
						}
					}
					while (i != startsAt);
				}
				if (kind != int.MaxValue)
				{
					this.MatchedKind = kind;
					this.MatchedPos = curPos;
					kind = int.MaxValue;
				}
				curPos++;
				if ((i = this.StateCount) == (startsAt = 15 - (this.StateCount = startsAt)))
				{
					return curPos;
				}
				try
				{
					this.curChar = this.input_stream.readChar();
				}
				catch (java.io.IOException)
				{
					return curPos;
				}
			}
		}

		private int MoveStringLiteralDfa11Default(long old, long active)
		{
			if ((active &= old) == 0L)
			{
				return this.StartNfaDefault(9, old);
			}
			try
			{
				this.curChar = this.input_stream.readChar();
			}
			catch (java.io.IOException)
			{
				this.StopStringLiteralDfaDefault(10, active);
				return 11;
			}
			char c = this.curChar;
			if (c == 'i')
			{
				return this.MoveStringLiteralDfa12Default(active, 8L);
			}
			if (c != 't')
			{
				return this.StartNfaDefault(10, active);
			}
			return this.MoveStringLiteralDfa12Default(active, 4L);
		}

		/// <summary>
		/// Builds a Token for MatchedKind from the stream's current token bounds, so it must run
		/// after getNextToken's backup. Kinds with a fixed image take it from jjstrLiteralImages;
		/// the rest copy the matched text.
		/// </summary>
		protected internal virtual Token jjFillToken()
		{
			Token token = Token.newToken(this.MatchedKind);
			token.kind = this.MatchedKind;
			string text = AFMParserTokenManager.jjstrLiteralImages[this.MatchedKind];
			token.image = ((text != null) ? text : this.input_stream.GetImage());
			token.beginLine = this.input_stream.getBeginLine();
			token.beginColumn = this.input_stream.getBeginColumn();
			token.endLine = this.input_stream.getEndLine();
			token.endColumn = this.input_stream.getEndColumn();
			return token;
		}

		/// <summary>
		/// At offset 12, 'a' completes StartKernData as kind 2 and continues through
		/// StartNfaWithStatesDefault, while 't' keeps StartComposites going.
		/// </summary>
		private int MoveStringLiteralDfa12Default(long old, long active)
		{
			if ((active &= old) == 0L)
			{
				return this.StartNfaDefault(10, old);
			}
			try
			{
				this.curChar = this.input_stream.readChar();
			}
			catch (java.io.IOException)
			{
				this.StopStringLiteralDfaDefault(11, active);
				return 12;
			}
			char c = this.curChar;
			if (c == 'a')
			{
				if ((active & 4L) != 0L)
				{
					return this.StartNfaWithStatesDefault(12, 2, 19);
				}
				return this.StartNfaDefault(11, active);
			}
			else
			{
				if (c != 't')
				{
					return this.StartNfaDefault(11, active);
				}
				return this.MoveStringLiteralDfa13Default(active, 8L);
			}
		}

		private int MoveStringLiteralDfa13Default(long old, long active)
		{
			if ((active &= old) == 0L)
			{
				return this.StartNfaDefault(11, old);
			}
			try
			{
				this.curChar = this.input_stream.readChar();
			}
			catch (java.io.IOException)
			{
				this.StopStringLiteralDfaDefault(12, active);
				return 13;
			}
			if (this.curChar == 'e')
			{
				return this.MoveStringLiteralDfa14Default(active, 8L);
			}
			return this.StartNfaDefault(12, active);
		}

		/// <summary>
		/// 's' at offset 14 completes StartComposites as kind 3, which moves the lexer to
		/// COMPOSITES unless the NFA finds a longer kind-4 token.
		/// </summary>
		private int MoveStringLiteralDfa14Default(long old, long active)
		{
			if ((active &= old) == 0L)
			{
				return this.StartNfaDefault(12, old);
			}
			try
			{
				this.curChar = this.input_stream.readChar();
			}
			catch (java.io.IOException)
			{
				this.StopStringLiteralDfaDefault(13, active);
				return 14;
			}
			if (this.curChar == 's')
			{
				if ((active & 8L) != 0L)
				{
					return this.StartNfaWithStatesDefault(14, 3, 19);
				}
				return this.StartNfaDefault(13, active);
			}
			else
			{
				return this.StartNfaDefault(13, active);
			}
		}

		private int MoveStringLiteralDfa2Value(long old, long active)
		{
			if ((active &= old) == 0L)
			{
				return this.StartNfaValue(0, old);
			}
			try
			{
				this.curChar = this.input_stream.readChar();
			}
			catch (java.io.IOException)
			{
				this.StopStringLiteralDfaValue(1, active);
				return 2;
			}
			if (this.curChar == 'l')
			{
				return this.MoveStringLiteralDfa3Value(active, 1073741824L);
			}
			return this.StartNfaValue(1, active);
		}

		/// <summary>
		/// The final 'l' completes null as kind 30 at offset 3. The NFA from state 10 can still
		/// turn a longer word such as nullX into kind 36.
		/// </summary>
		private int MoveStringLiteralDfa3Value(long old, long active)
		{
			if ((active &= old) == 0L)
			{
				return this.StartNfaValue(1, old);
			}
			try
			{
				this.curChar = this.input_stream.readChar();
			}
			catch (java.io.IOException)
			{
				this.StopStringLiteralDfaValue(2, active);
				return 3;
			}
			if (this.curChar == 'l')
			{
				if ((active & 1073741824L) != 0L)
				{
					return this.StartNfaWithStatesValue(3, 30, 10);
				}
				return this.StartNfaValue(2, active);
			}
			else
			{
				return this.StartNfaValue(2, active);
			}
		}

		/// <summary>
		/// Third character after W0 or W1. 'X' gives kind 10 or 11 and 'Y' gives kind 13 or 14,
		/// chosen by which bit survived. Otherwise the W0 or W1 kind recorded at offset 1 stands:
		/// the NFA returns 3 and getNextToken backs up 3 - 1 - 1 = 1 character.
		/// </summary>
		private int MoveStringLiteralDfa2CharMetrics(long old, long active)
		{
			if ((active &= old) == 0L)
			{
				return this.StartNfaCharMetrics(0, old);
			}
			try
			{
				this.curChar = this.input_stream.readChar();
			}
			catch (java.io.IOException)
			{
				this.StopStringLiteralDfaCharMetrics(1, active);
				return 2;
			}
			char c = this.curChar;
			if (c == 'X')
			{
				if ((active & 1024L) != 0L)
				{
					return this.StopAtPos(2, 10);
				}
				if ((active & 2048L) != 0L)
				{
					return this.StopAtPos(2, 11);
				}
			}
			else if (c == 'Y')
			{
				if ((active & 8192L) != 0L)
				{
					return this.StopAtPos(2, 13);
				}
				if ((active & 16384L) != 0L)
				{
					return this.StopAtPos(2, 14);
				}
			}
			return this.StartNfaCharMetrics(1, active);
		}

		/// <summary>
		/// Starts in lexical state i; an out-of-range i throws from SwitchTo after the fields are
		/// set up.
		/// </summary>
		public AFMParserTokenManager(SimpleCharStream scs, int i) : this(scs)
		{
			this.SwitchTo(i);
		}

		/// <summary>
		/// ReInit first restores DefaultLexState, so the state i given here overrides it.
		/// </summary>
		public virtual void ReInit(SimpleCharStream scs, int i)
		{
			this.ReInit(scs);
			this.SwitchTo(i);
		}
		
		public virtual void setDebugStream(java.io.PrintStream ps)
		{
			this.debugStream = ps;
		}
	}
}
