using IKVM.Attributes;

namespace com.fenbebex.pdf
{
	/// <summary>
	/// A colour reduced to how much ink it puts down: 0 is white (paints nothing visible on a
	/// white page) and 1 is full black. The device colours in GraphicsState.cs compute this value
	/// from their components.
	/// </summary>
	[SourceFile("SourceFile")]
	public class Color2 : Color
	{
		private float darkness;

		public Color2(float darkness)
		{
			this.darkness = darkness;
		}

		/// <summary>
		/// Anything darker than white counts as visible.
		/// </summary>
		public virtual bool isVisible()
		{
			return darkness > 0f;
		}

		public override string toString()
		{
			return new java.lang.StringBuilder().append(java.lang.Object.instancehelper_getClass(this).getName()).append(" [").append(darkness).append(']').toString();
		}
	}
}
