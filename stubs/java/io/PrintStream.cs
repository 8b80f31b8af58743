// Replaces the Java class library (java.io.PrintStream) for the converted code.
namespace java.io
{
	// Writes text as UTF-8. As in Java, I/O failures are not thrown.
	public class PrintStream : FilterOutputStream
	{
		private readonly bool autoFlush;
		private readonly System.Text.Encoding encoding = java.lang.Charsets.Get("UTF-8");

		public PrintStream(OutputStream @out, bool autoFlush) : base(@out)
		{
			if (@out == null)
				throw new java.lang.NullPointerException("Null output stream");
			this.autoFlush = autoFlush;
		}

		public override void write(int b)
		{
			// An IOException is dropped with no record of it, so nothing here plays the part of
			// Java's checkError flag.
			try
			{
				@out.write(b);
				if (b == '\n' && autoFlush)
					@out.flush();
			}
			catch (IOException)
			{
			}
		}

		public override void write(byte[] b, int off, int len)
		{
			try
			{
				@out.write(b, off, len);
				if (autoFlush)
					@out.flush();
			}
			catch (IOException)
			{
			}
		}

		public override void flush()
		{
			try
			{
				@out.flush();
			}
			catch (IOException)
			{
			}
		}

		public override void close()
		{
			try
			{
				@out.close();
			}
			catch (IOException)
			{
			}
		}

		public virtual void println(string s)
		{
			byte[] data = encoding.GetBytes((s ?? "null") + java.lang.System.getProperty("line.separator"));
			try
			{
				@out.write(data, 0, data.Length);
				if (autoFlush)
					@out.flush();
			}
			catch (IOException)
			{
			}
		}
	}
}
