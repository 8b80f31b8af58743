/*
 * Records where a character sequence was found in a TextBuffer, together with an integer tag.
 * Markers are ordered by position from highest to lowest, so sorting a set of them puts the latest
 * occurrence first.
 */
namespace com {
namespace fenbebex {
namespace pdf {

internal sealed class PositionMarker : java.lang.Object, java.lang.Comparable
{
    public readonly java.lang.Integer Tag;

    private readonly int position;

    /// <summary>
    /// Searches for primary from start, and only if it is absent tries fallback. The fallback is
    /// tried just once because the recursive call passes null as its own fallback; the result is
    /// null when neither is found.
    /// </summary>
    public static PositionMarker Locate(char[] primary, char[] fallback, java.lang.Integer tag, TextBuffer text, int start)
    {
        int found = text.IndexOf(primary, start);
        if (found > -1)
        {
            return new PositionMarker(found, tag);
        }
        
        if (fallback != null)
        {
            return Locate(fallback, null, tag, text, start);
        }
        
        return null;
    }

    public PositionMarker(int position, java.lang.Integer tag)
    {
        this.position = position;
        Tag = tag;
    }

    public int compareTo(object other)
    {
        var marker = (PositionMarker) other;
        
        // The comparison is reversed: a marker at 9 compared with one at 5 gives -1, so 9 sorts
        // before 5.
        if (marker.position < this.position)
        {
            return -1;
        }
        
        if (marker.position > this.position)
        {
            return 1;
        }
        
        return 0;
    }

    /// <summary>
    /// Lets .NET sorting use the same descending order.
    /// </summary>
    int System.IComparable.CompareTo(object other)
    {
        return compareTo(other);
    }
}

} // namespace pdf
} // namespace fenbebex
} // namespace com
