/*
 * Reads characters from a StringBuffer through a cursor, next, that runs up to end, the buffer
 * length captured at construction. close moves next to end, so every later read returns -1.
 */
namespace com.fenbebex.io
{
    using java.io;
    using java.lang;
    using System.Runtime.CompilerServices;

    public class StringBufferReader : Reader
    {
        private StringBuffer sb;
        private int next;
        private int end;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int read(char[] charr, int i1, int i2)
        {
            if (this.next == this.end)
                return -1;
            // Example: end 10, next 7 and i2 5 give num 3. getChars copies indices 7 to 9, and the
            // assignment inside the call moves next to 10.
            int num = java.lang.Math.min(i2, this.end - this.next);
            this.sb.getChars(this.next, this.next += num, charr, i1);
            return num;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public StringBufferReader(StringBuffer sb)
        {
            this.next = 0;
            this.sb = sb;
            // The length is fixed here, so text appended to the buffer afterwards is not read.
            this.end = sb.length();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int read()
        {
            if (this.next == this.end)
                return -1;
            return this.sb.charAt(this.next++);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int read(char[] charr)
        {
            return this.read(charr, 0, charr.Length);
        }

        public override void close()
        {
            this.next = this.end;
        }
    }
}
