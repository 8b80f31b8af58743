namespace com.fenbebex.util
{
	/// <summary>
	/// Marks the array-backed lists that hold one kind of element (lines, blocks, regions, text
	/// units, rectangles).
	/// </summary>
	public interface TypedList
	{
	}
}
