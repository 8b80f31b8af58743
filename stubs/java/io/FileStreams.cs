// Replaces the Java class library (java.io.FileInputStream/FileOutputStream) for the converted code, over System.IO.FileStream.
namespace java.io
{
	internal static class FileOpener
	{
		// Opens a file as Java does, turning .NET's failures into FileNotFoundException.
		internal static System.IO.FileStream open(string path, System.IO.FileMode mode, System.IO.FileAccess access)
		{
			try
			{
				// With a 4096-byte FileStream buffer, written bytes can stay inside .NET until
				// flush or close, whereas Java's FileOutputStream hands each write straight to the
				// system.
				return new System.IO.FileStream(path, mode, access, System.IO.FileShare.ReadWrite | System.IO.FileShare.Delete, 4096, false);
			}
			catch (System.Exception ex) when (ex is System.IO.IOException || ex is System.UnauthorizedAccessException || ex is System.ArgumentException || ex is System.NotSupportedException)
			{
				string reason = ex is System.IO.FileNotFoundException || ex is System.IO.DirectoryNotFoundException ? "No such file or directory" : ex.Message;
				throw new FileNotFoundException(path + " (" + reason + ")");
			}
		}

		internal static IOException wrap(System.IO.IOException ex)
		{
			return new IOException(ex.Message, ex);
		}
	}

	public class FileInputStream : InputStream
	{
		private readonly System.IO.Stream stream;
		private java.nio.channels.FileChannel channel;
		private bool closed;

		public FileInputStream(File file) : this(file.getPath())
		{
		}

		public FileInputStream(string name)
		{
			if (System.IO.Directory.Exists(name))
				throw new FileNotFoundException(name + " (Is a directory)");
			stream = FileOpener.open(name, System.IO.FileMode.Open, System.IO.FileAccess.Read);
		}

		private System.IO.Stream open()
		{
			if (closed)
				throw new IOException("Stream Closed");
			return stream;
		}

		public override int read()
		{
			try
			{
				return open().ReadByte();
			}
			catch (System.IO.IOException ex)
			{
				throw FileOpener.wrap(ex);
			}
		}

		public override int read(byte[] b, int off, int len)
		{
			// A null array gives .NET's NullReferenceException from b.Length here, where Java
			// throws NullPointerException.
			if (off < 0 || len < 0 || len > b.Length - off)
				throw new java.lang.IndexOutOfBoundsException();
			if (len == 0)
				return 0;
			try
			{
				int got = open().Read(b, off, len);
				return got == 0 ? -1 : got;
			}
			catch (System.IO.IOException ex)
			{
				throw FileOpener.wrap(ex);
			}
		}

		public override int available()
		{
			System.IO.Stream s = open();
			if (!s.CanSeek)
				return 0;
			return (int)System.Math.Min(int.MaxValue, System.Math.Max(0, s.Length - s.Position));
		}

		public virtual java.nio.channels.FileChannel getChannel()
		{
			if (channel == null)
				channel = new java.nio.channels.FileChannel(stream, this);
			return channel;
		}

		public override void close()
		{
			if (closed)
				return;
			closed = true;
			if (channel != null)
				channel.close();
			stream.Dispose();
		}
	}

	public class FileOutputStream : OutputStream
	{
		private readonly System.IO.Stream stream;
		private bool closed;

		// Creates the file, or empties an existing one.
		public FileOutputStream(File file)
		{
			string name = file.getPath();
			if (System.IO.Directory.Exists(name))
				throw new FileNotFoundException(name + " (Is a directory)");
			stream = FileOpener.open(name, System.IO.FileMode.Create, System.IO.FileAccess.Write);
		}

		private System.IO.Stream open()
		{
			if (closed)
				throw new IOException("Stream Closed");
			return stream;
		}

		public override void write(int b)
		{
			try
			{
				open().WriteByte((byte)b);
			}
			catch (System.IO.IOException ex)
			{
				throw FileOpener.wrap(ex);
			}
		}

		public override void write(byte[] b, int off, int len)
		{
			if (off < 0 || len < 0 || len > b.Length - off)
				throw new java.lang.IndexOutOfBoundsException();
			try
			{
				open().Write(b, off, len);
			}
			catch (System.IO.IOException ex)
			{
				throw FileOpener.wrap(ex);
			}
		}

		// Java's FileOutputStream has no flush of its own: flushing a closed one does nothing.
		public override void flush()
		{
			if (closed)
				return;
			try
			{
				open().Flush();
			}
			catch (System.IO.IOException ex)
			{
				throw FileOpener.wrap(ex);
			}
		}

		public override void close()
		{
			if (closed)
				return;
			closed = true;
			stream.Dispose();
		}
	}
}
