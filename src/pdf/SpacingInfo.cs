/*
 * Stores a length and a column index, with an offset that can be set after construction.
 */
using java.lang;

namespace com.fenbebex.pdf
{
	internal sealed class SpacingInfo : Object
	{
		private int col;

		private float length;

		private float offset;

		public SpacingInfo(float length, int col)
		{
			this.length = length;
			this.col = col;
		}

		public void SetOffset(float offset)
		{
			this.offset = offset;
		}
	}
}
