using IKVM.Attributes;
using java.util;

namespace com.fenbebex.pdf.layout
{
	/// <summary>
	/// A block of horizontal text lines, or a rectangle-bounded block holding such blocks. Its
	/// lines are kept in the block's ordering, and lines that share a row are joined into one.
	/// </summary>
	[SourceFile("SourceFile")]
	public class HorizontalTextBlock : BaseBlockImpl
	{
		public static void InitializeStatics()
		{
		}

		public HorizontalTextBlock(Comparator c) : base(c)
		{
		}

		/// <summary>
		/// A non-null rect fixes the block's bounds to it.
		/// </summary>
		public HorizontalTextBlock(Comparator c, RectImpl ri) : base(c, ri)
		{
		}

		public HorizontalTextBlock(Line l, Comparator c) : base(l, c)
		{
		}

		/// <summary>
		/// An unbounded block with the same ordering, so cropped content sets its bounds.
		/// </summary>
		protected internal override BaseBlockImpl emptyInstance()
		{
			return new HorizontalTextBlock(orderingSpec);
		}

		/// <summary>
		/// The mean thickness of this block's own lines. A block without lines of its own keeps
		/// the base value.
		/// </summary>
		public override float getAvgLineThickness()
		{
			int count = this.getLineCnt();
			if (count == 0)
			{
				return base.getAvgLineThickness();
			}
			float sum = 0f;
			for (int i = 0; i < count; i++)
			{
				sum += ((BaseLineImpl)this.getLine(i)).thickness();
			}
			return sum / count;
		}

		/// <summary>
		/// Merges each horizontal line into an earlier one that lies on the same row as it and
		/// every line already merged there, unless their glyphs interleave (overprinted text). The
		/// remaining lines are then put back in the block's order.
		/// </summary>
		public override void joinLines()
		{
			int count = this.getLineCnt();
			if (count < 2)
			{
				return;
			}
			ArrayList joined = new ArrayList(count);
			for (int i = 0; i < count; i++)
			{
				BaseLineImpl line = (BaseLineImpl)this.getLine(i);
				bool merged = false;
				if (line is HorizontalLine)
				{
					HorizontalLine candidate = (HorizontalLine)line;
					for (int j = 0; j < joined.size(); j++)
					{
						HorizontalLine target = joined.get(j) as HorizontalLine;
						if (target != null && target.IsOnSameLineWithAll(candidate) && !target.interleaves(candidate))
						{
							target.mergeInto(candidate);
							merged = true;
							break;
						}
					}
				}
				if (!merged)
				{
					joined.add(line);
				}
			}
			if (joined.size() == count)
			{
				return;
			}
			this.removeAllLines();
			for (int i = 0; i < joined.size(); i++)
			{
				this.add((Line)joined.get(i));
			}
		}
	}
}
