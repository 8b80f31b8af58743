using System;
using java.lang;
using java.util;
#pragma warning disable 1591
namespace com.fenbebex.util
{
	/// <summary>
	/// <p>Range based data map for float keys. You specify the ranges that you want to keep track of; each range
	/// holds its own map. A key is stored in the map of the first range that holds it, and keys outside every
	/// range are stored in a default map.
	/// In all cases, the ranges here are <strong>inclusive</strong>.</p>
	/// </summary>
	[Obsolete]
	public class RangeMap : java.lang.Object
	{
		private ArrayList ranges;
		private ArrayList buckets;
		private HashMap defaultBucket;
		
		private HashMap GetBucket(float f)
		{
			int i = this.FindRange(f);
			return i != - 1?(HashMap) buckets.get(i):this.defaultBucket;
		}
		
		/// <summary>
		/// Scans ranges in the order they were added and returns the first index whose inclusive
		/// bounds hold d, or -1. With ranges [0,10] and [5,15], the key 7 lands in index 0. NaN
		/// matches no range.
		/// </summary>
		private int FindRange(float d)
		{
			int i = 0;
			for (int count = this.ranges.size(); i < count; i++)
			{
				float[] fs = (float[]) this.ranges.get(i);
				if (d >= fs[0] && d <= fs[1])
					return i;
			}
			return - 1;
		}
		
		/// <summary>
		/// Returns the whole map of the matching range, keyed by Float, not a single value.
		/// </summary>
		public virtual Map Lookup(Float f)
		{
			return this.GetBucket(f.floatValue());
		}

		public virtual void Store(Float f, object obj)
		{
			this.GetBucket(f.floatValue()).put(f, obj);
		}

		public RangeMap() : base()
		{
			ranges = new ArrayList();
			buckets = new ArrayList();
			this.defaultBucket = new HashMap();
		}
		
		/// <summary>
		/// A range with f1 greater than f2 matches no key, so its map stays empty.
		/// </summary>
		public virtual void addRange(float f1, float f2)
		{
			this.ranges.add((new float[] { f1, f2 }));
			this.buckets.add((new HashMap()));
		}
		
		public virtual List getValues(Float f)
		{
			return null;
		}
		
		public virtual void Store(float f, object obj)
		{
			Store((new Float(f)), obj);
		}
		
		public virtual Map Lookup(float f)
		{
			return Lookup((new Float(f)));
		}
		
		public virtual List getRanges()
		{
			return this.ranges;
		}
	}
}
