/*
 * Keeps RectImpl references in a growable array whose first count slots are in use. It supports
 * adding, removing by index or by identity, sorting and copying. Add and AddAll go through
 * EnsureCapacity before writing. RemoveAt shifts later items left so the used slots stay
 * contiguous. CountOf and ItemsOf expose the raw count and array, and the array's length can
 * exceed count.
 */
using System.Runtime.CompilerServices;

using com.fenbebex.util;

using IKVM.Attributes;

using IKVM.Runtime;

using ikvm.@internal;

using java;

using java.util;


#pragma warning disable 1591

namespace com.fenbebex.pdf.layout
{
	[Implements(new string[]
	{
		"com.fenbebex.util.TypedList"
	}), SourceFile("SourceFile"), Modifiers(Modifiers.Super)]
	internal sealed class RectList : java.lang.Object, com.fenbebex.util.TypedList
	{
		private RectImpl[] items;

		private int count;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			30, 106, 121, 116, 135
		})]
		public void EnsureCapacity(int capacity)
		{
			// Growth takes the larger of the request and the current length times 3/2 plus one.
			// With 10 slots and a request for 11, the new array has 16.
			if (items.Length >= capacity)
			{
				return;
			}

			RectImpl[]
				grown = new RectImpl[java.lang.Math.max(capacity, items.Length * 3 / 2 + 1)];
			ByteCodeHelper.arraycopy(items, 0, grown, 0, count);
			items = grown;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 158, 104
		})]
		public RectList()
			: this(10)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 173, 104, 113, 121, 108
		})]
		public RectList(RectList other)
		{
			// The copy gets exactly other.count slots, so the next Add grows it. From an empty
			// source the array has zero slots and grows to one.
			items = new RectImpl[other.count];
			ByteCodeHelper.arraycopy(other.items, 0, items, 0, other.count);
			count = other.count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			97, 147, 126, 115
		})]
		public void AddAll(RectList other)
		{
			this.EnsureCapacity(count + other.count);
			ByteCodeHelper.arraycopy(other.items, 0, items, count, other.count);
			count += other.count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			70, 115
		})]
		public void Sort(Comparator comparator)
		{
			// Only the used range is sorted, so unused trailing slots never reach the comparator.
			Arrays.sort(items, 0, count, comparator);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 184, 116
		})]
		public RectImpl Get(int index)
		{
			// An index at or beyond count throws IndexOutOfBoundsException even when the array has
			// a slot there.
			if (index >= count)
			{
				throw new java.lang.IndexOutOfBoundsException();
			}

			return items[index];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			16, 142, 123
		})]
		public void Add(RectImpl rect)
		{
			this.EnsureCapacity(count + 1);
			items[count++] = rect;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(94)]
		public Iterator GetIterator()
		{
			return new RectArrayIterator(this);
		}

		public int Count()
		{
			return count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 189, 148, 105, 107, 122, 142
		})]
		public RectImpl RemoveAt(int index)
		{
			if (index >= count)
			{
				throw new java.lang.IndexOutOfBoundsException();
			}

			RectImpl removed = items[index];
			// Example: with count 5, removing index 1 moves the 3 items at positions 2 to 4 down
			// one place.
			int tail = count - index - 1;
			if (tail > 0)
			{
				ByteCodeHelper.arraycopy(items, index + 1, items, index, tail);
			}

			count--;
			return removed;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			88, 107, 107, 104, 225, 61, 230, 70
		})]
		public void Remove(RectImpl rect)
		{
			int index = 0;
			while (true)
			{
				if (index >= count)
				{
					break;
				}

				// Matches by reference and removes only the first occurrence. An absent rect
				// leaves the list unchanged.
				if (rect == items[index])
				{
					this.RemoveAt(index);
					break;
				}

				index++;
			}
		}

		[LineNumberTable(7)]
		[Modifiers(Modifiers.Static | Modifiers.Synthetic)]
		internal static int CountOf(RectList list)
		{
			return list.count;
		}

		[LineNumberTable(7)]
		[Modifiers(Modifiers.Static | Modifiers.Synthetic)]
		internal static RectImpl[] ItemsOf(RectList list)
		{
			return list.items;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 161, 104, 109, 103
		})]
		public RectList(int initialCapacity)
		{
			// Starts empty with ten slots; Add grows the array as needed.
			items = new RectImpl[10];
			count = 0;
		}
	}
}
