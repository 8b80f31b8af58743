// Replaces the Java class library (java.nio.channels: Channel, WritableByteChannel, Channels, FileChannel) for the converted code.
namespace java.nio.channels
{
	public interface Channel : java.io.Closeable
	{
	}

	public interface WritableByteChannel : Channel
	{
		int write(java.nio.ByteBuffer src);
	}

	public sealed class Channels : java.lang.Object
	{
		public static WritableByteChannel newChannel(java.io.OutputStream @out)
		{
			if (@out == null)
				throw new java.lang.NullPointerException();
			return new OutputStreamChannel(@out);
		}

		private sealed class OutputStreamChannel : spi.AbstractInterruptibleChannel, WritableByteChannel
		{
			private readonly java.io.OutputStream @out;

			internal OutputStreamChannel(java.io.OutputStream @out)
			{
				this.@out = @out;
			}

			public int write(java.nio.ByteBuffer src)
			{
				if (!isOpen())
					throw new ClosedChannelException();
				int n = src.remaining();
				byte[] chunk = new byte[n];
				src.get(chunk, 0, n);
				@out.write(chunk, 0, n);
				return n;
			}

			protected override void implCloseChannel()
			{
				@out.close();
			}
		}
	}

	// A channel over an open file of a FileInputStream or RandomAccessFile; closing either closes both.
	public class FileChannel : spi.AbstractInterruptibleChannel
	{
		private readonly System.IO.Stream stream;
		private readonly java.io.Closeable owner;

		internal FileChannel(System.IO.Stream stream, java.io.Closeable owner)
		{
			this.stream = stream;
			this.owner = owner;
		}

		public sealed class MapMode : java.lang.Object
		{
			public static readonly MapMode READ_ONLY = new MapMode();

			private MapMode()
			{
			}
		}

		private System.IO.Stream open()
		{
			if (!isOpen())
				throw new ClosedChannelException();
			return stream;
		}

		// Reads at the channel position into dst's remaining space; -1 at end of file.
		public virtual int read(java.nio.ByteBuffer dst)
		{
			System.IO.Stream s = open();
			int want = dst.remaining();
			if (want == 0)
				return 0;
			try
			{
				int got = s.Read(dst.hb, dst.offset + dst.position(), want);
				if (got <= 0)
					return -1;
				dst.position(dst.position() + got);
				return got;
			}
			catch (System.IO.IOException ex)
			{
				throw new java.io.IOException(ex.Message, ex);
			}
		}

		public virtual long position()
		{
			return open().Position;
		}

		public virtual FileChannel position(long newPosition)
		{
			if (newPosition < 0)
				throw new java.lang.IllegalArgumentException();
			open().Position = newPosition;
			return this;
		}

		// Copies up to count bytes from the given file position; the channel position is unchanged.
		public virtual long transferTo(long position, long count, WritableByteChannel target)
		{
			System.IO.Stream s = open();
			if (position < 0 || count < 0)
				throw new java.lang.IllegalArgumentException();
			long saved = s.Position;
			long done = 0;
			try
			{
				s.Position = position;
				byte[] chunk = new byte[(int)System.Math.Min(65536, System.Math.Max(1, count))];
				while (done < count)
				{
					int got = s.Read(chunk, 0, (int)System.Math.Min(chunk.Length, count - done));
					if (got <= 0)
						break;
					target.write(java.nio.ByteBuffer.wrap(chunk, 0, got));
					done += got;
				}
			}
			catch (System.IO.IOException ex)
			{
				throw new java.io.IOException(ex.Message, ex);
			}
			finally
			{
				s.Position = saved;
			}
			return done;
		}

		// Reads the region into memory (READ_ONLY is the only mode).
		public virtual java.nio.MappedByteBuffer map(MapMode mode, long position, long size)
		{
			// The mode argument is not consulted and the bytes are copied once, so later changes
			// to the file do not show in the buffer, unlike a real mapping, whose content can
			// change with the file.
			System.IO.Stream s = open();
			if (position < 0 || size < 0)
				throw new java.lang.IllegalArgumentException("Negative position or size");
			if (size > int.MaxValue)
				throw new java.lang.IllegalArgumentException("Size exceeds Integer.MAX_VALUE");
			if (position + size > s.Length)
				throw new java.io.IOException("Channel not open for writing - cannot extend file to required size");
			byte[] content = new byte[(int)size];
			long saved = s.Position;
			try
			{
				s.Position = position;
				int done = 0;
				while (done < content.Length)
				{
					int got = s.Read(content, done, content.Length - done);
					if (got <= 0)
						throw new java.io.EOFException();
					done += got;
				}
			}
			catch (System.IO.IOException ex)
			{
				throw new java.io.IOException(ex.Message, ex);
			}
			finally
			{
				s.Position = saved;
			}
			return new java.nio.MappedByteBuffer(content);
		}

		protected override void implCloseChannel()
		{
			owner.close();
		}
	}

	public class ClosedChannelException : java.io.IOException
	{
		public ClosedChannelException() { }
	}
}
