/*
 * Walks GLine entries from a start index and stops at the first one whose x1 is at least 4 units
 * beyond the anchor line's x1. That line must also intersect both bounding lines within a 4-unit
 * tolerance. It shares the base index, which stays on the match when Seek returns true and reaches
 * the end of the array when it returns false.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using com.fenbebex.pdf.layout;
using java.awt.geom;
using java.lang;
using Console = System.Console;
namespace com.fenbebex.pdf.layout
{
	[Modifiers(Modifiers.Super)]
	[SourceFile("SourceFile")]
	[InnerClass(null, default(Modifiers))]
	internal sealed class CrossingLineScanner : LineScanner
	{
		[LineNumberTable(new byte[]
		{
			160,
			169,
			104,
			135,
			255,
			33,
			70,
			162,
			176
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool Seek()
		{
			while (this.HasMore())
			{
				GLine gl = this.Current();

				// With anchor x1 = 50, a candidate with x1 = 54 passes the first test (difference
				// 4). Because && short-circuits, the intersection checks against firstBound and
				// secondBound run only after the x test passes.
				if ((float) (((Line2D.Float)gl).x1 - ((Line2D.Float)anchorLine).x1) >= 4f && GLine.linesIntersect(firstBound, gl, 4f) && GLine.linesIntersect(secondBound, gl, 4f))
				{
					return true;
				}
				this.index++;
			}
			return false;
		}

		[LineNumberTable(280)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal CrossingLineScanner(RectMerger context, GLine[] lines, int startIndex, GLine anchorLine, GLine firstBound, GLine secondBound) : base(context, lines, startIndex)
		{
			this.sweepContext = context;
			this.anchorLine = anchorLine;
			this.firstBound = firstBound;
			this.secondBound = secondBound;
		}

		[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
		internal GLine anchorLine;

		[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
		internal GLine firstBound;

		[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
		internal GLine secondBound;

		[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
		internal RectMerger sweepContext;
	}
}
