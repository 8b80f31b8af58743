/*
 * Rectangle from corner coordinates that also carries an optional region name and its insertion
 * index.
 */
using com.fenbebex.pdf.layout;

namespace com.fenbebex.pdf
{
	internal sealed class RegionRect : RectImpl
	{
		public RegionRect(float x1, float y1, float x2, float y2, string name, int index) : base(x1, y1, x2, y2)
		{
			this.Name = name;
			this.Index = index;
		}

		internal string Name;

		internal int Index;
	}
}
