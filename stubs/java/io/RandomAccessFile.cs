// Replaces the Java class library (java.io.RandomAccessFile) for the converted code, over System.IO.FileStream.
namespace java.io
{
	public class RandomAccessFile : java.lang.Object, Closeable
	{
		private readonly System.IO.FileStream stream;
		private java.nio.channels.FileChannel channel;
		private bool closed;

		// Modes "r" (read only) and "rw", "rws", "rwd" (read and write, creating the file).
		public RandomAccessFile(File file, string mode)
		{
			if (file == null || mode == null)
				throw new java.lang.NullPointerException();
			string name = file.getPath();
			bool write;
			if (mode == "r")
				write = false;
			else if (mode == "rw" || mode == "rws" || mode == "rwd")
				write = true;
			else
				throw new java.lang.IllegalArgumentException("Illegal mode \"" + mode + "\" must be one of \"r\", \"rw\", \"rws\", or \"rwd\"");
			if (System.IO.Directory.Exists(name))
				throw new FileNotFoundException(name + " (Is a directory)");
			// "rws" and "rwd" open the file just as "rw" does, without the synchronous writes to
			// storage that Java gives those modes.
			stream = FileOpener.open(name, write ? System.IO.FileMode.OpenOrCreate : System.IO.FileMode.Open, write ? System.IO.FileAccess.ReadWrite : System.IO.FileAccess.Read);
		}

		private System.IO.FileStream open()
		{
			if (closed)
				throw new IOException("Stream Closed");
			return stream;
		}

		public virtual long length()
		{
			return open().Length;
		}

		public virtual java.nio.channels.FileChannel getChannel()
		{
			if (channel == null)
				channel = new java.nio.channels.FileChannel(stream, this);
			return channel;
		}

		public virtual void close()
		{
			if (closed)
				return;
			closed = true;
			if (channel != null)
				channel.close();
			stream.Dispose();
		}
	}
}
