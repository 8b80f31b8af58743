// Replaces the Java class library (java.io.ByteArrayInputStream/ByteArrayOutputStream) for the converted code.
namespace java.io
{
	public class ByteArrayInputStream : InputStream
	{
		// Public rather than protected: the converted subclasses reach them through a cast to
		// this type, which C# allows only for accessible members.
		public byte[] buf;
		public int pos;
		public int count;

		public ByteArrayInputStream(byte[] buf)
		{
			this.buf = buf;
			this.pos = 0;
			this.count = buf.Length;
		}

		public ByteArrayInputStream(byte[] buf, int offset, int length)
		{
			this.buf = buf;
			this.pos = offset;
			this.count = System.Math.Min(offset + length, buf.Length);
		}

		public override int read()
		{
			return pos < count ? buf[pos++] : -1;
		}

		public override int read(byte[] b, int off, int len)
		{
			if (b == null)
				throw new java.lang.NullPointerException();
			if (off < 0 || len < 0 || len > b.Length - off)
				throw new java.lang.IndexOutOfBoundsException();
			if (pos >= count)
				return -1;
			int n = System.Math.Min(len, count - pos);
			if (n <= 0)
				return 0;
			System.Array.Copy(buf, pos, b, off, n);
			pos += n;
			return n;
		}

		public override int available()
		{
			return count - pos;
		}

		public override void close()
		{
		}
	}

	public class ByteArrayOutputStream : OutputStream
	{
		// Public rather than protected, for the same reason as ByteArrayInputStream's fields.
		public byte[] buf;
		public int count;

		public ByteArrayOutputStream() : this(32)
		{
		}

		public ByteArrayOutputStream(int size)
		{
			if (size < 0)
				throw new java.lang.IllegalArgumentException("Negative initial size: " + size);
			buf = new byte[size];
		}

		private void ensureCapacity(int needed)
		{
			if (needed > buf.Length)
			{
				int grown = System.Math.Max(needed, buf.Length * 2);
				byte[] bigger = new byte[grown];
				System.Array.Copy(buf, bigger, count);
				buf = bigger;
			}
		}

		public override void write(int b)
		{
			ensureCapacity(count + 1);
			buf[count++] = (byte)b;
		}

		public override void write(byte[] b, int off, int len)
		{
			if (off < 0 || len < 0 || len > b.Length - off)
				throw new java.lang.IndexOutOfBoundsException();
			ensureCapacity(count + len);
			System.Array.Copy(b, off, buf, count, len);
			count += len;
		}

		public virtual void reset()
		{
			count = 0;
		}

		public virtual byte[] toByteArray()
		{
			byte[] copy = new byte[count];
			System.Array.Copy(buf, copy, count);
			return copy;
		}

		public virtual int size()
		{
			return count;
		}

		public override string toString()
		{
			// Always decodes as UTF-8, where Java's toString() uses the platform default charset.
			return java.lang.Charsets.Get("UTF-8").GetString(buf, 0, count);
		}

		public override void close()
		{
		}
	}
}
