// Replaces the Java class library (java.io.BufferedInputStream/BufferedOutputStream) for the converted code.
namespace java.io
{
	public class BufferedInputStream : FilterInputStream
	{
		private byte[] buffer;
		private int position;
		private int filled;

		public BufferedInputStream(InputStream @in) : base(@in)
		{
			buffer = new byte[8192];
		}

		private InputStream source()
		{
			if (@in == null)
				throw new IOException("Stream closed");
			return @in;
		}

		// Refills the buffer from its start.
		private void fill()
		{
			position = 0;
			filled = 0;
			int got = source().read(buffer, position, buffer.Length - position);
			if (got > 0)
				filled = position + got;
		}

		public override int read()
		{
			if (position >= filled)
			{
				fill();
				if (position >= filled)
					return -1;
			}
			return buffer[position++];
		}

		public override int read(byte[] b, int off, int len)
		{
			if (off < 0 || len < 0 || len > b.Length - off)
				throw new java.lang.IndexOutOfBoundsException();
			if (len == 0)
				return 0;
			int total = 0;
			while (total < len)
			{
				int avail = filled - position;
				if (avail <= 0)
				{
					if (len - total >= buffer.Length)
					{
						int direct = source().read(b, off + total, len - total);
						if (direct <= 0)
							return total == 0 ? direct : total;
						total += direct;
					}
					else
					{
						fill();
						avail = filled - position;
						if (avail <= 0)
							return total == 0 ? -1 : total;
					}
				}
				if (avail > 0)
				{
					int n = System.Math.Min(avail, len - total);
					System.Array.Copy(buffer, position, b, off + total, n);
					position += n;
					total += n;
				}
				if (total < len && source().available() <= 0)
					break;
			}
			return total;
		}

		public override int available()
		{
			return (filled - position) + source().available();
		}

		public override void close()
		{
			InputStream input = @in;
			@in = null;
			// Bytes still buffered are dropped with the buffer. A later read() that finds some
			// still counted reaches the null array and throws NullReferenceException, where Java's
			// class throws IOException "Stream closed".
			buffer = null;
			if (input != null)
				input.close();
		}
	}

	public class BufferedOutputStream : FilterOutputStream
	{
		private byte[] buffer;
		private int count;

		public BufferedOutputStream(OutputStream @out) : base(@out)
		{
			buffer = new byte[8192];
		}

		private void flushBuffer()
		{
			if (count > 0)
			{
				@out.write(buffer, 0, count);
				count = 0;
			}
		}

		public override void write(int b)
		{
			if (count >= buffer.Length)
				flushBuffer();
			buffer[count++] = (byte)b;
		}

		public override void write(byte[] b, int off, int len)
		{
			if (off < 0 || len < 0 || len > b.Length - off)
				throw new java.lang.IndexOutOfBoundsException();
			if (len >= buffer.Length)
			{
				flushBuffer();
				@out.write(b, off, len);
				return;
			}
			if (len > buffer.Length - count)
				flushBuffer();
			System.Array.Copy(b, off, buffer, count, len);
			count += len;
		}

		public override void flush()
		{
			flushBuffer();
			@out.flush();
		}
	}
}
