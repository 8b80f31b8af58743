/*
 * Wraps an input stream so that only a fixed number of bytes can be read through it. Each read
 * call trims its request to the bytes still allowed, and once none are left every read returns -1.
 */
namespace com {
namespace fenbebex {
namespace pdf {

internal sealed class LimitedInputStream : java.io.InputStream
{
    private int remaining;
    
    private java.io.InputStream input;
    
    public LimitedInputStream(java.io.InputStream input, int limit)
    {
        this.input = input;
        this.remaining = limit;
    }
    
    public override int read(byte[] buffer, int offset, int length)
    {
        if (this.remaining <= 0)
            return -1;
        
        // The request is capped by the remaining allowance. For example, with 10 bytes left a
        // 64-byte read asks the wrapped stream for at most 10.
        int count = this.input.read(buffer, offset, java.lang.Math.min(this.remaining, length));
        this.remaining -= count;
        return count;
    }
    
    public override int read()
    {
        int before = this.remaining;
        // The allowance is lowered before the check, so once it is used up it keeps falling below
        // zero, which the <= 0 test still treats as exhausted.
        this.remaining = before - 1;
        return before <= 0 ? -1 : this.input.read();
    }
    
    public override int read(byte[] buffer)
    {
        return this.read(buffer, 0, buffer.Length);
    }
}

} // namespace pdf
} // namespace fenbebex
} // namespace com
