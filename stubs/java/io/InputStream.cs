// Replaces the Java class library (java.io.InputStream) for the converted code.
namespace java.io
{
	public abstract class InputStream : java.lang.Object, Closeable
	{
		public abstract int read();

		public virtual int read(byte[] b)
		{
			return read(b, 0, b.Length);
		}

		// Reads byte by byte through read(); stops early at end of input, returning -1 only when
		// nothing was read.
		public virtual int read(byte[] b, int off, int len)
		{
			if (b == null)
				throw new java.lang.NullPointerException();
			if (off < 0 || len < 0 || len > b.Length - off)
				throw new java.lang.IndexOutOfBoundsException();
			if (len == 0)
				return 0;
			int c = read();
			if (c == -1)
				return -1;
			b[off] = (byte)c;
			int i = 1;
			try
			{
				for (; i < len; i++)
				{
					c = read();
					if (c == -1)
						break;
					b[off + i] = (byte)c;
				}
			}
			catch (IOException)
			{
			}
			return i;
		}

		public virtual int available()
		{
			return 0;
		}

		public virtual void close()
		{
		}
	}
}
