/*
 * Tries to consume the keyword stream followed by a line end from the source's pushback input. It
 * returns true when the input now stands just after that end of line. On a mismatch the bytes it
 * read are pushed back, leaving the input where it started. On end of input it sets the source's
 * end flag and returns false.
 */
namespace com {
namespace fenbebex {
namespace pdf {

internal sealed class StreamKeywordMatcher : java.lang.Object
{
    private static readonly int[] Keyword = { 's', 't', 'r', 'e', 'a', 'm' };
    
    internal FilteredPdfInputStream Source;
    
    private int current;
    
    /// <summary>
    /// The second argument is ignored; only the source is kept.
    /// </summary>
    internal StreamKeywordMatcher(FilteredPdfInputStream source, PushbackFillingReader unused)
        : this(source)
    {
    }
    
    public bool TryMatchStreamKeyword()
    {
        for (int matched = 0; matched < Keyword.Length; matched++)
        {
            this.current = this.Source.PushbackInput.read();
            if (this.current == -1)
            {
                // Bytes already matched are not pushed back when the input ends here.
                FilteredPdfInputStream.SetAtEndOfInput(this.Source, true);
                return false;
            }
            
            if (this.current != Keyword[matched])
            {
                // Pushback returns bytes last in, first out, so the mismatched byte is unread
                // first and the matched prefix goes in front of it. For input strx, x is unread,
                // then the first 3 bytes of PDFConstants.STREAM_CRLF, so the next reads yield
                // those three bytes and then x.
                this.Source.PushbackInput.unread(this.current);
                if (matched == 1)
                {
                    this.Source.PushbackInput.unread('s');
                }
                else if (matched > 1)
                {
                    this.Source.PushbackInput.unread(PDFConstants.STREAM_CRLF, 0, matched);
                }
                
                return false;
            }
        }
        
        this.current = this.Source.PushbackInput.read();
        switch (this.current)
        {
            case -1:
                FilteredPdfInputStream.SetAtEndOfInput(this.Source, true);
                return false;
            
            case PDFConstants.LF:
                return true;
            
            // A CR may be followed by LF, which is consumed too. A lone CR still counts as the
            // line end, and the byte after it is returned to the input.
            case PDFConstants.CR:
                this.current = this.Source.PushbackInput.read();
                if (this.current != PDFConstants.LF)
                {
                    this.Source.PushbackInput.unread(this.current);
                }
                
                return true;
            
            default:
                // Any other byte after the six keyword bytes means no match. That byte is unread
                // first, then six bytes of PDFConstants.STREAM_CRLF in front of it.
                this.Source.PushbackInput.unread(this.current);
                this.Source.PushbackInput.unread(PDFConstants.STREAM_CRLF, 0, 6);
                return false;
        }
    }
    
    private StreamKeywordMatcher(FilteredPdfInputStream source)
    {
        this.Source = source;
    }
}

} // namespace pdf
} // namespace fenbebex
} // namespace com
