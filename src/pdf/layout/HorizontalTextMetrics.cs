/*
 * Supplies the geometry used to lay out upright text units: positions, sizes, ordering, gaps and
 * overlap fractions, all read from a unit's baseline and its ascent and descent. It also decides
 * whether a unit is underlined or struck through. To do that it searches an interval tree of drawn
 * lines by the unit's x span, skips lines already in usedLines, and accepts a GLine that sits in a
 * band derived from the unit's metrics. The class has no instance state, so one shared Instance
 * serves every unit.
 */
using com.fenbebex.util;
using java.lang;
using java.util;
using IKVM.Attributes;

namespace com.fenbebex.pdf.layout
{
	
	internal sealed class HorizontalTextMetrics : java.lang.Object, TextUnitImpl.TextUnitMetrics
	{
		[Modifiers(Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
		public static void EnsureInitialized()
		{
		}
		
		/// <summary>
		/// Builds the single shared Instance. The constructor is private, so callers can only use
		/// this object.
		/// </summary>
		[LineNumberTable(137)]
		static HorizontalTextMetrics()
		{
			Instance = new HorizontalTextMetrics();
		}
		
		[LineNumberTable(139), Modifiers(Modifiers.Private)]
		private HorizontalTextMetrics()
		{
		}
		
		[LineNumberTable(158)]
		public float ypos(TextUnitImpl unit)
		{
			return  unit.baseline.originY;
		}
		
		[LineNumberTable(142)]
		public float width(TextUnitImpl unit)
		{
			// The length along x from the baseline's start to its end. A baseline whose endX lies
			// before originX gives a negative width.
			return (float) (unit.baseline.endX - unit.baseline.originX);
		}
		
		[LineNumberTable(146)]
		public float endypos(TextUnitImpl unit)
		{
			// The top of the unit is the baseline y plus the ascent, so originY 100 with ascent 10
			// gives 110.
			return (float) (unit.baseline.originY + unit.ascent);
		}
		
		[LineNumberTable(150)]
		public float xpos(TextUnitImpl unit)
		{
			return  unit.baseline.originX;
		}
		
		[LineNumberTable(154)]
		public float endxpos(TextUnitImpl unit)
		{
			return  unit.baseline.endX;
		}
		
		[LineNumberTable(162)]
		public float height(TextUnitImpl unit)
		{
			return unit.ascent;
		}
		
		public float getTheta(TextUnitImpl unit)
		{
			return 0.0f;
		}
		
		[LineNumberTable(new byte[]
			{ 120, 120, 98, 120, 130})]
		public int baseline_cmp(TextUnitImpl unit, TextUnitImpl other)
		{
			// Descending by originX: returns 1 when other starts further along.
			if (other.baseline.originX > unit.baseline.originX)
			{
				return 1;
			}
			if (other.baseline.originX < unit.baseline.originX)
			{
				return -1;
			}
			return 0;
		}
		
		[LineNumberTable(180)]
		public float baseline_dist(TextUnitImpl unit, TextUnitImpl other)
		{
			// The gap from unit's end to other's start. endX 50 and originX 53 give 3. Units that overlap
			// give a negative value.
			return (float) (other.baseline.originX - unit.baseline.endX);
		}
		
		[LineNumberTable(184)]
		public float calcBaselineOverlapPct(TextUnitImpl unit, TextUnitImpl other)
		{
			return AbstractPage.calcOverlapPct( unit.baseline.originX,  unit.baseline.endX,  other.baseline.originX,  other.baseline.endX);
		}
		
		[LineNumberTable(new byte[]
			{ 160, 76, 103, 113, 126, 103, 114, 104,
		  223, 32})]
		public bool isUnderlined(TextUnitImpl unit, IntervalTree lines, IntervalTree rects, Set usedLines)
		{
			float num = unit.ypos();
			// The underline band runs from the baseline down by 1.25 descents. With ypos 100 and
			// descent 4 it is 95 to 100, both ends included.
			float num1 = num - unit.descent * 1.25f;
			// The tree is queried only by the unit's x span, so the y band and overlap checks
			// below still have to filter the candidates.
			IntervalTree.LazySearchIterator lazySearchIterator = lines.lazy_search(unit.xpos(), unit.endxpos());
			while (lazySearchIterator.hasNext())
			{
				object @object = lazySearchIterator.next();
				if (@object is GLine)
				{
					// Lines already claimed for another unit are skipped, so one line is not
					// counted twice.
					if (!usedLines.contains(@object))
					{
						GLine gLine = (GLine)@object;
						// The line must lie inside the band, and the x overlap fraction must
						// exceed 0.75 as computed by AbstractPage.calcOverlapPct.
						if (gLine.ypos() >= num1 && gLine.ypos() <= num && AbstractPage.calcOverlapPct(unit.xpos(), unit.endxpos(), gLine.xpos(), gLine.endxpos()) > 0.75f)
						{
							return true;
						}
					}
				}
			}
			return false;
		}
		
		[LineNumberTable(new byte[]
			{ 160, 92, 118, 118, 126, 103, 114, 104,
		  255, 76, 69, 226, 69})]
		public bool isStruckThrough(TextUnitImpl unit, IntervalTree lines, IntervalTree rects, Set usedLines)
		{
			// The strike-through band lies between 0.2 and 0.6 of the ascent above the baseline.
			// With ypos 100 and ascent 10 it is 102 to 106.
			float num = unit.ypos() + 0.2f * unit.ascent;
			float num1 = unit.ypos() + 0.6f * unit.ascent;
			IntervalTree.LazySearchIterator lazySearchIterator = lines.lazy_search(unit.xpos(), unit.endxpos());
			while (lazySearchIterator.hasNext())
			{
				object @object = lazySearchIterator.next();
				if (@object is GLine)
				{
					if (!usedLines.contains(@object))
					{
						GLine gLine = (GLine)@object;
						// The ascent > 0 test comes first, so the division never runs on a zero
						// ascent. The line must also be thin: with ascent 10 its stroke width must
						// stay under 1.8.
						if (unit.ascent > 0.0f && (float)(gLine.getStrokeWidth() / unit.ascent) < 0.18 && gLine.ypos() >= num && gLine.ypos() <= num1 && AbstractPage.calcOverlapPct(unit.xpos(), unit.endxpos(), gLine.xpos(), gLine.endxpos()) > 0.75f)
						{
							return true;
						}
					}
				}
			}
			return false;
		}
		
		[LineNumberTable(226)]
		public float getLinebreakOrigin(TextUnitImpl unit, RotationLayer layer)
		{
			// For upright text the line-break origin is simply the baseline y.
			return this.ypos(unit);
		}
		
		[LineNumberTable(230)]
		public bool isOnSameLine(TextUnitImpl unit, TextUnitImpl other)
		{
			// Two units share a line when their vertical spans overlap by more than 0.5.
			return AbstractPage.calcOverlapPct(unit.ypos(), unit.endypos(), other.ypos(), other.endypos()) > 0.5f;
		}
		
		[Modifiers(Modifiers.Static | Modifiers.Public | Modifiers.Final)]
		public static HorizontalTextMetrics Instance;
	}
}
