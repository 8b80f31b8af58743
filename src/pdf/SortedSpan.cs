/*
 * Pairs a list with an integer key, a weight and a flag, and orders these pairs by key from
 * highest to lowest.
 */
using java.lang;
using java.util;

namespace com.fenbebex.pdf
{
	internal sealed class SortedSpan : Object, Comparable, System.IComparable
	{
		public ArrayList items;

		public int sortKey;

		public float weight;

		public bool flagged;

		public SortedSpan(ArrayList items, int sortKey, float weight, bool flagged)
		{
			this.items = items;
			this.sortKey = sortKey;
			this.weight = weight;
			this.flagged = flagged;
		}

		/// <summary>
		/// The order is reversed, so keys 5 and 3 give -1 and a sort puts 5 first; equal keys give
		/// 0.
		/// </summary>
		public int compareTo(object o)
		{
			int num = ((SortedSpan)o).sortKey;
			int result;
			if (this.sortKey < num)
			{
				result = 1;
			}
			else if (this.sortKey > num)
			{
				result = -1;
			}
			else
			{
				result = 0;
			}
			return result;
		}

		int System.IComparable.CompareTo(object o)
		{
			return this.compareTo(o);
		}
	}
}
