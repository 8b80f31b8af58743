/*
 * Models a layout block that keeps its own text lines in sorted order, holds a list of child
 * blocks, and tracks a bounding box. The box is either fixed by a rectangle given at construction
 * or grown as lines and children are added. Lines are placed by the comparator passed to the
 * constructor, and the block caches its first and last line under that order. The type field is a
 * bit set to which adding a child adds the parent flag. Cropping, line collection, counting and
 * description recurse through child blocks, and piping wraps output in startBlock/endBlock calls
 * on the handler.
 */
using com.fenbebex.util.logging;
using System.Runtime.CompilerServices;
using java.util;
using com.fenbebex.util;
using ikvm.@internal;
using java.lang;
using IKVM.Attributes;
namespace com.fenbebex.pdf.layout
{
	[Implements(new string[]{"com.fenbebex.pdf.layout.Block"}), SourceFile("SourceFile")]
	public abstract class BaseBlockImpl : Object, Region, BlockParent, Block
	{
		// A non-null rect marks the block as bounded: its coordinates are copied from it once, and
		// ExpandBounds and RecalculateBounds then leave them untouched.
		protected internal RectImpl rect;
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static Log log;
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static bool debugEnabled;
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static BlockList emptyBlockList;
		protected internal BlockList childBlocks;
		// Bit set of the TYPE_ flags, tested with isType, which requires every bit of the
		// argument.
		private int type;
		// Cached smallest of this block's own lines under orderingSpec; lines of child blocks are
		// never stored here.
		private BaseLineImpl firstLine;
		// Bounds start at large sentinel values (start high, end low) so the first ExpandBounds
		// min/max takes the region's own coordinates.
		protected internal float endX;
		protected internal float endY;
		private BaseLineImpl lastLine;
		protected internal LineList lines;
		[Modifiers(Modifiers.Protected | Modifiers.Final)]
		protected internal Comparator orderingSpec;
		protected internal float startX;
		protected internal float startY;
		public const int TYPE_BOUNDED = 1;
		public const int TYPE_PARENT = 2;
		// 4098 is 4096 plus 2, so a block given this type also passes isType(TYPE_PARENT), while a
		// block with only bit 4096 set fails isType(TYPE_TABLE_CELL).
		public const int TYPE_TABLE_CELL = 4098;
		public const int TYPE_HIDDEN = 8192;
		// Supplies the result block that crop fills, and the value crop returns when the region
		// misses this block.
		protected internal abstract BaseBlockImpl emptyInstance();

		[LineNumberTable(new byte[]
		{
			160, 222, 
			109, 45, 
			166
		})]
		internal virtual void AddLinesFrom(BaseBlockImpl other)
		{
			// Each line goes through add, so it is re-sorted into this block's order and widens
			// the bounds; the other block keeps its lines.
			int i = 0;
			int count = other.getLineCnt();
			while (true)
			{
				if (i >= count)
				{
					break;
				}
				this.add(other.getLine(i));
				i++;
			}
		}

		[LineNumberTable(new byte[]
		{
			160, 123, 
			103, 119
		})]
		internal virtual void SetChildBlocks(BlockList children)
		{
			// Replaces the list without widening the bounds; the parent flag is set for a
			// non-empty list but never cleared for an empty one.
			this.childBlocks = children;
			if (children.size() > 0)
			{
				this.type |= TYPE_PARENT;
			}
		}

		[LineNumberTable(new byte[]
		{
			160, 208, 
			152, 135, 
			125, 172, 
			125, 140
		})]
		public virtual void add(Line l)
		{
			// Insertion happens before the cache updates; only a compare result of exactly -1 or 1
			// replaces the cached first or last line, so a line equal to the current one leaves
			// the cache as it is.
			BaseBlockImpl.InsertLine(this.lines, (BaseLineImpl)l, this.orderingSpec);
			this.ExpandBounds(l);
			if (this.firstLine == null || this.orderingSpec.compare(l, this.firstLine) == -1)
			{
				this.firstLine = (BaseLineImpl)l;
			}
			if (this.lastLine == null || this.orderingSpec.compare(l, this.lastLine) == 1)
			{
				this.lastLine = (BaseLineImpl)l;
			}
		}

		[LineNumberTable(new byte[]
		{
			160, 167, 
			236, 69, 
			135, 110
		})]
		public virtual void addChild(Block b)
		{
			// Unlike SetChildBlocks, each child widens an unbounded block's box, and the parent
			// flag is set even if the list add does nothing.
			this.childBlocks.addChild(b);
			this.ExpandBounds(b);
			this.type |= TYPE_PARENT;
		}

		[LineNumberTable(new byte[]
		{
			159, 68, 
			99, 109, 
			45, 198, 
			105
		})]
		public virtual void addChildren(BlockParent bp, bool b)
		{
			// Children are taken from the last index down to 0; when b is true the source is
			// emptied afterwards, so the blocks then live only in this block.
			int num = bp.getChildCnt() - 1;
			while (true)
			{
				if (num <= -1)
				{
					break;
				}
				this.addChild(bp.getChild(num));
				num += -1;
			}
			if (b)
			{
				bp.removeAllChildren();
			}
		}

		internal virtual BlockList GetChildBlocks()
		{
			return this.childBlocks;
		}

		[LineNumberTable(new byte[]
		{
			160, 251, 
			137, 118, 
			182, 109, 
			109, 102, 
			231, 61, 
			230, 71, 
			111, 45, 
			166
		})]
		internal virtual void RecalculateBounds()
		{
			// Bounded blocks keep the box taken from their rectangle.
			if (this.isBounded())
			{
				return;
			}
			// Resetting to the sentinels lets the min/max fold start fresh; with no lines and no
			// children they stay, so width() is about -4.29e9.
			this.startX = this.startY = 2.1474836E+09f;
			this.endX = this.endY = -2.1474836E+09f;
			int num2 = 0;
			int num3 = this.getLineCnt();
			while (true)
			{
				if (num2 >= num3)
				{
					break;
				}
				BaseLineImpl line = (BaseLineImpl)this.getLine(num2);
				// Each own line's bounds are recomputed before use, but child blocks are not
				// recalculated; their current bounds are taken as they are.
				line.recalculateBounds();
				this.ExpandBounds(line);
				num2++;
			}
			num3 = 0;
			int childCnt = this.getChildCnt();
			while (true)
			{
				if (num3 >= childCnt)
				{
					break;
				}
				this.ExpandBounds(this.getChild(num3));
				num3++;
			}
		}

		[LineNumberTable(new byte[]
		{
			161, 45, 
			117, 130
		})]
		internal virtual int GetMergeKind()
		{
			// Bounded blocks and blocks carrying both table-cell bits are kind 0; canMerge needs
			// kind 1 on both sides.
			if (this.isBounded() || this.isType(TYPE_TABLE_CELL))
			{
				return 0;
			}
			return 1;
		}

		[LineNumberTable(423)]
		internal virtual bool canMerge(BaseBlockImpl other)
		{
			return 1 == other.GetMergeKind() && 1 == this.GetMergeKind();
		}

		[LineNumberTable(new byte[]
		{
			7, 
			105, 98, 
			108, 135, 
			114, 116, 
			115, 240, 
			61, 230, 
			70, 114, 
			116, 121, 
			246, 61, 
			230, 71, 
			130
		})]
		public virtual Block crop(Region r)
		{
			// A fully contained block is returned itself, not a copy, so later changes to the
			// result also change this block.
			if (RTree.contains(r, this))
			{
				return this;
			}
			if (!RTree.intersects(r, this))
			{
				return this.emptyInstance();
			}
			BaseBlockImpl baseBlockImpl = this.emptyInstance();
			int i = 0;
			int size = this.lines.size();
			while (true)
			{
				if (i >= size)
				{
					break;
				}
				if (RTree.intersects(this.lines.get(i), r))
				{
					// Only lines that meet the region are cropped, and a cropped line with no text
					// units is dropped rather than added.
					BaseLineImpl baseLineImpl = this.lines.get(i).crop(r);
					if (((Line)baseLineImpl).getTextUnitCnt() > 0)
					{
						baseBlockImpl.add(baseLineImpl);
					}
				}
				i++;
			}
			i = 0;
			size = this.childBlocks.size();
			while (true)
			{
				if (i >= size)
				{
					break;
				}
				if (RTree.intersects(this.childBlocks.getChild(i), r))
				{
					BaseBlockImpl block = (BaseBlockImpl)this.childBlocks.getChild(i);
					// Children are cropped recursively with the same region and added to the
					// result through addChild, which widens its bounds.
					Block block2 = block.crop(r);
					if (block2 != BaseBlockImpl.emptyBlockList)
					{
						baseBlockImpl.addChild(block2);
					}
				}
				i++;
			}
			return baseBlockImpl;
		}

		public float endxpos()
		{
			return this.endX;
		}

		public float endypos()
		{
			return this.endY;
		}

		[LineNumberTable(new byte[]
		{
			116, 
			105, 109, 
			50, 200, 
			114, 51, 
			198
		})]
		public virtual void getAllLines(Collection c)
		{
			int num;
			int num2;
			// Once a block has children, only their lines are collected and its own lines are
			// skipped; a block with 2 own lines and one child holding 3 adds 3.
			if (this.getChildCnt() > 0)
			{
				num = 0;
				num2 = this.getChildCnt();
				while (true)
				{
					if (num >= num2)
					{
						break;
					}
					((BaseBlockImpl)this.getChild(num)).getAllLines(c);
					num++;
				}
			}
			else
			{
				num = 0;
				num2 = this.lines.size();
				while (true)
				{
					if (num >= num2)
					{
						break;
					}
					c.add(this.lines.get(num));
					num++;
				}
			}
		}

		public virtual float getAvgLineThickness()
		{
			return 10f;
		}

		public RectImpl getBoundingRectangle()
		{
			return this.rect;
		}

		[LineNumberTable(162)]
		public Block getChild(int i)
		{
			return this.childBlocks.getChild(i);
		}

		[LineNumberTable(158)]
		public int getChildCnt()
		{
			return this.childBlocks.size();
		}

		[LineNumberTable(new byte[]
		{
			160, 64, 
			118, 103, 
			174, 98, 
			117, 55, 
			198, 130
		})]
		public BaseLineImpl getFirstLine()
		{
			// The cached line is used only while own lines exist; otherwise children are tried in
			// list order until one yields a line, and null comes back when none does.
			if (this.lines.size() > 0 && this.firstLine != null)
			{
				return this.firstLine;
			}
			if (this.childBlocks.size() <= 0)
			{
				return null;
			}
			BaseLineImpl baseLineImpl = null;
			int num = 0;
			int size = this.childBlocks.size();
			while (true)
			{
				if (num >= size || baseLineImpl != null)
				{
					break;
				}
				baseLineImpl = ((BaseBlockImpl)this.childBlocks.getChild(num)).getFirstLine();
				num++;
			}
			return baseLineImpl;
		}

		[LineNumberTable(new byte[]
		{
			160, 81, 
			118, 103, 
			174, 98, 
			117, 55, 
			198, 130
		})]
		public virtual BaseLineImpl getLastLine()
		{
			// Mirrors getFirstLine but walks the children from the last one back.
			if (this.lines.size() > 0 && this.lastLine != null)
			{
				return this.lastLine;
			}
			if (this.childBlocks.size() <= 0)
			{
				return null;
			}
			BaseLineImpl baseLineImpl = null;
			int num = this.childBlocks.size() - 1;
			while (true)
			{
				if (num <= -1 || baseLineImpl != null)
				{
					break;
				}
				baseLineImpl = ((BaseBlockImpl)this.childBlocks.getChild(num)).getLastLine();
				num += -1;
			}
			return baseLineImpl;
		}

		[LineNumberTable(139)]
		public Line getLine(int i)
		{
			return this.lines.get(i);
		}

		[LineNumberTable(212)]
		public virtual int getLineCnt()
		{
			return this.lines.size();
		}

		[LineNumberTable(new byte[]
		{
			160, 103, 
			105, 98, 
			109, 52, 
			198, 130
		})]
		public virtual int getTotalLineCnt()
		{
			// Counts follow getAllLines: a parent's own lines are not counted, only the recursive
			// totals of its children.
			if (this.getChildCnt() <= 0)
			{
				return this.getLineCnt();
			}
			int num = 0;
			int num2 = 0;
			int childCnt = this.getChildCnt();
			while (true)
			{
				if (num2 >= childCnt)
				{
					break;
				}
				num += ((BaseBlockImpl)this.getChild(num2)).getTotalLineCnt();
				num2++;
			}
			return num;
		}

		public float height()
		{
			// Bounds come from the fields, so an unbounded empty block gives a large negative
			// height.
			return (float)(this.endY - this.startY);
		}

		public bool isBounded()
		{
			return this.rect != null;
		}

		[LineNumberTable(428)]
		public bool isRotationLayer()
		{
			return this is RotationLayer;
		}

		public bool isType(int i)
		{
			// All requested bits must be set: isType(3) is true only when both TYPE_BOUNDED and
			// TYPE_PARENT are present.
			return (this.type & i) == i;
		}

		public virtual void joinLines()
		{
		}

		[LineNumberTable(new byte[]
		{
			161, 113, 
			135, 140, 
			74, 98, 
			98
		})]
		[Throws(new string[]
		{
			"java.io.IOException"
		})]
		public virtual void pipe(OutputHandler oh, LayoutParameters lp)
		{
			// endBlock sits in the finally block so the handler sees a matching end call even when
			// writeBlock throws.
			oh.startBlock(this);
			try
			{
				BlockLayout.writeBlock(this, oh, lp);
			}
			finally
			{
				oh.endBlock(this);
			}
		}

		[LineNumberTable(new byte[]
		{
			160, 245, 
			111, 50, 
			166
		})]
		public virtual void unroll(BlockList bl, int i)
		{
			// Copies this block's children into bl at consecutive indexes starting at i; they are
			// not removed from this block.
			int num = 0;
			int num2 = i;
			int childCnt = this.getChildCnt();
			while (true)
			{
				if (num >= childCnt)
				{
					break;
				}
				bl.addChild(num2++, this.getChild(num));
				num++;
			}
		}

		public float xpos()
		{
			return this.startX;
		}

		public float ypos()
		{
			return this.startY;
		}

		public virtual Comparator getOrderingSpec()
		{
			return this.orderingSpec;
		}

		[LineNumberTable(new byte[]
		{
			44, 232, 
			11, 107, 
			107, 107, 
			235, 72, 
			109, 237, 
			106, 135, 
			99, 103, 
			108, 108, 
			108, 140, 
			135
		})]
		protected internal BaseBlockImpl(Comparator c, RectImpl ri)
		{
			this.startX = 2.1474836E+09f;
			this.endX = -2.1474836E+09f;
			this.startY = 2.1474836E+09f;
			this.endY = -2.1474836E+09f;
			this.lines = new LineList(16);
			this.childBlocks = new BlockList(16);
			this.orderingSpec = c;
			// A rectangle sets the type to TYPE_BOUNDED alone and replaces the sentinels with its
			// corners.
			if (ri != null)
			{
				this.type = TYPE_BOUNDED;
				this.startX = ri.x;
				this.endX = ri.x2;
				this.startY = ri.y;
				this.endY = ri.y2;
				this.rect = ri;
			}
		}

		[LineNumberTable(new byte[]
		{
			161, 14, 
			104, 119, 
			119, 119, 
			159, 0
		})]
		internal virtual void ExpandBounds(Region region)
		{
			if (!this.isBounded())
			{
				// The bottom edge is computed as ypos plus height, not from endypos, and the whole
				// step is skipped for bounded blocks.
				this.startX = java.lang.Math.min(this.startX, region.xpos());
				this.endX = java.lang.Math.max(this.endX, region.endxpos());
				this.startY = java.lang.Math.min(this.startY, region.ypos());
				this.endY = java.lang.Math.max(this.endY, (float)(region.ypos() + region.height()));
			}
		}

		[LineNumberTable(new byte[]
		{
			161, 198, 
			109, 159, 
			4, 102, 
			106, 132, 
			103, 194, 
			130, 104, 
			226, 49, 
			233, 84, 
			103
		})]
		private static int InsertLine(LineList lines, BaseLineImpl line, Comparator comparator)
		{
			// Scans for the first existing line that compares greater and inserts before it; with
			// lines A and C and a new B, the result is A, B, C at index 1.
			int i = 0;
			int size = lines.size();
			while (true)
			{
				if (i >= size)
				{
					break;
				}
				switch (comparator.compare(lines.get(i), line))
				{
				// On an equal line at index i the new line goes to i+1, so with equal lines B1, B2
				// a new equal B3 lands between them.
				case 0:
					if (i + 1 < size)
					{
						lines.add(i + 1, line);
						return i + 1;
					}
					lines.add(line);
					return size;
				case 1:
					lines.add(i, line);
					return i;
				}
				i++;
			}
			// Reached when no line compares greater or equal, so the new line becomes the last.
			lines.add(line);
			return lines.size() - 1;
		}

		[LineNumberTable(new byte[]
		{
			161, 133, 
			103, 159, 
			160, 74, 
			114, 104, 
			115, 233, 
			61, 230, 
			69, 123, 
			116, 62, 
			166
		})]
		private string Describe(string indent)
		{
			StringBuffer stringBuffer = new StringBuffer(indent);
			// Header shows class name, bounded flag, type bits and the four bounds; own lines
			// follow, then each child described with the indent extended by "    |".
			stringBuffer.append(new StringBuilder().append(this.getClass().getName()).append(" (bounded:").append(this.isBounded()).append(", t").append(this.type).append(", x").append(this.xpos()).append(", ex").append(this.endxpos()).append(", y").append(this.ypos()).append(", ey").append(this.endypos()).append(" ):\n").toString());
			int i = 0;
			int size = this.lines.size();
			while (true)
			{
				if (i >= size)
				{
					break;
				}
				stringBuffer.append(indent);
				stringBuffer.append(this.lines.get(i));
				stringBuffer.append('\n');
				i++;
			}
			string str = indent + "    |";
			i = 0;
			size = this.childBlocks.size();
			while (true)
			{
				if (i >= size)
				{
					break;
				}
				stringBuffer.append(((BaseBlockImpl)this.childBlocks.getChild(i)).Describe(str));
				i++;
			}
			return stringBuffer.toString();
		}

		[LineNumberTable(new byte[]
		{
			161, 109, 
			108
		})]
		[Throws(new string[]
		{
			"java.io.IOException"
		})]
		public virtual void pipe(OutputHandler oh)
		{
			this.pipe(oh, LayoutParameters.DEFAULT_PARAMETERS);
		}

		[LineNumberTable(new byte[]
		{
			161, 160, 
			135, 117, 
			137, 109, 
			110, 107, 
			117, 233, 
			60, 230, 
			73, 104, 
			142, 108, 
			109, 53, 
			198, 140
		})]
		public static void DoNothing()
		{
		}

		public static void printBlock(BaseBlockImpl bbi, int i, StringBuffer sb)
		{
			// Indents by i spaces and a bar at the start and after each newline; children are
			// printed 5 columns further in, and a dashed line closes the block, with another after
			// its children.
			string text = bbi.ToString();
			int num = 0;
			while (true)
			{
				if (num >= i)
				{
					break;
				}
				sb.append(' ');
				num++;
			}
			sb.append('|');
			num = 0;
			int num2 = text.Length;
			while (true)
			{
				if (num >= num2)
				{
					break;
				}
				sb.append(text[num]);
				if (text[num] == '\n')
				{
					int num3 = 0;
					while (true)
					{
						if (num3 >= i)
						{
							break;
						}
						sb.append(' ');
						num3++;
					}
					sb.append('|');
				}
				num++;
			}
			if (bbi.getChildCnt() == 0)
			{
				sb.append("---------\n");
				return;
			}
			sb.append("---------\n");
			int childCnt = bbi.getChildCnt();
			num = 0;
			while (true)
			{
				if (num >= childCnt)
				{
					break;
				}
				printBlock(bbi.getChild(num) as BaseBlockImpl, i + 5, sb);
				num++;
			}
			sb.append("---------\n");
		}

		[LineNumberTable(519)]
		public override string ToString()
		{
			return this.Describe("");
		}

		public float width()
		{
			return (float)(this.endX - this.startX);
		}

		[LineNumberTable(new byte[]
		{
			159, 167, 
			111, 143
		})]
		static BaseBlockImpl()
		{
			// Order matters: log must exist before debugEnabled reads it.
			BaseBlockImpl.log = LoggingRegistry.getLog(ClassLiteral<BaseBlockImpl>.Value);
			BaseBlockImpl.debugEnabled = BaseBlockImpl.log.isDebugEnabled();
			BaseBlockImpl.emptyBlockList = new BlockList();
		}

		[LineNumberTable(new byte[]
		{
			37, 
			106, 103
		})]
		protected internal BaseBlockImpl(Line l, Comparator c) : this(c, null)
		{
			// Chained through the rectangle-less constructor, so the block starts unbounded and
			// its box grows to this first line.
			this.add(l);
		}

		[LineNumberTable(new byte[]
		{
			59, 
			104
		})]
		protected internal BaseBlockImpl(Comparator c) : this(c, null)
		{
		}

		public LineList getLineList()
		{
			return this.lines;
		}

		[LineNumberTable(135)]
		public List getLines()
		{
			return this.lines.asList();
		}

		[LineNumberTable(154)]
		public Block removeChild(int i)
		{
			return this.childBlocks.removeChild(i);
		}

		public virtual float getSpaceWidth()
		{
			return 2.1474836E+09f;
		}

		[LineNumberTable(new byte[]
		{
			160, 191, 
			107
		})]
		public virtual void removeAllChildren()
		{
			this.childBlocks.clear();
		}

		[LineNumberTable(new byte[]
		{
			160, 195, 
			107, 114
		})]
		public virtual void removeAllLines()
		{
			this.lines.clear();
			// Clears the line caches, but the bounds keep their old values until RecalculateBounds
			// runs.
			this.lastLine = null;
			this.firstLine = null;
		}

		[LineNumberTable(318)]
		public virtual Line removeLine(int i)
		{
			// Because InsertLine keeps the list sorted, index 0 and the last index hold the new
			// first and last lines; the bounds are not shrunk.
			Line removed = this.lines.remove(i);
			if (removed == firstLine)
			{
				this.firstLine = this.lines.size() > 0 ? this.lines.get(0) : null;
			}
			if (removed == lastLine)
			{
				this.lastLine = this.lines.size() > 0 ? this.lines.get(this.lines.size() - 1) : null;
			}
			return removed;
		}

		[LineNumberTable(new byte[]
		{
			160, 228, 
			109, 50, 
			166
		})]
		public virtual void addAllLines(List l)
		{
			// Each element is cast to Line and passes through add, so the list order is not kept.
			int num = 0;
			int size = l.size();
			while (true)
			{
				if (num >= size)
				{
					break;
				}
				this.add((Line)l.get(num));
				num++;
			}
		}

		public void addType(int i)
		{
			// Flags only accumulate; nothing in this type clears a bit once set.
			this.type |= i;
		}

		public int getType()
		{
			return this.type;
		}

		[LineNumberTable(467)]
		public virtual float area()
		{
			return (float)(this.height() * this.width());
		}

		[LineNumberTable(new byte[]
		{
			161, 126, 
			107, 103, 
			103
		})]
		[Throws(new string[]
		{
			"java.io.IOException"
		})]
		public virtual string _getOutput()
		{
			// Pipes with the default layout parameters into a target that writes into the buffer,
			// then returns the collected text.
			StringBuffer stringBuffer = new StringBuffer(256);
			OutputTarget outputTarget = new OutputTarget(stringBuffer);
			this.pipe(outputTarget);
			return stringBuffer.toString();
		}

		[LineNumberTable(new byte[]
		{
			161, 187, 
			108
		})]
		public void sortChildren(Comparator c)
		{
			// Reorders children only; the bounds and the cached first and last lines are
			// unaffected.
			this.childBlocks.sortChildren(c);
		}
	}
}
