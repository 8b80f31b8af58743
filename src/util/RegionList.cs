/*
 * Growable array-backed list of regions in which only the first count slots are live. Growth goes
 * through ensureCapacity, removals shift the tail left, and clearing only resets count. get and
 * remove(int) reject positions at or beyond count.
 */
using com.fenbebex.pdf.layout;
using System;
using IKVM.Runtime;

namespace com.fenbebex.util
{
	public class RegionList : java.lang.Object, TypedList
	{
		private Region[] regions;

		private int count;

		public RegionList()
			: this(10)
		{
		}

		public virtual void add(Region r)
		{
			this.ensureCapacity(this.count + 1);
			this.regions[this.count++] = r;
		}

		public virtual void clear()
		{
			count = 0;
		}

		public virtual Region get(int i)
		{
			if (i >= count)
			{
				throw new java.lang.IndexOutOfBoundsException();
			}
			return regions[i];
		}

		/// <summary>
		/// Shifts later entries left by one: with count 5, remove(1) moves slots 2..4 to 1..3 and
		/// leaves count 4.
		/// </summary>
		public virtual Region remove(int i)
		{
			if (i >= count)
			{
				throw new java.lang.IndexOutOfBoundsException();
			}
			Region result = regions[i];
			int moved = count - i - 1;
			if (moved > 0)
			{
				ByteCodeHelper.arraycopy(regions, i + 1, regions, i, moved);
			}
			count--;
			return result;
		}

		public virtual int size()
		{
			return count;
		}

		public RegionList(RegionList rl)
		{
			this.count = rl.count;
			this.regions = new Region[this.count];
			ByteCodeHelper.arraycopy(rl.regions, 0, this.regions, 0, this.count);
		}

		public RegionList(int i)
		{
			this.regions = new Region[10];
			this.count = 0;
		}

		public virtual void addAll(RegionList rl)
		{
			this.ensureCapacity(this.count + rl.count);
			ByteCodeHelper.arraycopy(rl.regions, 0, this.regions, this.count, rl.count);
			this.count += rl.count;
		}

		/// <summary>
		/// Grows to the larger of the request and 1.5 times the length plus one, so length 10 asked
		/// for 11 becomes 16. Only live slots are copied.
		/// </summary>
		public void ensureCapacity(int i)
		{
			if (this.regions.Length < i)
			{
				Region[] destinationArray = new Region[Math.Max(i, this.regions.Length * 3 / 2 + 1)];
				ByteCodeHelper.arraycopy(this.regions, 0, destinationArray, 0, this.count);
				this.regions = destinationArray;
			}
		}

		/// <summary>
		/// Array length is count times 1.1 truncated, never below count (20 gives 22, 5 gives 5),
		/// so toArray fills it in place instead of returning a new array.
		/// </summary>
		public RegionList(java.util.Collection c)
		{
			this.count = c.size();
			this.regions = new Region[ByteCodeHelper.d2i(this.count * 1.1)];
			c.toArray(this.regions);
		}

		public virtual int getChildCnt()
		{
			return count;
		}

		public virtual bool contains(Region r)
		{
			int num = 0;
			while (true)
			{
				if (num >= this.count)
				{
					break;
				}
				if (this.regions[num].Equals(r))
				{
					return true;
				}
				num++;
			}

			return false;
		}

		/// <summary>
		/// Valid for i from 0 to count; entries from i on move right by one.
		/// </summary>
		public virtual void add(int i, Region r)
		{
			this.ensureCapacity(this.count + 1);
			ByteCodeHelper.arraycopy(this.regions, i, this.regions, i + 1, this.count - i);
			this.regions[i] = r;
			this.count += 1;
		}

		/// <summary>
		/// Returns a fixed-size list over a fresh copy, so changes to it do not reach this list.
		/// </summary>
		public virtual java.util.List asList()
		{
			Region[] array = new Region[this.count];
			ByteCodeHelper.arraycopy(this.regions, 0, array, 0, this.count);
			return java.util.Arrays.asList(array);
		}

		public virtual void removeAllChildren()
		{
			this.count = 0;
		}

		public virtual void sort(java.util.Comparator c)
		{
			java.util.Arrays.sort(this.regions, 0, this.count, c);
		}

		public virtual void sort(int i, java.util.Comparator c)
		{
			if (i >= this.count)
			{
				throw new java.lang.IndexOutOfBoundsException();
			}
			java.util.Arrays.sort(this.regions, i, this.count, c);
		}

		public virtual void sort(int i1, int i2, java.util.Comparator c)
		{
			if (i1 >= this.count || i2 > this.count)
			{
				throw new java.lang.IndexOutOfBoundsException();
			}
			java.util.Arrays.sort(this.regions, i1, i2, c);
		}

		/// <summary>
		/// Compares with == while contains uses Equals; removes only the first match and does
		/// nothing when none matches.
		/// </summary>
		public virtual void remove(Region r)
		{
			for (var i = 0; i < count; i++)
			{
				if (r == regions[i])
				{
					this.remove(i);
					break;
				}
			}
		}
	}
}
