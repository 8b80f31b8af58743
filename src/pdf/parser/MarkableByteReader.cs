/*
 * Reads bytes one at a time from a BackupInputStream while keeping everything read in an array. A
 * parser can then step back with Rewind, take the token between tokenStart and position, or push
 * read-ahead bytes back to the stream. Attach or SetBuffer must set up the array and indices
 * before ReadByte is called. SetBuffer can instead supply prefilled data flagged as at end;
 * reading past it switches back to the reader's own array.
 */
namespace com {
namespace fenbebex {
namespace pdf {
namespace parser {
using IKVM.Runtime;
using com.fenbebex.io;
using java.io;

public sealed class MarkableByteReader : java.lang.Object
{
    public static void InitializeStatics()
    {
    }
    
    /// <summary>
    /// One shared exception instance, created in the static constructor, is thrown at every end of
    /// stream.
    /// </summary>
    private static EOFException endOfStream;
    
    /// <summary>
    /// The reader's own growable array; buffer may instead point at data given to SetBuffer.
    /// </summary>
    private byte[] ownBuffer;
    
    private byte[] buffer;
    
    private int capacity;
    
    private int lastRead;
    
    private bool atEnd;
    
    private BackupInputStream input;
    
    private int markPosition;
    
    private int limit;
    
    private int position;
    
    private int tokenStart;
    
    /// <summary>
    /// Writes everything from the token start up to limit, including bytes read ahead past
    /// position, and returns how many bytes that was.
    /// </summary>
    public int CopyPendingTo(ExposedByteArrayOutputStream output)
    {
        int length = this.limit - this.tokenStart;
        output.write(this.buffer, this.tokenStart, length);
        return length;
    }
    
    public void SetBuffer(byte[] data, int dataLimit, int startPosition, bool atEnd)
    {
        this.buffer = data;
        this.markPosition = 0;
        this.position = startPosition;
        this.limit = dataLimit;
        this.tokenStart = 0;
        this.capacity = this.buffer.Length;
        this.atEnd = atEnd;
    }
    
    public bool IsAtEnd()
    {
        return this.atEnd;
    }
    
    /// <summary>
    /// Resets all indices and the end flag and switches back to the own array, keeping whatever
    /// size it has grown to.
    /// </summary>
    public void Attach(BackupInputStream source)
    {
        this.input = source;
        this.tokenStart = 0;
        this.limit = 0;
        this.markPosition = 0;
        this.position = 0;
        this.atEnd = false;
        this.buffer = this.ownBuffer;
        this.capacity = this.buffer.Length;
    }
    
    public byte ReadByte()
    {
        if (this.position < this.limit)
        {
            return this.buffer[this.position++];
        }
        
        this.lastRead = this.input.read();
        if (this.lastRead == -1)
        {
            if (this.atEnd)
            {
                return this.ReadByte();
            }
            
            throw endOfStream;
        }
        
        // A byte that follows prefilled data replaces that data: the indices reset to zero, so the
        // new byte lands at index 0 of the own array.
        if (this.atEnd)
        {
            this.SetBuffer(this.ownBuffer, 0, 0, false);
        }
        
        if (this.limit == this.capacity)
        {
            // Without a mark the array doubles, for example from 256 to 512, with all 256 bytes
            // copied over.
            if (this.markPosition == 0)
            {
                this.capacity *= 2;
                this.ownBuffer = new byte[this.capacity];
                ByteCodeHelper.arraycopy_primitive_1(this.buffer, 0, this.ownBuffer, 0, this.limit);
                this.buffer = this.ownBuffer;
            }
            else
            {
                // With a mark, the bytes before it are dropped by shifting the rest to the front
                // and moving every index back. For example, limit 256, mark 200 and token start
                // 210 become limit 56 and token start 10.
                ByteCodeHelper.arraycopy_primitive_1(this.buffer, this.markPosition, this.buffer, 0,
                                                     this.limit - this.markPosition);
                this.position -= this.markPosition;
                this.tokenStart -= this.markPosition;
                this.limit -= this.markPosition;
                this.markPosition = 0;
            }
        }
        
        // The byte is appended at position and limit grows by one, so the byte stays buffered for
        // Rewind and token text.
        this.limit++;
        byte value = (byte) this.lastRead;
        this.buffer[this.position++] = value;
        return value;
    }
    
    public MarkableByteReader()
    {
        this.ownBuffer = new byte[256];
    }
    
    public MarkableByteReader(BackupInputStream source)
    {
        this.ownBuffer = new byte[256];
        this.Attach(source);
    }
    
    public void MarkTokenStart()
    {
        this.tokenStart = this.position;
    }
    
    public void SetMarkPosition()
    {
        this.markPosition = this.position;
    }
    
    /// <summary>
    /// There is no bounds check. Until position reaches limit again, ReadByte returns buffered
    /// bytes instead of reading the stream.
    /// </summary>
    public void Rewind(int count)
    {
        this.position -= count;
    }
    
    /// <summary>
    /// Pushes the bytes between position and limit back into the stream without changing limit.
    /// </summary>
    public void UnreadPending()
    {
        this.input.unread(this.buffer, this.position, this.limit - this.position);
    }
    
    public byte[] GetBuffer()
    {
        // This is the live array: token offsets into it stay valid only until the next ReadByte,
        // which may replace or compact it.
        return this.buffer;
    }
    
    public int GetTokenLength()
    {
        return this.position - this.tokenStart;
    }
    
    /// <summary>
    /// The token's text: the bytes from the token start up to the position, one char each.
    /// </summary>
    public string GetTokenText()
    {
        return java.lang.String.newhelper(this.buffer, this.tokenStart, this.position - this.tokenStart);
    }
    
    public int GetTokenStart()
    {
        return this.tokenStart;
    }
    
    static MarkableByteReader()
    {
        endOfStream = new EOFException();
    }
}

} // namespace parser
} // namespace pdf
} // namespace fenbebex
} // namespace com
