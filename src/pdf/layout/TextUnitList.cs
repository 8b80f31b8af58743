/*
 * A growable array list of TextUnitImpl references in which only the first count slots are live.
 * Adds and inserts call EnsureCapacity before writing, removals shift later items down, and
 * sorting, iteration and ToList work on the live prefix.
 */
using IKVM.Runtime;
using java.lang;
using java.util;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace com.fenbebex.pdf.layout
{
    [Modifiers(Modifiers.Super)]
    [Implements(new string[] { "com.fenbebex.util.TypedList" })]
    [SourceFile("SourceFile")]
    internal sealed class TextUnitList : java.lang.Object, com.fenbebex.util.TypedList
    {
        private TextUnitImpl[] items;
        private int count;

        [LineNumberTable(new byte[] { 159, 158, 104, 109, 103 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TextUnitList(int initialCapacity)
        {
            items = new TextUnitImpl[10];
            count = 0;
        }

        [LineNumberTable(new byte[] { 159, 155, 104 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TextUnitList()
            : this(10)
        {
        }

        [LineNumberTable(new byte[] { 78, 147, 126, 115 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddAll(TextUnitList other)
        {
            // Capacity is checked first so the other list's live items can be copied in one block
            // right after this list's own.
            EnsureCapacity(count + other.count);
            ByteCodeHelper.arraycopy_fast(other.items, 0, items, count, other.count);
            count += other.count;
        }

        [LineNumberTable(new byte[] { 15, 142, 123 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(TextUnitImpl unit)
        {
            EnsureCapacity(count + 1);
            items[count++] = unit;
        }

        [LineNumberTable((ushort)29)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public com.fenbebex.util.ResettableIterator GetIterator()
        {
            return this.GetRangeIterator(0, Size());
        }

        [LineNumberTable(new byte[] { 159, 183, 116 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TextUnitImpl ItemAt(int index)
        {
            // Only the upper bound is checked against count, so slots past count that still hold
            // old references after Clear or RemoveAt are never returned.
            if (index >= count)
            {
                throw new java.lang.IndexOutOfBoundsException();
            }
            return items[index];
        }

        [LineNumberTable(new byte[] { 51, 115 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Sort(java.util.Comparator comparator)
        {
            // Sorts just the live prefix; Java's object sort is stable, so items the comparator
            // finds equal keep their order.
            java.util.Arrays.sort(items, 0, count, comparator);
        }

        [LineNumberTable(new byte[] { 60, 125, 110 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SortRange(int start, int end, java.util.Comparator comparator)
        {
            // end is exclusive and start must name a live item: with count 5, SortRange(4, 5) is
            // accepted but SortRange(5, 5) throws.
            if (start >= count || end > count)
            {
                throw new java.lang.IndexOutOfBoundsException();
            }
            java.util.Arrays.sort(items, start, end, comparator);
        }

        [LineNumberTable((ushort)33)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public com.fenbebex.util.ResettableIterator GetRangeIterator(int start, int end)
        {
            return new com.fenbebex.util.ResettableIterator(items, start, end);
        }

        [LineNumberTable(new byte[] { 69, 107, 107, 104, 225, 61, 230, 70 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Remove(TextUnitImpl unit)
        {
            int index = 0;
            while (true)
            {
                if (index >= count)
                {
                    break;
                }
                // Matches by reference, not equals, removes only the first match, and does nothing
                // if the unit is absent.
                if (unit == items[index])
                {
                    RemoveAt(index);
                    return;
                }
                index++;
            }
        }

        public void Clear()
        {
            // Only the count is reset; the array keeps its size and its old references until they
            // are overwritten.
            count = 0;
        }

        public int Size()
        {
            return count;
        }

        [LineNumberTable(new byte[] { 21, 142, 125, 105, 110 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InsertAt(int index, TextUnitImpl unit)
        {
            EnsureCapacity(count + 1);
            // Moves the count - index items from index onward one slot right; an index equal to
            // count simply appends.
            ByteCodeHelper.arraycopy_fast(items, index, items, index + 1, count - index);
            items[index] = unit;
            count++;
        }

        [LineNumberTable(new byte[] { 37, 108, 116 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public java.util.List ToList()
        {
            // The result is a fixed-size list over a copy, so later changes to this list do not
            // show in it and adding to it throws.
            TextUnitImpl[] copy = new TextUnitImpl[count];
            ByteCodeHelper.arraycopy_fast(items, 0, copy, 0, count);
            return java.util.Arrays.asList(copy);
        }

        [LineNumberTable(new byte[] { 159, 188, 148, 105, 107, 122, 142 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TextUnitImpl RemoveAt(int index)
        {
            if (index >= count)
            {
                throw new java.lang.IndexOutOfBoundsException();
            }
            TextUnitImpl removed = items[index];
            // num is how many items follow index: with count 5 and index 2 it is 2, moving items 3
            // and 4 down one slot; removing the last item moves none.
            int num = count - index - 1;
            if (num > 0)
            {
                ByteCodeHelper.arraycopy_fast(items, index + 1, items, index, num);
            }
            // The vacated last slot keeps its old reference.
            count--;
            return removed;
        }

        [LineNumberTable(new byte[] { 29, 106, 121, 116, 135 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EnsureCapacity(int capacity)
        {
            if (items.Length < capacity)
            {
                // Grows to the larger of the request and 1.5 times plus one: a full 10-slot array
                // needing one more slot grows to 16, while adding 20 items to it grows straight to
                // 30.
                TextUnitImpl[] grown = new TextUnitImpl[java.lang.Math.max(capacity, items.Length * 3 / 2 + 1)];
                ByteCodeHelper.arraycopy_fast(items, 0, grown, 0, count);
                items = grown;
            }
        }
    }
}
