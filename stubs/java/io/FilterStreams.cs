// Replaces the Java class library (java.io.FilterInputStream/FilterOutputStream) for the converted code.
namespace java.io
{
	public class FilterInputStream : InputStream
	{
		protected volatile InputStream @in;

		protected FilterInputStream(InputStream @in)
		{
			this.@in = @in;
		}

		public override int read()
		{
			return @in.read();
		}

		public override int read(byte[] b)
		{
			return read(b, 0, b.Length);
		}

		public override int read(byte[] b, int off, int len)
		{
			return @in.read(b, off, len);
		}

		public override int available()
		{
			return @in.available();
		}

		public override void close()
		{
			@in.close();
		}
	}

	public class FilterOutputStream : OutputStream
	{
		protected OutputStream @out;

		public FilterOutputStream(OutputStream @out)
		{
			this.@out = @out;
		}

		public override void write(int b)
		{
			@out.write(b);
		}

		public override void write(byte[] b)
		{
			write(b, 0, b.Length);
		}

		// Goes through write(int) so that subclasses overriding only that still see every byte.
		public override void write(byte[] b, int off, int len)
		{
			// A null array gives .NET's NullReferenceException here, where Java throws
			// NullPointerException.
			if (off < 0 || len < 0 || len > b.Length - off)
				throw new java.lang.IndexOutOfBoundsException();
			for (int i = 0; i < len; i++)
				write(b[off + i]);
		}

		public override void flush()
		{
			@out.flush();
		}

		public override void close()
		{
			try
			{
				flush();
			}
			finally
			{
				@out.close();
			}
		}
	}
}
