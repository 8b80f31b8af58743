namespace com.fenbebex.pdf.afm
{
	/// <summary>
	/// Character source for the AFM lexer. It keeps the characters of the current token so the
	/// lexer can back up over characters it read ahead, and it records the line and column of
	/// every character. readChar and BeginToken throw java.io.IOException at end of input, which
	/// the lexer takes as EOF.
	/// </summary>
	public class SimpleCharStream : java.lang.Object
	{
		private java.io.Reader input;

		private char[] buffer;

		private int[] bufLine;

		private int[] bufColumn;

		/// <summary>
		/// Index of the character returned last; -1 before the first one.
		/// </summary>
		private int bufpos;

		/// <summary>
		/// Index of the first character of the current token, or -1 while a new token is being
		/// started.
		/// </summary>
		private int tokenBegin;

		/// <summary>
		/// Number of characters held in the buffer.
		/// </summary>
		private int filled;

		/// <summary>
		/// Characters given back by backup that readChar hands out again before reading more.
		/// </summary>
		private int backedUp;

		private int line;

		private int column;

		private bool afterCR;

		private bool afterLF;

		public SimpleCharStream(java.io.Reader r, int startLine, int startColumn)
		{
			this.ReInit(r, startLine, startColumn);
		}

		public SimpleCharStream(java.io.InputStream @is, int startLine, int startColumn) : this(new java.io.InputStreamReader(@is), startLine, startColumn)
		{
		}

		public virtual void ReInit(java.io.Reader r, int startLine, int startColumn)
		{
			this.input = r;
			this.buffer = new char[4096];
			this.bufLine = new int[4096];
			this.bufColumn = new int[4096];
			this.bufpos = -1;
			this.tokenBegin = 0;
			this.filled = 0;
			this.backedUp = 0;
			this.line = startLine;
			// The column is advanced before each character is recorded.
			this.column = startColumn - 1;
			this.afterCR = false;
			this.afterLF = false;
		}

		public virtual void ReInit(java.io.InputStream @is, int startLine, int startColumn)
		{
			this.ReInit(new java.io.InputStreamReader(@is), startLine, startColumn);
		}

		public virtual char BeginToken()
		{
			this.tokenBegin = -1;
			char c = this.readChar();
			this.tokenBegin = this.bufpos;
			return c;
		}

		public virtual char readChar()
		{
			if (this.backedUp > 0)
			{
				this.backedUp--;
				return this.buffer[++this.bufpos];
			}
			if (this.bufpos + 1 >= this.filled)
			{
				this.Fill();
			}
			this.bufpos++;
			char c = this.buffer[this.bufpos];
			this.Track(c);
			return c;
		}

		/// <summary>
		/// Reads more characters after the last one held. Characters before the current token are
		/// dropped to make room, and the buffer grows when the token itself fills it.
		/// </summary>
		private void Fill()
		{
			if (this.filled == this.buffer.Length)
			{
				int keepFrom = this.tokenBegin >= 0 ? this.tokenBegin : this.bufpos + 1;
				if (keepFrom > 0)
				{
					int count = this.filled - keepFrom;
					System.Array.Copy(this.buffer, keepFrom, this.buffer, 0, count);
					System.Array.Copy(this.bufLine, keepFrom, this.bufLine, 0, count);
					System.Array.Copy(this.bufColumn, keepFrom, this.bufColumn, 0, count);
					this.filled = count;
					this.bufpos -= keepFrom;
					if (this.tokenBegin >= 0)
					{
						this.tokenBegin -= keepFrom;
					}
				}
				else
				{
					System.Array.Resize(ref this.buffer, this.buffer.Length * 2);
					System.Array.Resize(ref this.bufLine, this.buffer.Length);
					System.Array.Resize(ref this.bufColumn, this.buffer.Length);
				}
			}
			int read = this.input.read(this.buffer, this.filled, this.buffer.Length - this.filled);
			if (read <= 0)
			{
				// A token begun at end of input starts on the last character read.
				if (this.tokenBegin == -1)
				{
					this.tokenBegin = this.bufpos;
				}
				throw new java.io.IOException("End of input");
			}
			this.filled += read;
		}

		/// <summary>
		/// A line feed, a carriage return, or the pair CR LF ends a line; the next character is
		/// then in column 1 of the next line.
		/// </summary>
		private void Track(char c)
		{
			if (this.afterLF || (this.afterCR && c != '\n'))
			{
				this.line++;
				this.column = 0;
			}
			this.afterCR = c == '\r';
			this.afterLF = c == '\n';
			this.column++;
			this.bufLine[this.bufpos] = this.line;
			this.bufColumn[this.bufpos] = this.column;
		}

		public virtual void backup(int amount)
		{
			this.backedUp += amount;
			this.bufpos -= amount;
		}

		public virtual string GetImage()
		{
			if (this.tokenBegin < 0)
			{
				return "";
			}
			return new string(this.buffer, this.tokenBegin, this.bufpos - this.tokenBegin + 1);
		}

		public virtual int getBeginLine()
		{
			return this.LineAt(this.tokenBegin);
		}

		public virtual int getBeginColumn()
		{
			return this.ColumnAt(this.tokenBegin);
		}

		public virtual int getEndLine()
		{
			return this.LineAt(this.bufpos);
		}

		public virtual int getEndColumn()
		{
			return this.ColumnAt(this.bufpos);
		}

		/// <summary>
		/// Before any character has been read, the position is the start position.
		/// </summary>
		private int LineAt(int i)
		{
			return i >= 0 ? this.bufLine[i] : this.line;
		}

		private int ColumnAt(int i)
		{
			return i >= 0 ? this.bufColumn[i] : this.column;
		}
	}
}
