/*
 * Serves an in-memory byte array as a seekable input stream using one int cursor, pos, which
 * reads, seek and unread all move. Reads copy out of the array and advance the cursor up to
 * dataLength, which is fixed at construction. Unread calls only step the cursor back, so the bytes
 * read again are the ones already in the array.
 */
namespace com.fenbebex.io
{
    using java.io;
    using java.lang;
    using System.Runtime.CompilerServices;

    public class RandomAccessByteArrayInputStream : RandomAccessInputStream
    {
        private byte[] bytes;
        private int pos;
        private int dataLength;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RandomAccessByteArrayInputStream(byte[] barr)
        {
            this.pos = 0;
            this.bytes = barr;
            // dataLength is taken once, and the array is held by reference rather than copied, so
            // later changes to the caller's array show up in reads.
            this.dataLength = barr.Length;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override long copyTo(OutputStream os)
        {
            // Writes the whole array from index zero wherever the cursor is, and leaves the cursor
            // unchanged.
            os.write(this.bytes);
            return  dataLength;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void seek(long l)
        {
            // Valid positions are 0 to dataLength-1, so for a 10-byte array seek(10) throws. The
            // bound also makes the int cast below lossless.
            if ((l < 0L) || (l >= this.dataLength))
            {
                StringBuilder message = new StringBuilder().append("Invalid position (").append(l).append("), data has length ").append(this.dataLength);
                throw new IOException(message.toString());
            }
            this.pos = (int) l;
        }

        public override long position()
        {
            return  pos;
        }

        public override long length()
        {
            return  dataLength;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int read(byte[] barr, int i1, int i2)
        {
            if (this.pos >= this.dataLength)
                return -1;
            // Copies at most what is left. With 10 bytes, pos 8 and i2 4, num is 2 and pos becomes
            // 10, so the next call returns -1.
            int num = java.lang.Math.min(i2, this.dataLength - this.pos);
            java.lang.System.arraycopy(this.bytes, this.pos, barr, i1, num);
            this.pos += num;
            return num;
        }

        public override int read()
        {
            if (this.pos >= this.dataLength)
                return -1;
            sbyte a = (sbyte) bytes[pos++];
            // Masking to 0..255 makes byte 0xFF return 255 instead of -1, keeping -1 only for end
            // of data.
            return a & 0xff;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void unread(byte[] barr)
        {
            // Backs up by barr.Length without looking at barr's contents, and throws rather than
            // letting pos go negative.
            if (this.pos < barr.Length)
            {
                StringBuilder message = new StringBuilder().append("Cannot back up ").append(barr.Length).append("; cursor already at ").append(this.pos);
                throw new IOException(message.toString());
            }
            this.pos -= barr.Length;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void unread(byte[] barr, int i1, int i2)
        {
            if (this.pos < i2)
            {
                StringBuilder message = new StringBuilder().append("Cannot back up ").append(i2).append("; cursor already at ").append(this.pos);
                throw new IOException(message.toString());
            }
            this.pos -= i2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void unread(int i)
        {
            if (this.pos == 0)
            {
                string message = "Cannot back up one byte; cursor already at zero";
                throw new IOException(message);
            }
            this.pos--;
        }
    }
}
