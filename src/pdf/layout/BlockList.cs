/*
 * Keeps an ordered, growable list of layout blocks in an array, where only the first count slots
 * are live, much as an array list does. Every add calls ensureCapacity first. That method grows
 * the array to about one and a half times its length, so the array length stays at least count.
 * Removals shift later slots down. Sorts work on a slice of the live prefix with a comparator the
 * caller supplies. asArray, asList and crop return copies or new lists rather than the backing
 * array.
 */
using com.fenbebex.util;
using IKVM.Attributes;
using java.lang;
using java.util;
using System.Runtime.CompilerServices;

namespace com.fenbebex.pdf.layout
{
	[Implements(new string[] { "com.fenbebex.pdf.layout.BlockParent", "com.fenbebex.util.TypedList" })]
	[SourceFile("SourceFile")]
	public class BlockList : java.lang.Object, BlockParent, TypedList
	{
		// Backing store for the blocks. Slots at index count and above may still hold earlier
		// references, but no method reads them.
		private Block[] children;

		// Number of live blocks. It stays at or below children.Length.
		private int count;


		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			160,
			104
		})]
		public BlockList() : this(10)
		{
		}


		[LineNumberTable(new byte[]
		{
			159,
			163,
			104,
			109,
			103
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BlockList(int i)
		{
			// Starts with ten slots. The first add that needs more goes through ensureCapacity.
			this.children = new Block[10];
			this.count = 0;
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			34,
			142,
			123
		})]
		public virtual void addChild(Block block)
		{
			this.ensureCapacity(this.count + 1);
			this.children[this.count++] = block;
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			92,
			147,
			126,
			115
		})]
		public virtual void addChildren(BlockList bl)
		{
			// Reserves room for both lists before the bulk copy, so arraycopy can write bl.count
			// blocks starting at this.count. bl itself is only read.
			this.ensureCapacity(this.count + bl.count);
			java.lang.System.arraycopy(bl.children, 0, this.children, this.count, bl.count);
			this.count += bl.count;
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(106)]
		public virtual List asList()
		{
			// Arrays.asList wraps a fresh copy from asArray. The returned list is fixed-size, and
			// changes to it do not reach this BlockList.
			return Arrays.asList(this.asArray());
		}


		public virtual void clear()
		{
			// Only the count is reset. The array keeps its length, so refilling it up to that
			// length needs no growth.
			this.count = 0;
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			10,
			116
		})]
		public virtual Block getChild(int i)
		{
			if (i >= this.count)
			{
				throw new IndexOutOfBoundsException();
			}
			return this.children[i];
		}


		public virtual int getChildCnt()
		{
			return this.count;
		}


		public virtual void removeAllChildren()
		{
			this.count = 0;
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			15,
			148,
			105,
			107,
			122,
			142
		})]
		public virtual Block removeChild(int i)
		{
			if (i >= this.count)
			{
				throw new IndexOutOfBoundsException();
			}
			Block result = this.children[i];
			// Counts the blocks after i that shift down one place. For example, count 5 and i 1
			// give 3, moving slots 2..4 to 1..3. Removing the last block gives 0, which skips the
			// copy.
			int num = this.count - i - 1;
			if (num > 0)
			{
				java.lang.System.arraycopy(this.children, i + 1, this.children, i, num);
			}
			this.count--;
			return result;
		}


		public virtual int size()
		{
			return this.count;
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			74,
			115
		})]
		public virtual void sortChildren(Comparator c)
		{
			Arrays.sort(this.children, 0, this.count, c);
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			40,
			142,
			125,
			105,
			110
		})]
		public virtual void addChild(int i, Block block)
		{
			this.ensureCapacity(this.count + 1);
			// Moves slots i..count-1 up by one to open slot i, using the extra slot that
			// ensureCapacity reserved above. For example, count 3 and i 1 move two blocks into
			// slots 2 and 3.
			java.lang.System.arraycopy(this.children, i, this.children, i + 1, this.count - i);
			this.children[i] = block;
			this.count++;
		}


		[LineNumberTable(new byte[]
		{
			83,
			125,
			110
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void sortChildren(int i1, int i2, Comparator c)
		{
			// Sorts the half-open range i1..i2-1. i2 may equal count, but i1 must name a live
			// block.
			if (i1 >= this.count || i2 > this.count)
			{
				throw new IndexOutOfBoundsException();
			}
			Arrays.sort(this.children, i1, i2, c);
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			78,
			116,
			115
		})]
		public virtual void sortChildren(int i, Comparator c)
		{
			if (i >= this.count)
			{
				throw new IndexOutOfBoundsException();
			}
			Arrays.sort(this.children, i, this.count, c);
		}


		[LineNumberTable(new byte[]
		{
			60,
			108,
			116
		})]
		public virtual Block[] asArray()
		{
			Block[] array = new Block[this.count];
			java.lang.System.arraycopy(this.children, 0, array, 0, this.count);
			return array;
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			48,
			106,
			121,
			116,
			135
		})]
		public void ensureCapacity(int i)
		{
			if (this.children.Length < i)
			{
				// Grows to the larger of the needed size and one and a half times the old length
				// plus one. For example, length 10 and a need of 11 give 16, while a bulk add
				// needing 40 gives 40. Only the live prefix is copied into the new array.
				Block[] array = new Block[java.lang.Math.max(i, this.children.Length * 3 / 2 + 1)];
				java.lang.System.arraycopy(this.children, 0, array, 0, this.count);
				this.children = array;
			}
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(38)]
		public virtual Iterator iterator(int i1, int i2)
		{
			return new BlockRangeIterator(this, i1, i2);
		}


		[LineNumberTable(new byte[]
		{
			159,
			168,
			104,
			140,
			127,
			2,
			109
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BlockList(Collection c)
		{
			this.count = c.size();
			// Sizes the array about ten percent above the collection's size, truncated, so it is
			// never smaller than the size and toArray fills this array in place. For example, 20
			// blocks give 22 slots, and 5 blocks give exactly 5.
			this.children = new Block[(int)(this.count * 1.1)];
			c.toArray(this.children);
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(34)]
		public virtual Iterator iterator()
		{
			return this.iterator(0, this.size());
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			26,
			107,
			50,
			198
		})]
		public virtual bool contains(Block block)
		{
			for (int i = 0; i < this.count; i++)
			{
				if (this.children[i].Equals(block))
				{
					return true;
				}
			}
			return false;
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			99,
			102,
			107,
			110,
			25,
			198
		})]
		public virtual BlockParent crop(Region r)
		{
			BlockList blockList = new BlockList();
			for (int i = 0; i < this.count; i++)
			{
				// Crops each child to the region. A result with neither lines nor children is
				// dropped, so the new list holds only blocks that still have content.
				Block block = this.getChild(i).crop(r);
				if (block.getLineCnt() > 0 || block.getChildCnt() > 0)
				{
					blockList.addChild(block);
				}
			}
			return blockList;
		}
	}
}
