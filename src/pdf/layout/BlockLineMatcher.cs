/*
 * Decides whether a text unit belongs to a horizontal line, and whether a line belongs to a
 * horizontal text block, by comparing positions after rotating them into one frame. Each test
 * copies coordinates into four scratch points and rotates each point with the shared rotator,
 * using width and height values read from the layout. It then compares the rotated coordinates.
 * AttachesUnit calls IsVerticallyAligned first and then measures the vertical gap. AcceptsLine
 * runs the base check, a thickness check, a horizontal overlap check, and a spacing check against
 * the block's first or last line. Every call overwrites the scratch points, so one instance should
 * not run two tests at once.
 */
using com.fenbebex.pdf;
using IKVM.Attributes;
using IKVM.Runtime;
using System;
using System.Runtime.CompilerServices;
namespace com.fenbebex.pdf.layout
{
	/// <summary>
	/// Line-attachment rule whose tests compare rotated coordinates instead of raw page
	/// coordinates.
	/// </summary>
	[SourceFile("SourceFile")]
	[Modifiers(Modifiers.Super)]
	[InnerClass(null, Modifiers.Private)]
	internal sealed class BlockLineMatcher : LineAttachRule
	{
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal BlockLayout layout;
		/// <summary>
		/// Rotator shared by every test on this instance; RotatorOf hands it out.
		/// </summary>
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private VariableRotator rotator;
		/// <summary>
		/// Scratch points reused across calls; their values only matter inside the method that just
		/// set them.
		/// </summary>
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private SimplePointImpl startPoint;
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private SimplePointImpl endPoint;
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private SimplePointImpl lineStart;
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private SimplePointImpl lineEnd;
		/// <summary>
		/// Forwards to the private constructor; the filter argument is not used.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(2347)]
		[Modifiers(Modifiers.Synthetic)]
		internal BlockLineMatcher(BlockLayout layout, OverlapBlockFilter filter) : this(layout)
		{
		}
		[Modifiers(Modifiers.Static | Modifiers.Synthetic)]
		[LineNumberTable(2347)]
		internal static VariableRotator RotatorOf(BlockLineMatcher matcher)
		{
			return matcher.rotator;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			168,
			185,
			111,
			107,
			107,
			107,
			107
		})]
		private BlockLineMatcher(BlockLayout layout)
		{
			this.layout = layout;
			this.rotator = new VariableRotator();
			this.startPoint = new SimplePointImpl();
			this.endPoint = new SimplePointImpl();
			this.lineStart = new SimplePointImpl();
			this.lineEnd = new SimplePointImpl();
		}
		/// <summary>
		/// Rotates the unit's baseline start and the line's start. The two count as aligned when
		/// their vertical spans, each running from the rotated y plus the item's own height,
		/// overlap by more than half as calcOverlapPct measures it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			169,
			2,
			127,
			2,
			159,
			28,
			119,
			159,
			28
		})]
		public bool IsVerticallyAligned(TextUnitImpl unit, HorizontalLine line)
		{
			this.startPoint.set(unit.getBaseline().StartX(), unit.getBaseline().StartY());
			this.rotator.rotate(this.startPoint, ByteCodeHelper.f2i(BlockLayout.GetPageEnvelope(this.layout).width()), ByteCodeHelper.f2i(BlockLayout.GetPageAperture(this.layout).height()));
			this.lineStart.set(line.xpos(), line.ypos());
			this.rotator.rotate(this.lineStart, ByteCodeHelper.f2i(BlockLayout.GetPageZone(this.layout).width()), ByteCodeHelper.f2i(BlockLayout.GetPageBorder(this.layout).height()));
			return AbstractPage.calcOverlapPct(this.startPoint.ypos(), (float)(this.startPoint.ypos() + unit.height()), this.lineStart.ypos(), (float)(this.lineStart.ypos() + line.height())) > 0.5f;
		}
		/// <summary>
		/// Returns true only when the unit is vertically aligned with the line, has a line height
		/// close to the line's thickness, and lies within the spacing threshold on either side of
		/// it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			168,
			197,
			127,
			17,
			127,
			2,
			159,
			28,
			119,
			159,
			28,
			120,
			159,
			15,
			127,
			2,
			159,
			28,
			119,
			159,
			28,
			120,
			191,
			15,
			226,
			69
		})]
		public override bool AttachesUnit(TextUnitImpl unit, HorizontalLine line)
		{
			bool result = false;
			if (this.IsVerticallyAligned(unit, line))
			{
				// Tolerance is one eighth of the unit's line height, so a line height of 8 allows
				// thicknesses within 1 of it.
				if (BasePageImpl.isApproxEqual(unit.lineHeight(), line.thickness(), unit.lineHeight() * 0.125f))
				{
					this.startPoint.set(unit.getBaseline().StartX(), unit.getBaseline().StartY());
					this.rotator.rotate(this.startPoint, ByteCodeHelper.f2i(BlockLayout.GetPageBounds(this.layout).width()), ByteCodeHelper.f2i(BlockLayout.GetPageArea(this.layout).height()));
					this.lineEnd.set(line.xpos(), line.endypos());
					this.rotator.rotate(this.lineEnd, ByteCodeHelper.f2i(BlockLayout.GetPageExtent(this.layout).width()), ByteCodeHelper.f2i(BlockLayout.GetPageRegion(this.layout).height()));
					// If the unit's rotated start has a larger y than the line's rotated end,
					// attach only when that gap is below the unit's space threshold times the
					// layout's line-space factor.
					if (this.startPoint.ypos() > this.lineEnd.ypos())
					{
						result = ((float)(this.startPoint.ypos() - this.lineEnd.ypos()) < unit.getSpaceThreshold() * BlockLayout.GetLineSpaceFactor(this.layout));
					}
					else
					{
						// Otherwise compare the unit's baseline end with the line's start.
						// Touching or overlapping positions attach directly, and a gap attaches
						// under the same threshold as above.
						this.endPoint.set(unit.getBaseline().StartX(), unit.getBaseline().EndY());
						this.rotator.rotate(this.endPoint, ByteCodeHelper.f2i(BlockLayout.GetPageSize(this.layout).width()), ByteCodeHelper.f2i(BlockLayout.GetPageFrame(this.layout).height()));
						this.lineStart.set(line.xpos(), line.ypos());
						this.rotator.rotate(this.lineStart, ByteCodeHelper.f2i(BlockLayout.GetPageLimits(this.layout).width()), ByteCodeHelper.f2i(BlockLayout.GetPageOutline(this.layout).height()));
						result = (this.endPoint.ypos() >= this.lineStart.ypos() || (float)(this.lineStart.ypos() - this.endPoint.ypos()) < unit.getSpaceThreshold() * BlockLayout.GetLineSpaceFactor(this.layout));
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Accepts a line into a block only after four checks pass in order: the base rule, a
		/// thickness equal to the block's average, at least 65% horizontal overlap, and spacing
		/// within 2 of what CalcLineSpacing reports for the neighbouring line.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			168,
			226,
			140,
			149,
			119,
			159,
			28,
			119,
			159,
			28,
			119,
			159,
			28,
			119,
			159,
			28,
			191,
			27,
			120,
			159,
			19,
			140,
			119,
			159,
			28
		})]
		public override bool AcceptsLine(HorizontalLine line, HorizontalTextBlock block)
		{
			if (!base.AcceptsLine(line, block))
			{
				return false;
			}
			if (!BlockLayout.AreCoordinatesEqual(line.height(), block.getAvgLineThickness()))
			{
				return false;
			}
			this.startPoint.set(block.xpos(), block.ypos());
			this.rotator.rotate(this.startPoint, ByteCodeHelper.f2i(BlockLayout.GetPageSpan(this.layout).width()), ByteCodeHelper.f2i(BlockLayout.GetPageBox(this.layout).height()));
			this.endPoint.set(block.endxpos(), block.ypos());
			this.rotator.rotate(this.endPoint, ByteCodeHelper.f2i(BlockLayout.GetPageMargins(this.layout).width()), ByteCodeHelper.f2i(BlockLayout.GetPageCanvas(this.layout).height()));
			this.lineStart.set(line.xpos(), line.ypos());
			this.rotator.rotate(this.lineStart, ByteCodeHelper.f2i(BlockLayout.GetPageSurface(this.layout).width()), ByteCodeHelper.f2i(BlockLayout.GetPageRect(this.layout).height()));
			this.lineEnd.set(line.endxpos(), line.ypos());
			this.rotator.rotate(this.lineEnd, ByteCodeHelper.f2i(BlockLayout.GetPageDimensions(this.layout).width()), ByteCodeHelper.f2i(BlockLayout.GetPageCorners(this.layout).height()));
			if (AbstractPage.calcOverlapPct(this.lineStart.xpos(), this.lineEnd.xpos(), this.startPoint.xpos(), this.endPoint.xpos()) < 0.65f)
			{
				return false;
			}
			// A line whose rotated y exceeds the block's start is measured against the block's
			// first line. Otherwise the block's last line is measured against this line.
			if (this.lineStart.ypos() > this.startPoint.ypos())
			{
				return java.lang.Math.abs(BlockLayout.CalcLineSpacing(this.lineStart.ypos(), this.startPoint.ypos(), line, block.getFirstLine())) <= 2f;
			}
			// endPoint is reused for the last line's start because the block's end point is no
			// longer needed.
			HorizontalLine lastLine = (HorizontalLine)block.getLastLine();
			this.endPoint.set(lastLine.xpos(), lastLine.ypos());
			this.rotator.rotate(this.endPoint, ByteCodeHelper.f2i(BlockLayout.GetPageTarget(this.layout).width()), ByteCodeHelper.f2i(BlockLayout.GetPageFootprint(this.layout).height()));
			return java.lang.Math.abs(BlockLayout.CalcLineSpacing(this.endPoint.ypos(), this.lineStart.ypos(), lastLine, line)) <= 2f;
		}
	}
}
