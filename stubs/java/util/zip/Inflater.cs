// Replaces the Java class library (java.util.zip.Inflater, InflaterInputStream, DataFormatException, ZipException) for the converted code, over .NET's ZLibStream.
namespace java.util.zip
{
	public class DataFormatException : java.lang.Exception
	{
		public DataFormatException(string message) : base(message) { }
	}

	// Decompresses zlib data given with setInput. ZLibStream pulls its input from a feed over that buffer;
	// when it returns nothing without having asked the empty feed for more, the stream has ended.
	public class Inflater : java.lang.Object
	{
		private readonly Feed feed = new Feed();
		private System.IO.Compression.ZLibStream stream;
		private bool done;

		public Inflater() { }

		public virtual void setInput(byte[] b, int off, int len)
		{
			if (off < 0 || len < 0 || off > b.Length - len) throw new java.lang.ArrayIndexOutOfBoundsException();
			feed.buf = b;
			feed.pos = off;
			feed.end = off + len;
		}

		public virtual int inflate(byte[] b, int off, int len)
		{
			if (off < 0 || len < 0 || off > b.Length - len) throw new java.lang.ArrayIndexOutOfBoundsException();
			if (len == 0 || done) return 0;
			// Only zlib-wrapped data is read; Java's raw-deflate mode, new Inflater(true), has no
			// counterpart here.
			if (stream == null) stream = new System.IO.Compression.ZLibStream(feed, System.IO.Compression.CompressionMode.Decompress, true);
			feed.starved = false;
			int n;
			try
			{
				n = stream.Read(b, off, len);
			}
			catch (System.IO.InvalidDataException e)
			{
				throw new DataFormatException(e.Message);
			}
			// Java's finished() turns true as soon as the end of the data is reached; here it
			// turns true only once a later inflate call returns 0 without the feed running dry.
			if (n == 0 && !feed.starved) done = true;
			return n;
		}

		public virtual bool finished() { return done; }

		public virtual void reset()
		{
			if (stream != null) stream.Dispose();
			stream = null;
			feed.buf = null;
			feed.pos = feed.end = 0;
			done = false;
		}

		private sealed class Feed : System.IO.Stream
		{
			internal byte[] buf;
			internal int pos, end;
			internal bool starved;

			public override int Read(byte[] buffer, int offset, int count)
			{
				int n = System.Math.Min(count, end - pos);
				if (n <= 0) { starved = true; return 0; }
				System.Array.Copy(buf, pos, buffer, offset, n);
				pos += n;
				return n;
			}

			public override bool CanRead { get { return true; } }
			public override bool CanSeek { get { return false; } }
			public override bool CanWrite { get { return false; } }
			public override long Length { get { throw new System.NotSupportedException(); } }
			public override long Position { get { throw new System.NotSupportedException(); } set { throw new System.NotSupportedException(); } }
			public override void Flush() { }
			public override long Seek(long offset, System.IO.SeekOrigin origin) { throw new System.NotSupportedException(); }
			public override void SetLength(long value) { throw new System.NotSupportedException(); }
			public override void Write(byte[] buffer, int offset, int count) { throw new System.NotSupportedException(); }
		}
	}

	public class InflaterInputStream : java.io.InputStream
	{
		private readonly java.io.InputStream input;
		private readonly Inflater inf;
		private readonly byte[] buf;
		private readonly byte[] single = new byte[1];
		private bool closed;

		public InflaterInputStream(java.io.InputStream input, Inflater inf, int size)
		{
			if (input == null || inf == null) throw new java.lang.NullPointerException();
			if (size <= 0) throw new java.lang.IllegalArgumentException("buffer size <= 0");
			this.input = input;
			this.inf = inf;
			buf = new byte[size];
		}

		public override int read()
		{
			return read(single, 0, 1) == -1 ? -1 : single[0] & 0xff;
		}

		public override int read(byte[] b, int off, int len)
		{
			if (closed) throw new java.io.IOException("Stream closed");
			if (len == 0) return 0;
			try
			{
				int n;
				while ((n = inf.inflate(b, off, len)) == 0)
				{
					if (inf.finished()) return -1;
					int got = input.read(buf, 0, buf.Length);
					if (got == -1) throw new java.io.EOFException("Unexpected end of ZLIB input stream");
					inf.setInput(buf, 0, got);
				}
				return n;
			}
			catch (DataFormatException e)
			{
				string message = e.getMessage();
				throw new java.util.zip.ZipException(message ?? "Invalid ZLIB data format");
			}
		}

		public override void close()
		{
			if (closed) return;
			closed = true;
			input.close();
		}
	}

	public class ZipException : java.io.IOException
	{
		public ZipException(string message) : base(message) { }
	}
}
