namespace com.fenbebex.pdf.layout
{
	/// <summary>
	/// Marks a region that is a drawn rectangle, as opposed to a rule line or text.
	/// </summary>
	public interface Rectangle : Region
	{
	}
}
