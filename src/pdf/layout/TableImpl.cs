/*
 * Table block whose children are cells that get grouped into rows. readOrderCells sorts cells by
 * reading order and splits them into runs whose bottom edges stay close. Within each run it drops
 * empty cells that mostly sit on filled ones, then sorts the run by row order. buildRows groups
 * cells into rows by vertical overlap and adds unusually tall cells to every row they span. Its
 * result is cached on first use by getRow or getRowCnt, and _toString prints those cached rows.
 */
using System;
using System.Runtime.CompilerServices;
using com.fenbebex.pdf;
using com.fenbebex.pdf.layout;
using IKVM.Attributes;
using java.io;
using java.lang;
using java.util;
namespace com.fenbebex.pdf.layout
{
	[SourceFile("SourceFile")]
	[Implements(new string[] { "com.fenbebex.pdf.layout.Table" })]
	public class TableImpl : HorizontalTextBlock, Region, BlockParent, Block, Table
	{
		private static java.util.Comparator defaultComparator;
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private java.util.Comparator readingOrder;
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private java.util.Comparator rowOrder;
		private List rows;
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void Initialize()
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			176,
			105,
			103,
			103
		})]
		public TableImpl(java.util.Comparator orderingSpec, java.util.Comparator readingOrder, java.util.Comparator rowOrder) : base(orderingSpec)
		{
			this.readingOrder = readingOrder;
			this.rowOrder = rowOrder;
		}
		// Tags each added child as a table cell before storing it.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			12,
			112,
			103
		})]
		public override void addChild(Block b)
		{
			((BaseBlockImpl)b).addType(BaseBlockImpl.TYPE_TABLE_CELL);
			base.addChild(b);
		}
		// Two blocks share a row when their bottom edges differ by at most 4.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(228)]
		public static bool isOnSameTableRow(Block b1, Block b2)
		{
			return (double)b1.endypos() == (double)b2.endypos() || java.lang.Math.abs((float)((double)b1.endypos() - (double)b2.endypos())) <= 4f;
		}
		// Sorts cells by reading order, then walks them to find runs on a shared row, cleaning and
		// sorting each run in place.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			107,
			140,
			130,
			98,
			130,
			114,
			137,
			99,
			101,
			98,
			162,
			106,
			102,
			105,
			168,
			106,
			132,
			227,
			46,
			233,
			86,
			121
		})]
		public virtual void readOrderCells()
		{
			this.sortChildren(this.readingOrder);
			Block block = null;
			Block block2 = null;
			int num = 0;
			int i = 0;
			int childCnt = this.getChildCnt();
			while (i < childCnt)
			{
				Block child = this.getChild(i);
				if (block == null)
				{
					block = (block2 = child);
					num = i;
				}
				else
				{
					// Each cell is compared with the previous cell, not the run's first cell.
					// Bottoms at 0, 3 and 6 therefore form one run even though the first and last
					// differ by 6.
					if (!TableImpl.isOnSameTableRow(block2, child))
					{
						// Only runs of two or more cells are cleaned and sorted. cleanAndSortRow
						// may remove cells, so i jumps to the returned end, and the cell now there
						// starts the next run.
						if (i > num + 1)
						{
							i = this.cleanAndSortRow(num, i);
							childCnt = this.getChildCnt();
						}
						block = (block2 = this.getChild(i));
						num = i;
					}
					else
					{
						block2 = child;
					}
				}
				i++;
			}
			// The final run is handled after the loop, again only if it holds at least two cells.
			if (num < this.getChildCnt() - 1)
			{
				this.cleanAndSortRow(num, this.getChildCnt());
			}
		}
		[Modifiers(Modifiers.Static | Modifiers.Synthetic)]
		internal static java.util.Comparator GetDefaultComparator()
		{
			return TableImpl.defaultComparator;
		}
		// Rows match on equal bottom edges or on a vertical overlap of at least 4, as calcOverlap
		// measures it.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(222)]
		private static bool isInSameRow(Block first, Block second)
		{
			return (double)first.endypos() == (double)second.endypos() || AbstractPage.calcOverlap(first.ypos(), first.endypos(), second.ypos(), second.endypos()) >= 4f;
		}
		// Works within [start, end). It removes each cell with no children and no lines that
		// overlaps some non-empty cell in the range by more than a tenth of that cell's bounding
		// area. It then sorts the range by row order and returns the reduced end. For example,
		// next to a non-empty cell of area 200, an empty cell overlapping it by more than 20 is
		// removed.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			82,
			105,
			109,
			118,
			105,
			105,
			114,
			114,
			123,
			109,
			100,
			101,
			226,
			56,
			233,
			61,
			233,
			83,
			147
		})]
		private int cleanAndSortRow(int start, int end)
		{
			for (int i = start; i < end; i++)
			{
				Block child = this.childBlocks.getChild(i);
				if (child.getChildCnt() == 0 && child.getLineCnt() == 0)
				{
					for (int j = start; j < end; j++)
					{
						if (j != i)
						{
							BaseBlockImpl baseBlockImpl = (BaseBlockImpl)this.childBlocks.getChild(j);
							if (baseBlockImpl.getChildCnt() > 0 || baseBlockImpl.getLineCnt() > 0)
							{
								if (RectImpl.calcOverlapArea(child, baseBlockImpl) > (float)(baseBlockImpl.getBoundingRectangle().area() * 0.1f))
								{
									this.childBlocks.removeChild(i);
									// Stepping i and end back keeps the loop on the cell that slid
									// into slot i.
									i--;
									end--;
									break;
								}
							}
						}
					}
				}
			}
			this.childBlocks.sortChildren(start, end, this.rowOrder);
			return end;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			44,
			136,
			98,
			98,
			102,
			116,
			111,
			142,
			124,
			107,
			104,
			98,
			127,
			4,
			201,
			130,
			200,
			105,
			227,
			44,
			235,
			87,
			104,
			134,
			110,
			116,
			111,
			138,
			105,
			110,
			24,
			232,
			60,
			235,
			78,
			141,
			105,
			121,
			141,
			234,
			60,
			232,
			71
		})]
		private List buildRows()
		{
			ArrayList arrayList = new ArrayList(32);
			BlockHeightSet rowBuilder = null;
			BaseBlockImpl baseBlockImpl = null;
			// Starts at a large value so the first child's height becomes the running minimum.
			float num = 2.14748365E+09f;
			int i = 0;
			int childCnt = this.getChildCnt();
			while (i < childCnt)
			{
				BaseBlockImpl baseBlockImpl2 = (BaseBlockImpl)this.getChild(i);
				num = java.lang.Math.min(num, baseBlockImpl2.height());
				// A new row starts for the first child, when x moves left of the previous child,
				// or when the two are not in the same row.
				if (baseBlockImpl == null || baseBlockImpl2.xpos() < baseBlockImpl.xpos() || !TableImpl.isInSameRow(baseBlockImpl, baseBlockImpl2))
				{
					arrayList.add(rowBuilder = new BlockHeightSet(this, baseBlockImpl = baseBlockImpl2));
				}
				else if ((double)baseBlockImpl2.xpos() != (double)baseBlockImpl.xpos() || baseBlockImpl2.getFirstLine() != null)
				{
					// This branch runs when the child has lines or a different x. A child at the
					// previous x with no lines is skipped entirely. One at the same x that has
					// lines replaces an empty previous cell in the row.
					if ((double)baseBlockImpl2.xpos() == (double)baseBlockImpl.xpos() && baseBlockImpl.getFirstLine() == null)
					{
						rowBuilder.RemoveBlock(baseBlockImpl);
					}
					rowBuilder.AddBlock(baseBlockImpl2);
					baseBlockImpl = baseBlockImpl2;
				}
				i++;
			}
			i = arrayList.size();
			if (i == 0)
			{
				return arrayList;
			}
			// Cells taller than 1.25 times the shortest cell are treated as spanning. With a
			// shortest height of 10, any cell over 12.5 is added to each row whose shortest block
			// it shares a row with.
			num = (float)((double)num * 1.25);
			childCnt = 0;
			int childCnt2 = this.getChildCnt();
			while (childCnt < childCnt2)
			{
				BaseBlockImpl baseBlockImpl2 = (BaseBlockImpl)this.getChild(childCnt);
				if ((double)baseBlockImpl2.height() > (double)num)
				{
					for (int j = 0; j < i; j++)
					{
						rowBuilder = (BlockHeightSet)arrayList.get(j);
						if (TableImpl.isInSameRow(baseBlockImpl2, rowBuilder.ShortestBlock()))
						{
							rowBuilder.AddBlock(baseBlockImpl2);
						}
					}
				}
				childCnt++;
			}
			// Each row becomes a BlockList sorted by row order.
			ArrayList arrayList2 = new ArrayList(arrayList.size());
			int k = 0;
			while (k < i)
			{
				BlockList blockList = new BlockList(((BlockHeightSet)arrayList.get(k)).GetBlocks());
				blockList.sortChildren(this.rowOrder);
				arrayList2.add(blockList);
				k++;
			}
			return arrayList2;
		}
		// Rows are built on the first call to this method or getRowCnt and then kept, so children
		// added later are not reflected.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			191,
			116
		})]
		public virtual BlockParent getRow(int i)
		{
			if (this.rows == null)
			{
				this.rows = this.buildRows();
			}
			return (BlockParent)this.rows.get(i);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			186,
			116
		})]
		public virtual int getRowCnt()
		{
			if (this.rows == null)
			{
				this.rows = this.buildRows();
			}
			return this.rows.size();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(40)]
		protected internal override BaseBlockImpl emptyInstance()
		{
			return new TableImpl(this.orderingSpec, this.readingOrder, this.rowOrder);
		}
		// Tables report merge kind 0 and never merge with another block.
		internal override int GetMergeKind()
		{
			return 0;
		}
		internal override bool canMerge(BaseBlockImpl bbi)
		{
			return false;
		}
		// Writes each row as its cells' output, comma-joined inside brackets, one row per line.
		// Cells "a" and "b" give "[a,b]" followed by a newline, because deleteCharAt drops the
		// trailing comma.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			20,
			135,
			139,
			105,
			104,
			105,
			113,
			121,
			12,
			232,
			69,
			111,
			236,
			55,
			233,
			76
		})]
		[Throws(new string[] { "java.io.IOException" })]
		public virtual string _toString()
		{
			int rowCnt = this.getRowCnt();
			java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer(1024);
			for (int i = 0; i < rowCnt; i++)
			{
				BlockParent row = this.getRow(i);
				stringBuffer.append('[');
				int j = 0;
				int childCnt = row.getChildCnt();
				while (j < childCnt)
				{
					stringBuffer.append(((BaseBlockImpl)row.getChild(j))._getOutput());
					stringBuffer.append(",");
					j++;
				}
				stringBuffer.deleteCharAt(stringBuffer.length() - 1);
				stringBuffer.append("]\n");
			}
			return stringBuffer.toString();
		}
		// Sets up the inherited statics before creating the default comparator.
		[LineNumberTable((ushort)13)]
		static TableImpl()
		{
			HorizontalTextBlock.InitializeStatics();
			TableImpl.defaultComparator = new HashCodeComparer();
		}
	}
}
