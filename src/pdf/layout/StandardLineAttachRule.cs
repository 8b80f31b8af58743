/*
 * Applies the layout's spacing estimate, line space factor and gap searches to decide when a unit
 * joins a horizontal line and when a line joins a horizontal text block. Both tests go through the
 * layout passed in at construction.
 */
using System;
using cli = global::System;
using global::System.Globalization;
using global::System.Reflection;
using global::System.Runtime.CompilerServices;
using global::IKVM.Runtime;
using global::ikvm.runtime;
using global::java.util;
using global::com.fenbebex.util;
using global::com.fenbebex.pdf.layout;
using global::com.fenbebex.pdf;
namespace com.fenbebex.pdf.layout
{
	[global::IKVM.Attributes.SourceFile("SourceFile")]
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Super)]
	[global::IKVM.Attributes.InnerClass(null, global::IKVM.Attributes.Modifiers.Private)]
	internal sealed class StandardLineAttachRule : LineAttachRule
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(2431)]
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Synthetic)]
		internal StandardLineAttachRule(BlockLayout layout, OverlapBlockFilter filter) : this(layout)
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(2431)]
		private StandardLineAttachRule(BlockLayout layout)
		{
			this.layout = layout;
		}
		
		/// <summary>
		/// A line that overlaps the block vertically always passes. Otherwise, with an estimate of
		/// -1, the measured spacing must be within 2: to the block's first line when the line lies
		/// past the block's end, or from the block's last line when it lies before the block's
		/// start. With an estimate, the line may lie at most that far past the block. For an
		/// estimate of 12 and a block endypos of 700, ypos 710 gives 698 and is accepted, while
		/// ypos 715 gives 703 and is rejected.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 169, 44, 114, 110, 124, 110, 188, 162, 110, 127, 0, 110, 191, 0 })]
		private bool IsWithinLineSpacing(BaseLineImpl line, BaseBlockImpl block)
		{
			if (BlockLayout.GetEstimatedLineSpacing(layout) == -1f)
			{
				if (line.ypos() > block.endypos())
				{
					return java.lang.Math.abs(BlockLayout.CalcLineSpacing(line, block.getFirstLine())) <= 2f;
				}
				return !(line.endypos() < block.ypos()) || java.lang.Math.abs(BlockLayout.CalcLineSpacing(block.getLastLine(), line)) <= 2f;
			}
			if (line.ypos() > block.endypos())
			{
				return (float)(line.ypos() - BlockLayout.GetEstimatedLineSpacing(layout)) <= block.endypos();
			}
			return !(line.endypos() < block.ypos()) || (float)(line.endypos() + BlockLayout.GetEstimatedLineSpacing(layout)) >= block.ypos();
		}
		
		/// <summary>
		/// The overlap must be strictly more than half: a calcOverlapPct of exactly 0.5 fails.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(2448)]
		public bool HasHalfVerticalOverlap(TextUnitImpl unit, HorizontalLine line)
		{
			return AbstractPage.calcOverlapPct(unit.ypos(), unit.endypos(), line.ypos(), line.endypos()) > 0.5f;
		}
		
		/// <summary>
		/// The unit must first overlap the line vertically by more than half, and either share its
		/// ypos or have an ascent within an eighth of the line's height; ascent 8 allows a height
		/// within 1 of 8. A unit that overlaps the line horizontally then joins it; a unit beside
		/// the line joins only when the gap is under spaceThreshold times the line space factor and
		/// FindGapBetween finds nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 169, 15, 127, 31, 110, 127, 24, 110, 191, 24, 194 })]
		public sealed override bool AttachesUnit(TextUnitImpl unit, HorizontalLine line)
		{
			if (HasHalfVerticalOverlap(unit, line) && (unit.ypos() == line.ypos() || BasePageImpl.isApproxEqual(unit.getAscent(), line.height(), unit.getAscent() * 0.125f)))
			{
				if (unit.xpos() > line.endxpos())
				{
					return (float)(unit.xpos() - line.endxpos()) < (float)(unit.getSpaceThreshold() * BlockLayout.GetLineSpaceFactor(layout)) && layout.FindGapBetween(unit, line) == null;
				}
				if (unit.endxpos() < line.xpos())
				{
					return (float)(line.xpos() - unit.endxpos()) < (float)(unit.getSpaceThreshold() * BlockLayout.GetLineSpaceFactor(layout)) && layout.FindGapBetween(unit, line) == null;
				}
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// The conditions short-circuit left to right, so FindGap and FindEdgeGap run only after
		/// the child-count, height, 65 percent horizontal overlap and spacing tests have all
		/// passed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(2452)]
		public sealed override bool AcceptsLine(HorizontalLine line, HorizontalTextBlock block)
		{
			return base.AcceptsLine(line, block) && BlockLayout.AreCoordinatesEqual(line.height(), block.getAvgLineThickness()) && AbstractPage.calcOverlapPct(line.xpos(), line.endxpos(), block.xpos(), block.endxpos()) >= 0.65f && IsWithinLineSpacing(line, block) && layout.FindGap(line, block, false) == null && layout.FindEdgeGap(layout.UnionRegions(line, block)) == null;
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Synthetic | global::IKVM.Attributes.Modifiers.Final)]
		internal BlockLayout layout;
	}
}
