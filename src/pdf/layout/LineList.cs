/*
 * Growable array of BaseLineImpl entries in which only the first count slots are live. Adds,
 * inserts and removals shift entries within that live prefix. ensureCapacity grows the backing
 * array by half plus one whenever a write would overflow it. Sorting, iteration, copying to a
 * java.util.List and membership tests all look only at the live prefix.
 */
using System;
using System.Runtime.CompilerServices;
using com.fenbebex.util;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.util;
namespace com.fenbebex.pdf.layout
{
	[Implements(new string[] { "com.fenbebex.util.TypedList" })]
	[SourceFile("SourceFile")]
	public class LineList : java.lang.Object, TypedList
	{
		// Backing array; slots at or past count hold no live entries.
		private BaseLineImpl[] items;
		private int count;
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			154,
			104
		})]
		public LineList() : this(10)
		{
		}
		// Appends after growing the array if it is full.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			28,
			142,
			123
		})]
		public virtual void add(BaseLineImpl bli)
		{
			this.ensureCapacity(this.count + 1);
			this.items[this.count++] = bli;
		}
		// Rejects indexes at or past count with IndexOutOfBoundsException.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			4,
			116
		})]
		public virtual BaseLineImpl get(int i)
		{
			if (i >= this.count)
			{
				throw new IndexOutOfBoundsException();
			}
			return this.items[i];
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(28)]
		public virtual java.util.Iterator iterator()
		{
			return this.iterator(0, this.size());
		}
		public virtual int size()
		{
			return this.count;
		}
		// Sorts only the live prefix, leaving spare slots untouched.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			64,
			115
		})]
		public virtual void sort(java.util.Comparator c)
		{
			java.util.Arrays.sort(this.items, 0, this.count, c);
		}
		// Starts with room for ten lines and no entries; the argument does not change the
		// capacity.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			157,
			104,
			109,
			103
		})]
		public LineList(int i)
		{
			this.items = new BaseLineImpl[10];
			this.count = 0;
		}
		// Inserts at index i by shifting entries i through count-1 one slot right; with count 3
		// and i 1, entries 1 and 2 move to slots 2 and 3.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			34,
			142,
			125,
			105,
			110
		})]
		public virtual void add(int i, BaseLineImpl bli)
		{
			this.ensureCapacity(this.count + 1);
			ByteCodeHelper.arraycopy(this.items, i, this.items, i + 1, this.count - i);
			this.items[i] = bli;
			this.count++;
		}
		// Appends every live entry of the other list, growing once for the combined count.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			82,
			147,
			126,
			115
		})]
		public virtual void addAll(LineList ll)
		{
			this.ensureCapacity(this.count + ll.count);
			ByteCodeHelper.arraycopy(ll.items, 0, this.items, this.count, ll.count);
			this.count += ll.count;
		}
		// Copies the live prefix into a new array, so the returned list does not see later changes
		// to this one.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			50,
			108,
			116
		})]
		public virtual List asList()
		{
			BaseLineImpl[] array = new BaseLineImpl[this.count];
			ByteCodeHelper.arraycopy(this.items, 0, array, 0, this.count);
			return java.util.Arrays.asList(array);
		}
		// Only resets the count; the old references stay in the array until overwritten.
		public virtual void clear()
		{
			this.count = 0;
		}
		// Removes index i and shifts the tail left. Removing the last entry needs no copy because
		// num is 0.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			9,
			148,
			105,
			107,
			122,
			142
		})]
		public virtual BaseLineImpl remove(int i)
		{
			if (i >= this.count)
			{
				throw new IndexOutOfBoundsException();
			}
			BaseLineImpl result = this.items[i];
			int num = this.count - i - 1;
			if (num > 0)
			{
				ByteCodeHelper.arraycopy(this.items, i + 1, this.items, i, num);
			}
			this.count--;
			return result;
		}
		// New capacity is the larger of the request and old length * 3 / 2 + 1, so a full list of
		// 10 grows to 16 on the next add.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			42,
			106,
			121,
			116,
			135
		})]
		public void ensureCapacity(int i)
		{
			if (this.items.Length < i)
			{
				BaseLineImpl[] array = new BaseLineImpl[java.lang.Math.max(i, this.items.Length * 3 / 2 + 1)];
				ByteCodeHelper.arraycopy(this.items, 0, array, 0, this.count);
				this.items = array;
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(32)]
		public virtual java.util.Iterator iterator(int i1, int i2)
		{
			return new LineListIterator(this, i1, i2);
		}
		// Sizes the array to 110% of the collection size, truncated: 10 entries give 11 slots, 1
		// entry gives 1.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			162,
			104,
			140,
			127,
			2,
			109
		})]
		public LineList(java.util.Collection c)
		{
			this.count = c.size();
			this.items = new BaseLineImpl[ByteCodeHelper.d2i(count * 1.1)];
			c.toArray(this.items);
		}
		public virtual int getChildCnt()
		{
			return this.count;
		}
		// Calls Equals on each stored entry in order and stops at the first match.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			20,
			107,
			50,
			198
		})]
		public virtual bool contains(BaseLineImpl bli)
		{
			int num = 0;
			while (num < this.count)
			{
				if (this.items[num].Equals(bli))
				{
					return true;
				}
				num++;
			}
			return false;
		}
		public virtual void removeAllChildren()
		{
			this.count = 0;
		}
		// Sorts from index i to the end. i must be below count, so calling it on an empty list
		// throws.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			68,
			116,
			115
		})]
		public virtual void sort(int i, java.util.Comparator c)
		{
			if (i >= this.count)
			{
				throw new IndexOutOfBoundsException();
			}
			java.util.Arrays.sort(this.items, i, this.count, c);
		}
		// Sorts entries from i1 up to but not including i2, after checking that both lie within
		// the live prefix.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			73,
			125,
			110
		})]
		public virtual void sort(int i1, int i2, java.util.Comparator c)
		{
			if (i1 >= this.count || i2 > this.count)
			{
				throw new IndexOutOfBoundsException();
			}
			java.util.Arrays.sort(this.items, i1, i2, c);
		}
	}
}
