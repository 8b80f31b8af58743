/*
 * Declares a mutable float point whose coordinates can be set together or separately.
 */
namespace com.fenbebex.pdf
{
	public interface Point
	{
		void set(float f1, float f2);

		void setxpos(float f);

		void setypos(float f);

		float xpos();

		float ypos();
	}
}
