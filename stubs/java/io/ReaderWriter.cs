// Replaces the Java class library (java.io.Reader/Writer) for the converted code.
namespace java.io
{
	public abstract class Reader : java.lang.Object, Closeable
	{
		public virtual int read()
		{
			char[] one = new char[1];
			return read(one, 0, 1) == -1 ? -1 : one[0];
		}

		public virtual int read(char[] cbuf)
		{
			return read(cbuf, 0, cbuf.Length);
		}

		public abstract int read(char[] cbuf, int off, int len);

		public abstract void close();
	}

	public abstract class Writer : java.lang.Object, java.lang.Appendable, Closeable
	{
		public virtual void write(int c)
		{
			write(new char[] { (char)c }, 0, 1);
		}

		public abstract void write(char[] cbuf, int off, int len);

		public virtual void write(string str)
		{
			write(str, 0, str.Length);
		}

		public virtual void write(string str, int off, int len)
		{
			char[] chars = new char[len];
			str.CopyTo(off, chars, 0, len);
			write(chars, 0, len);
		}

		// A null sequence is written as "null", as Java does.
		public virtual Writer append(java.lang.CharSequence csq)
		{
			write(csq.ToObject() == null ? "null" : csq.toString());
			return this;
		}

		public virtual Writer append(char c)
		{
			write(c);
			return this;
		}

		java.lang.Appendable java.lang.Appendable.append(char c)
		{
			return append(c);
		}

		java.lang.Appendable java.lang.Appendable.append(java.lang.CharSequence csq)
		{
			return append(csq);
		}

		public abstract void flush();

		public abstract void close();
	}
}
