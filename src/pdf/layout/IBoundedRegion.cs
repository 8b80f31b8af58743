namespace com.fenbebex.pdf.layout
{
	/// <summary>
	/// Marks a region whose four edges are fixed, so it can bound the content laid out inside it.
	/// </summary>
	public interface IBoundedRegion : Region
	{
	}
}
