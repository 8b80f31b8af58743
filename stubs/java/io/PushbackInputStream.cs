// Replaces the Java class library (java.io.PushbackInputStream) for the converted code.
namespace java.io
{
	public class PushbackInputStream : FilterInputStream
	{
		// Public rather than protected: ExposedPushbackInputStream reads them through a cast to
		// this type. Pushed-back bytes occupy buf[pos..buf.Length).
		public byte[] buf;
		public int pos;

		public PushbackInputStream(InputStream @in, int size) : base(@in)
		{
			if (size <= 0)
				throw new java.lang.IllegalArgumentException("size <= 0");
			buf = new byte[size];
			pos = size;
		}

		private void ensureOpen()
		{
			if (@in == null)
				throw new IOException("Stream closed");
		}

		public override int read()
		{
			ensureOpen();
			if (pos < buf.Length)
				return buf[pos++];
			return @in.read();
		}

		public override int read(byte[] b, int off, int len)
		{
			ensureOpen();
			if (b == null)
				throw new java.lang.NullPointerException();
			if (off < 0 || len < 0 || len > b.Length - off)
				throw new java.lang.IndexOutOfBoundsException();
			if (len == 0)
				return 0;
			int fromBuffer = System.Math.Min(buf.Length - pos, len);
			if (fromBuffer > 0)
			{
				System.Array.Copy(buf, pos, b, off, fromBuffer);
				pos += fromBuffer;
				off += fromBuffer;
				len -= fromBuffer;
			}
			if (len > 0)
			{
				int got = @in.read(b, off, len);
				if (got == -1)
					return fromBuffer == 0 ? -1 : fromBuffer;
				return fromBuffer + got;
			}
			return fromBuffer;
		}

		public virtual void unread(int b)
		{
			ensureOpen();
			if (pos == 0)
				throw new IOException("Push back buffer is full");
			buf[--pos] = (byte)b;
		}

		public virtual void unread(byte[] b, int off, int len)
		{
			ensureOpen();
			if (len > pos)
				throw new IOException("Push back buffer is full");
			pos -= len;
			System.Array.Copy(b, off, buf, pos, len);
		}

		public virtual void unread(byte[] b)
		{
			unread(b, 0, b.Length);
		}

		public override int available()
		{
			ensureOpen();
			// Java caps this sum at Integer.MAX_VALUE; here the two counts are simply added.
			return (buf.Length - pos) + @in.available();
		}

		// Closing a stream built over null (or closed before) does nothing.
		public override void close()
		{
			if (@in == null)
				return;
			@in.close();
			@in = null;
			buf = null;
		}
	}
}
