// Replaces the Java class library (java.awt.geom.GeneralPath) for the converted code: plain geometry, no rendering.
namespace java.awt.geom
{
	/// <summary>A path kept as segment types with their coordinates; only moveTo is used by the converted code.</summary>
	public sealed class GeneralPath : java.lang.Object
	{
		private const int SEG_MOVETO = 0;

		private readonly System.Collections.Generic.List<int> types = new System.Collections.Generic.List<int>();
		private readonly System.Collections.Generic.List<float> coords = new System.Collections.Generic.List<float>();

		public GeneralPath() { }

		/// <summary>Starts a new subpath at (x, y); a moveTo straight after another moveTo replaces it.</summary>
		public void moveTo(float x, float y)
		{
			if (types.Count > 0 && types[types.Count - 1] == SEG_MOVETO)
			{
				coords[coords.Count - 2] = x;
				coords[coords.Count - 1] = y;
				return;
			}
			types.Add(SEG_MOVETO);
			coords.Add(x);
			coords.Add(y);
		}
	}
}
