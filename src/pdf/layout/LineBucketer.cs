using com.fenbebex.util;
using IKVM.Attributes;
using java.util;

namespace com.fenbebex.pdf.layout
{
	/// <summary>
	/// Admits a page's rules and rectangles into layout, bucketed by their rounded position: a
	/// horizontal rule by its y, a vertical one by its x, a rectangle by its lower edge. An item
	/// is turned away when its bucket already holds one within a point of it on every end (the
	/// same stroke drawn again), or when the bucket is full, as with hatching or chart grids
	/// that would only slow the layout down.
	/// </summary>
	[SourceFile("SourceFile")]
	public class LineBucketer : java.lang.Object
	{
		private const int BUCKET_LIMIT = 64;

		private const float TOLERANCE = 1f;

		private IntMap horizontalBuckets;

		private IntMap verticalBuckets;

		private IntMap rectBuckets;

		public LineBucketer()
		{
			horizontalBuckets = new IntMap(64);
			verticalBuckets = new IntMap(64);
			rectBuckets = new IntMap(64);
		}

		public virtual bool Admit(GLine gl, BlockLayout bl)
		{
			IntMap buckets;
			int key;
			if (gl.type() == 0)
			{
				buckets = horizontalBuckets;
				key = java.lang.Math.round(gl.ypos());
			}
			else
			{
				buckets = verticalBuckets;
				key = java.lang.Math.round(gl.xpos());
			}
			return Admit(buckets, key, gl);
		}

		public virtual bool Admit(Rectangle r, BlockLayout bl)
		{
			return Admit(rectBuckets, java.lang.Math.round(r.ypos()), r);
		}

		private static bool Admit(IntMap buckets, int key, Region region)
		{
			ArrayList bucket = (ArrayList)buckets.get(key);
			if (bucket == null)
			{
				bucket = new ArrayList();
				buckets.put(key, bucket);
			}
			else
			{
				if (bucket.size() >= BUCKET_LIMIT)
				{
					return false;
				}
				for (int i = 0; i < bucket.size(); i++)
				{
					Region other = (Region)bucket.get(i);
					if (java.lang.Math.abs(other.xpos() - region.xpos()) <= TOLERANCE && java.lang.Math.abs(other.endxpos() - region.endxpos()) <= TOLERANCE && java.lang.Math.abs(other.ypos() - region.ypos()) <= TOLERANCE && java.lang.Math.abs(other.endypos() - region.endypos()) <= TOLERANCE)
					{
						return false;
					}
				}
			}
			bucket.add(region);
			return true;
		}
	}
}
