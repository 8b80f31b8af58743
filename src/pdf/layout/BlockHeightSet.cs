/*
 * Groups blocks in a TreeSet ordered by the table's default comparator while tracking the block
 * with the smallest height. The constructor seeds both the set and the shortest entry with the
 * same block, so ShortestBlock has a value from construction on.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.lang;
using java.util;
using Console = System.Console;

namespace com.fenbebex.pdf.layout
{
	[InnerClass(null, Modifiers.Private)]
	[Modifiers(Modifiers.Super)]
	[SourceFile("SourceFile")]
	internal sealed class BlockHeightSet : java.lang.Object
	{
		[LineNumberTable(new byte[]
		{
			160,
			121,
			15,
			181,
			109,
			103
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BlockHeightSet(TableImpl table, Block block)
		{

			this.table = table;
			blocks = new TreeSet(TableImpl.GetDefaultComparator());
			blocks.add(block);

			this.shortest = block;
		}

		[LineNumberTable(241)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool RemoveBlock(Block block)
		{
			// Removal leaves shortest untouched, so after removing the shortest block
			// ShortestBlock still returns it.
			return blocks.remove(block);
		}

		[LineNumberTable(new byte[]
		{
			160,
			131,
			122
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool AddBlock(Block block)
		{
			// The strict less-than keeps the earlier block on a tie in height. Shortest is updated
			// before the add, so a block the set rejects as a duplicate can still become the
			// shortest.
			if (block.height() < this.shortest.height())
			{
				this.shortest = block;
			}
			return blocks.add(block);
		}

		public Block ShortestBlock()
		{
			return this.shortest;
		}

		public TreeSet GetBlocks()
		{
			// Returns the live set, so changes made through it bypass the shortest tracking.
			return blocks;
		}

		private Block shortest;

		[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
		internal TableImpl table;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private TreeSet blocks;
	}
}
