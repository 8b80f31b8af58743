/*
 * Declares a region's start and end coordinates, width, height and area as floats.
 */
namespace com.fenbebex.pdf.layout
{
	public interface Region
	{
		float endxpos();

		float endypos();

		float height();

		float width();

		float xpos();

		float ypos();

		float area();
	}
}
