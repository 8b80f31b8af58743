/*
 * Reads a RandomAccessFile through its FileChannel into a 2048-byte ByteBuffer, handing out bytes
 * from the buffer and refilling it from the channel when it runs dry. The channel position runs
 * ahead of the logical cursor by the buffered bytes not yet handed out. For that reason position()
 * subtracts the buffer remainder, and seek moves the channel and then empties the buffer. Unread
 * steps back only within the current buffer, while copyTo sends the whole file through the channel
 * independently of the cursor.
 */
namespace com.fenbebex.io
{
    using com.fenbebex.util.logging;
    using java.io;
    using java.lang;
    using java.nio;
    using java.nio.channels;
    using System;
    using System.Runtime.CompilerServices;

    public class RandomAccessFileInputStream : RandomAccessInputStream
    {
        private static Log logger;
        private static bool isDebugEnabled;
        private RandomAccessFile file;
        private FileChannel channel;
        private long fileLength;
        /// <summary>
        /// Between calls the buffer stays in read mode: its position is the next byte to hand out
        /// and its limit is the end of valid data.
        /// </summary>
        private ByteBuffer buffer;
        private int last_length;
        public const int DEFAULT_BUFFER_SZ = 0x800;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitializeClassState()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool fill_buffer()
        {
            // Clear, read, then flip in finally, so the buffer returns to read mode even if the
            // read throws. At end of file the channel read returns -1, flip leaves the limit at 0,
            // and false is returned.
            this.buffer.clear();
            try
            {
                return (this.channel.read(this.buffer) > -1);
            }
            finally
            {
                this.buffer.flip();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void close()
        {
            if (this.channel != null)
                this.channel.close();
            if (this.file != null)
                this.file.close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int read(byte[] barr, int i1, int i2)
        {
            // Serves at most what is already buffered, so a call can return fewer than i2 bytes
            // before end of file. A caller wanting more has to call again.
            if (!this.buffer.hasRemaining() && !this.fill_buffer())
                return -1;
            this.last_length = java.lang.Math.min(i2, this.buffer.remaining());
            this.buffer.get(barr, i1, this.last_length);
            return this.last_length;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RandomAccessFileInputStream(RandomAccessFile raf)
        {
            this.buffer = ByteBuffer.allocate(DEFAULT_BUFFER_SZ);
            this.file = raf;
            this.channel = raf.getChannel();
            this.fileLength = raf.length();
            // A limit of 0 marks the buffer empty, so the first read goes through fill_buffer.
            this.buffer.limit(0);
            GC.KeepAlive(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override long copyTo(OutputStream os)
        {
            // transferTo copies fileLength bytes from offset 0 and does not change the channel
            // position, so the read cursor is unaffected. A short transfer throws.
            long num = this.channel.transferTo(0L, this.fileLength, Channels.newChannel(os));
            if (this.fileLength != num)
            {
                StringBuilder message = new StringBuilder().append("Could not transfer data to new OutputStream; byte count mismatch. Actually transferred ").append(num).append(" bytes.");
                throw new IOException(message.toString());
            }
            return this.fileLength;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void finalize()
        {
            try
            {
                // Closes during finalization and logs an IOException instead of letting it escape.
                this.close();
            }
            catch (IOException ex)
            {
                logger.error("An exception was thrown while attempting to release resources.", ex);
            }
        }

        public override long length()
        {
            return this.fileLength;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override long position()
        {
            // Example: after seek(100) and a fill of 2048 bytes the channel is at 2148. Reading 48
            // bytes leaves 2000 remaining, so the result is 148.
            return (this.channel.position() - this.buffer.remaining());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void seek(long l)
        {
            // The bound is fileLength as captured at construction.
            if (l >= this.fileLength)
            {
                StringBuilder message = new StringBuilder().append("Invalid position (").append(l).append("), data has length ").append(this.fileLength);
                throw new IOException(message.toString());
            }
            this.channel.position(l);
            // Discards buffered bytes so the next read refills from the new channel position.
            this.buffer.limit(0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int read()
        {
            if (!this.buffer.hasRemaining() && !this.fill_buffer())
                return -1;
            // Masking keeps byte 0xFF as 255, distinct from the -1 end marker.
            return (((sbyte)this.buffer.get()) & 0xff);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int read(byte[] barr)
        {
            return this.read(barr, 0, barr.Length);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void unread(byte[] barr)
        {
            // buffer.position() counts bytes handed out since the last fill, so backing up only
            // works inside the current buffer. Right after a refill, nothing can be unread even
            // though earlier bytes were read.
            if (this.buffer.position() < barr.Length)
            {
                StringBuilder message = new StringBuilder().append("Cannot back up ").append(barr.Length).append("; cursor already at ").append(this.buffer.position());
                throw new IOException(message.toString());
            }
            this.buffer.position(this.buffer.position() - barr.Length);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void unread(byte[] barr, int i1, int i2)
        {
            if (this.buffer.position() < i2)
            {
                StringBuilder message = new StringBuilder().append("Cannot back up ").append(i2).append("; cursor already at ").append(this.buffer.position());
                throw new IOException(message.toString());
            }
            this.buffer.position(this.buffer.position() - i2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void unread(int i)
        {
            if (this.buffer.position() == 0)
            {
                string message = "Cannot back up one byte; cursor already at zero";
                throw new IOException(message);
            }
            this.buffer.position(this.buffer.position() - 1);
        }

        static RandomAccessFileInputStream()
        {
            logger = LoggingRegistry.getLog(ikvm.@internal.ClassLiteral<RandomAccessFileInputStream>.Value);
            isDebugEnabled = logger.isDebugEnabled();
        }
    }
}
