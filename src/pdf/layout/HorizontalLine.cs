/*
 * Keeps a line's units in the order chosen by insertionIndex and tracks the largest ascent and
 * line height, plus a running ascent sum, as units arrive. When the line is piped out, a unit with
 * the same char code as the previous one and a baseline overlap above 0.3 is dropped; otherwise
 * whitespace is written from the gap to the previous unit. That gap is weighed against a line-wide
 * space threshold taken from the first clear jump among the sorted gaps between neighbours, and
 * the threshold is cached until the unit count changes. Lines also compare by head y position and
 * check, with any merged source lines, whether another line lies on the same line.
 */
using System;

using com.fenbebex.util.logging;

namespace com.fenbebex.pdf.layout
{

public class HorizontalLine : BaseLineImpl {
    private float ascentSum;
    private SpaceThresholdCache spaceThresholdCache;
    private float maxAscent;
    protected internal float maxThickness;
    private static Log log;
    private static bool debugEnabled;

    static  HorizontalLine()
    {
        BaseLineImpl.EnsureInitialized();
        HorizontalLine.log = LoggingRegistry.getLog(ikvm.runtime.Util.getClassFromTypeHandle(typeof(HorizontalLine).TypeHandle));
        HorizontalLine.debugEnabled = HorizontalLine.log.isDebugEnabled();
    }

    /// <summary>
    /// Remembers the threshold together with the unit count it was computed for.
    /// </summary>
    private sealed class SpaceThresholdCache
    {
        internal int unitCount;
        internal float threshold;
    }

	/// <summary>
	/// Positive when hl1's y position is greater than hl2's.
	/// </summary>
	public static float findVerticalDistance(HorizontalLine hl1, HorizontalLine hl2)
	{
		return (float)(hl1.ypos() - hl2.ypos());
	}

	public HorizontalLine(TextUnitImpl tui) : base(tui)
	{
		this.spaceThresholdCache = new SpaceThresholdCache();
	}

	/// <summary>
	/// Recomputes only when the unit count differs from the cached one, so repeated calls during
	/// one pipe cost a single computation.
	/// </summary>
	internal virtual float GetSpaceThreshold()
	{
		if (this.getTextUnitCnt() != this.spaceThresholdCache.unitCount)
		{
			this.spaceThresholdCache.unitCount = this.getTextUnitCnt();
			this.spaceThresholdCache.threshold = this.ComputeSpaceThreshold();
		}
		return this.spaceThresholdCache.threshold;
	}

	public override float thickness()
	{
		return this.maxThickness;
	}

	[Obsolete]
	public virtual bool interleaves(HorizontalLine hl)
	{
		return this.interleaves(hl, 0.85f);
	}

	/// <summary>
	/// Sorts values in place and takes the upper middle for even lengths: [4, 1, 3, 2] gives 3.
	/// </summary>
	internal virtual double Median(double[] values)
	{
		java.util.Arrays.sort(values);
		return values[values.Length / 2];
	}

	private HorizontalLine()
	{
		this.ascentSum = 0f;
		this.spaceThresholdCache = new SpaceThresholdCache();
		this.maxAscent = 0f;
	}

	/// <summary>
	/// Returns the first distance that is at least double the previous distinct distance and whose
	/// value times 5.75 exceeds the median width. Example: distances [1, 1.2, 4] with median width
	/// 5 give 4, because 4/1.2 ≈ 3.3 and 4·5.75 = 23 &gt; 5. If no distance qualifies, the
	/// result is double.MaxValue. Dividing by at least double.Epsilon avoids dividing by zero.
	/// </summary>
	internal virtual double FindJump(double[] sorted, double medianWidth)
	{
		for (int i = 1; i < sorted.Length; i++)
		{
			if (sorted[i] != sorted[i - 1]
				&& sorted[i] / java.lang.Math.abs(java.lang.Math.max(sorted[i - 1], double.Epsilon)) >= 2d
				&& sorted[i] * 5.75 > medianWidth)
			{
				return sorted[i];
			}
		}
		return double.MaxValue;
	}

	/// <summary>
	/// Same char code plus a baseline overlap above 0.3 counts as a repeat, so pipe skips it and
	/// interleaves ignores it.
	/// </summary>
	private static bool IsDuplicate(TextUnitImpl tui1, TextUnitImpl tui)
	{
		return tui1.charCode == tui.charCode && tui1.calcBaselineOverlapPct(tui) > 0.3f;
	}

	/// <summary>
	/// Passes the gap from the previous unit, the line threshold, and 1.25 times the larger unit
	/// threshold: unit thresholds 2 and 3 give 3.75.
	/// </summary>
	private void WriteSpacing(TextUnitImpl tui1, TextUnitImpl tui, OutputHandler oh, LayoutParameters lp)
	{
		BasePageImpl.writeWhitespace(tui.baseline_dist(tui1), this.GetSpaceThreshold(), (float)(java.lang.Math.max(tui.getSpaceThreshold(), tui1.getSpaceThreshold()) * 1.25f), lp.getSpaceCntLimit(), oh);
	}

	/// <summary>
	/// One gap per neighbouring pair in line order, so n units give n - 1 values; fewer than two
	/// units give an empty array.
	/// </summary>
	internal virtual double[] GetBaselineDistances()
	{
		int textUnitCnt = this.getTextUnitCnt();
		if (textUnitCnt < 2)
		{
			return new double[0];
		}
		double[] distances = new double[textUnitCnt - 1];
		TextUnitImpl tui = this.head();
		for (int i = 1; i < textUnitCnt; i++)
		{
			TextUnitImpl previous = tui;
			tui = (TextUnitImpl) this.getTextUnit(i);
			distances[i - 1] = previous.baseline_dist(tui);
		}
		return distances;
	}

	internal virtual double[] GetWidths()
	{
		double[] widths = new double[this.getTextUnitCnt()];
		for (int i = 0; i < widths.Length; i++)
		{
			widths[i] = this.getTextUnit(i).width();
		}
		return widths;
	}

	/// <summary>
	/// Sorts the gaps, takes the median unit width, and uses the first jump from FindJump as the
	/// threshold.
	/// </summary>
	private float ComputeSpaceThreshold()
	{
		if (this.getTextUnitCnt() < 2)
		{
			return this.head().getSpaceThreshold();
		}
		double[] distances = this.GetBaselineDistances();
		java.util.Arrays.sort(distances);
		double jump = this.FindJump(distances, this.Median(this.GetWidths()));
		// Gaps of one size only, as between labels set apart, show no jump: the head unit's own
		// threshold then tells word spaces, as for a single unit.
		return (float)(jump == double.MaxValue ? this.head().getSpaceThreshold() : jump);
	}

	/// <summary>
	/// Scans from the end and returns the slot after the last unit whose baseline_cmp against tui
	/// is zero or more, or 0 if none is. A unit that belongs at the end costs one comparison.
	/// </summary>
	public virtual int insertionIndex(TextUnitImpl tui)
	{
		for (int i = this.units.Size() - 1; i > -1; i--)
		{
			if (this.units.ItemAt(i).baseline_cmp(tui) >= 0)
			{
				return i + 1;
			}
		}
		return 0;
	}

	[Obsolete]
	public virtual bool interleaves(HorizontalLine hl, float f)
	{
		if (AbstractPage.calcOverlap(this.xpos(), this.endxpos(), hl.xpos(), hl.endxpos()) == 0f)
		{
			return false;
		}
		if (this.insertionIndex(hl.units.ItemAt(hl.getTextUnitCnt() - 1)) == 0)
		{
			return false;
		}
		if (this.insertionIndex(hl.head()) >= this.getTextUnitCnt())
		{
			return false;
		}
		int textUnitCnt = hl.getTextUnitCnt();
		for (int i = 0; i < textUnitCnt; i++)
		{
			TextUnitImpl other = hl.units.ItemAt(i);
			int index = this.insertionIndex(other);
			if (index >= this.getTextUnitCnt())
			{
				return false;
			}
			TextUnitImpl tui = (TextUnitImpl) this.getTextUnit(index);
			if (AbstractPage.calcOverlapPct(other.xpos(), other.endxpos(), tui.xpos(), tui.endxpos()) >= f)
			{
				return true;
			}
			if (index > 0)
			{
				TextUnitImpl tui2 = (TextUnitImpl) this.getTextUnit(index - 1);
				if (!HorizontalLine.IsDuplicate(other, tui2) && AbstractPage.calcOverlapPct(other.xpos(), other.endxpos(), tui2.xpos(), tui2.endxpos()) >= f)
				{
					return true;
				}
			}
		}
		return false;
	}

	protected internal override BaseLineImpl emptyInstance()
	{
		return new HorizontalLine();
	}

	public override float ascent()
	{
		return this.maxAscent;
	}

	/// <summary>
	/// Requires hl to be on the same line as this line and as every line previously merged into it.
	/// </summary>
	internal virtual bool IsOnSameLineWithAll(HorizontalLine hl)
	{
		if (!BlockLayout.isOnSameLine( this,  hl))
		{
			return false;
		}
		if (this.mergeSources != null)
		{
			int num = this.mergeSources.size();
			for (int i = 0; i < num; i++)
			{
				if (!BlockLayout.isOnSameLine( hl,  this.mergeSources.get(i)))
				{
					return false;
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Only ascentSum is reduced; maxAscent and maxThickness keep their values.
	/// </summary>
	protected internal override void removed(TextUnitImpl tui)
	{
		this.ascentSum = this.ascentSum - tui.getAscent();
	}

	/// <summary>
	/// tui2 is the previous unit: a duplicate of it is suppressed, otherwise spacing is written
	/// before tui1 is output.
	/// </summary>
	protected internal override bool checkWriteChar(OutputHandler oh, TextUnitImpl tui1, TextUnitImpl tui2, LayoutParameters lp)
	{
		if (tui2 != null)
		{
			if (HorizontalLine.IsDuplicate(tui1, tui2))
			{
				return false;
			}
			this.WriteSpacing(tui1, tui2, oh, lp);
		}
		return true;
	}

	/// <summary>
	/// Updates the ascent sum and the running maxima before inserting at the slot chosen by
	/// insertionIndex.
	/// </summary>
	protected internal override void doInsert(TextUnitImpl tui)
	{
		this.ascentSum = this.ascentSum + tui.getAscent();
		if (tui.lineHeightValue > this.maxThickness)
		{
			this.maxThickness = tui.lineHeightValue;
		}
		if (tui.getAscent() > this.maxAscent)
		{
			this.maxAscent = tui.getAscent();
		}
		this.add(this.insertionIndex(tui), tui);
	}

	/// <summary>
	/// A higher head y sorts first: head y 10 against 20 returns 1, placing this line after the
	/// other.
	/// </summary>
	public virtual int compareTo(object obj)
	{
		float @float = ((HorizontalLine) obj).head().ypos();
		if (this.head().ypos() < @float)
		{
			return 1;
		}
        if (this.head().ypos() > @float)
        {
            return -1;
        }
		return 0;
	}

	public static void Initialize()
	{
	}
}
}
