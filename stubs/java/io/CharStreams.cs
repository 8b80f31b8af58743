// Replaces the Java class library (java.io.InputStreamReader/OutputStreamWriter/BufferedReader/BufferedWriter/StringWriter) for the converted code.
namespace java.io
{
	public class InputStreamReader : Reader
	{
		private InputStream input;
		private readonly System.Text.Decoder decoder;
		private readonly byte[] bytes = new byte[8192];
		private char[] chars = new char[0];
		private int charPos;
		private int charCount;
		private bool eof;

		/// <summary>
		/// Decodes as UTF-8, where Java's one-argument constructor uses the platform default
		/// charset.
		/// </summary>
		public InputStreamReader(InputStream @in) : this(@in, "UTF-8")
		{
		}

		public InputStreamReader(InputStream @in, string charsetName)
		{
			if (@in == null)
				throw new java.lang.NullPointerException();
			input = @in;
			decoder = java.lang.Charsets.Get(charsetName).GetDecoder();
		}

		private InputStream open()
		{
			if (input == null)
				throw new IOException("Stream closed");
			return input;
		}

		// Decodes the next block of bytes; false at end of input with nothing left.
		private bool fill()
		{
			while (charPos >= charCount)
			{
				if (eof)
					return false;
				int n = open().read(bytes, 0, bytes.Length);
				bool flush = n < 0;
				if (flush)
				{
					eof = true;
					n = 0;
				}
				int need = decoder.GetCharCount(bytes, 0, n, flush);
				if (chars.Length < need)
					chars = new char[need];
				charPos = 0;
				charCount = decoder.GetChars(bytes, 0, n, chars, 0, flush);
			}
			return true;
		}

		public override int read(char[] cbuf, int off, int len)
		{
			open();
			if (off < 0 || len < 0 || len > cbuf.Length - off)
				throw new java.lang.IndexOutOfBoundsException();
			if (len == 0)
				return 0;
			if (!fill())
				return -1;
			int n = System.Math.Min(len, charCount - charPos);
			System.Array.Copy(chars, charPos, cbuf, off, n);
			charPos += n;
			return n;
		}

		public override void close()
		{
			if (input == null)
				return;
			InputStream closing = input;
			input = null;
			closing.close();
		}
	}

	public class OutputStreamWriter : Writer
	{
		private OutputStream output;
		private readonly System.Text.Encoding encoding;
		private readonly System.Text.Encoder encoder;
		private byte[] buffer = new byte[8192];
		private int count;

		/// <summary>
		/// Encodes as UTF-8, where Java's one-argument constructor uses the platform default
		/// charset.
		/// </summary>
		public OutputStreamWriter(OutputStream @out) : this(@out, java.lang.Charsets.Get("UTF-8"))
		{
		}

		public OutputStreamWriter(OutputStream @out, string charsetName) : this(@out, java.lang.Charsets.Get(charsetName))
		{
		}

		private OutputStreamWriter(OutputStream @out, System.Text.Encoding encoding)
		{
			if (@out == null)
				throw new java.lang.NullPointerException();
			output = @out;
			this.encoding = encoding;
			encoder = encoding.GetEncoder();
		}

		public virtual string getEncoding()
		{
			// Gives the .NET web name, such as utf-8, where Java gives the historical name, such
			// as UTF8; as in Java, it is null once the writer is closed.
			return output == null ? null : encoding.WebName;
		}

		private OutputStream open()
		{
			if (output == null)
				throw new IOException("Stream closed");
			return output;
		}

		private void flushBuffer()
		{
			if (count > 0)
			{
				open().write(buffer, 0, count);
				count = 0;
			}
		}

		// Encoded bytes are held until 8192 are pending, or flush or close.
		public override void write(char[] cbuf, int off, int len)
		{
			open();
			if (off < 0 || len < 0 || len > cbuf.Length - off)
				throw new java.lang.IndexOutOfBoundsException();
			int need = encoder.GetByteCount(cbuf, off, len, false);
			if (count + need > buffer.Length)
			{
				flushBuffer();
				if (need > buffer.Length)
					buffer = new byte[need];
			}
			count += encoder.GetBytes(cbuf, off, len, buffer, count, false);
			if (count >= 8192)
				flushBuffer();
		}

		public override void flush()
		{
			flushBuffer();
			open().flush();
		}

		public override void close()
		{
			if (output == null)
				return;
			char[] none = new char[0];
			int need = encoder.GetByteCount(none, 0, 0, true);
			if (count + need > buffer.Length)
				flushBuffer();
			count += encoder.GetBytes(none, 0, 0, buffer, count, true);
			try
			{
				flush();
			}
			finally
			{
				OutputStream closing = output;
				output = null;
				closing.close();
			}
		}
	}

	public class BufferedReader : Reader
	{
		private Reader input;
		private char[] buffer;
		private int position;
		private int filled;
		private bool skipLF;

		public BufferedReader(Reader @in)
		{
			// Unlike Java, which throws NullPointerException at construction, a null reader is
			// accepted here and shows up only as IOException "Stream closed" on first use.
			input = @in;
			buffer = new char[8192];
		}

		private Reader open()
		{
			if (input == null)
				throw new IOException("Stream closed");
			return input;
		}

		private bool fill()
		{
			int n;
			do
			{
				n = open().read(buffer, 0, buffer.Length);
			}
			while (n == 0);
			if (n < 0)
				return false;
			position = 0;
			filled = n;
			return true;
		}

		public override int read()
		{
			open();
			for (;;)
			{
				if (position >= filled && !fill())
					return -1;
				char c = buffer[position++];
				if (skipLF)
				{
					skipLF = false;
					if (c == '\n')
						continue;
				}
				return c;
			}
		}

		public override int read(char[] cbuf, int off, int len)
		{
			open();
			if (off < 0 || len < 0 || len > cbuf.Length - off)
				throw new java.lang.IndexOutOfBoundsException();
			if (len == 0)
				return 0;
			if (position >= filled && !fill())
				return -1;
			if (skipLF)
			{
				skipLF = false;
				if (buffer[position] == '\n')
				{
					position++;
					if (position >= filled && !fill())
						return -1;
				}
			}
			// Returns at most what one fill left buffered, where Java's read keeps reading while
			// the underlying reader is ready, so callers must loop until they have all they need.
			int n = System.Math.Min(len, filled - position);
			System.Array.Copy(buffer, position, cbuf, off, n);
			position += n;
			return n;
		}

		// A line ends at "\n", "\r" or "\r\n"; the terminator is not returned. Null at end of input.
		public virtual string readLine()
		{
			open();
			System.Text.StringBuilder line = null;
			for (;;)
			{
				if (position >= filled && !fill())
					return line == null ? null : line.ToString();
				if (skipLF)
				{
					skipLF = false;
					if (buffer[position] == '\n')
					{
						position++;
						continue;
					}
				}
				int start = position;
				while (position < filled && buffer[position] != '\n' && buffer[position] != '\r')
					position++;
				if (line == null)
					line = new System.Text.StringBuilder();
				line.Append(buffer, start, position - start);
				if (position < filled)
				{
					if (buffer[position] == '\r')
						skipLF = true;
					position++;
					return line.ToString();
				}
			}
		}

		public override void close()
		{
			if (input == null)
				return;
			Reader closing = input;
			input = null;
			buffer = null;
			closing.close();
		}
	}

	public class BufferedWriter : Writer
	{
		private Writer output;
		private readonly char[] buffer;
		private int count;

		public BufferedWriter(Writer @out)
		{
			// Unlike Java, a null writer is accepted here and fails only on first use, with
			// IOException "Stream closed".
			output = @out;
			buffer = new char[8192];
		}

		private Writer open()
		{
			if (output == null)
				throw new IOException("Stream closed");
			return output;
		}

		private void flushBuffer()
		{
			if (count > 0)
			{
				open().write(buffer, 0, count);
				count = 0;
			}
		}

		public override void write(int c)
		{
			open();
			if (count >= buffer.Length)
				flushBuffer();
			buffer[count++] = (char)c;
		}

		public override void write(char[] cbuf, int off, int len)
		{
			open();
			if (off < 0 || len < 0 || len > cbuf.Length - off)
				throw new java.lang.IndexOutOfBoundsException();
			if (len >= buffer.Length)
			{
				flushBuffer();
				output.write(cbuf, off, len);
				return;
			}
			if (len > buffer.Length - count)
				flushBuffer();
			System.Array.Copy(cbuf, off, buffer, count, len);
			count += len;
		}

		public override void write(string s, int off, int len)
		{
			open();
			while (len > 0)
			{
				if (count >= buffer.Length)
					flushBuffer();
				int n = System.Math.Min(buffer.Length - count, len);
				s.CopyTo(off, buffer, count, n);
				count += n;
				off += n;
				len -= n;
			}
		}

		public override void flush()
		{
			flushBuffer();
			open().flush();
		}

		public override void close()
		{
			if (output == null)
				return;
			try
			{
				flushBuffer();
			}
			finally
			{
				Writer closing = output;
				output = null;
				closing.close();
			}
		}
	}

	public class StringWriter : Writer
	{
		private readonly System.Text.StringBuilder text = new System.Text.StringBuilder();

		public StringWriter()
		{
		}

		public override void write(int c)
		{
			text.Append((char)c);
		}

		public override void write(char[] cbuf, int off, int len)
		{
			if (off < 0 || len < 0 || len > cbuf.Length - off)
				throw new java.lang.IndexOutOfBoundsException();
			text.Append(cbuf, off, len);
		}

		public override void write(string str)
		{
			text.Append(str);
		}

		public override void write(string str, int off, int len)
		{
			text.Append(str, off, len);
		}

		public override void flush()
		{
		}

		public override void close()
		{
		}

		public override string toString()
		{
			return text.ToString();
		}
	}
}
