/*
 * Scans an array of GLine entries forward from a start index. It looks for the first line whose y1
 * is at least 4 less than the top line's y1 and that intersects the lower line within a 4-unit
 * tolerance. The scan position is the index inherited from LineScanner, so Seek leaves it on the
 * match and later Current or Next calls read from there.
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
	internal sealed class AboveLineScanner : LineScanner
	{
		[LineNumberTable(new byte[]
		{
			160,
			146,
			104,
			135,
			255,
			14,
			69,
			162,
			176
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool Seek()
		{
			while (this.HasMore())
			{
				GLine gl = this.Current();

				// Both tests must pass: with topLine.y1 = 100, gl.y1 = 96 gives a difference of 4
				// and qualifies, while gl.y1 = 97 gives 3 and the line is skipped.
				if ((float) (((Line2D.Float)this.topLine).y1 - ((Line2D.Float)gl).y1) >= 4f && GLine.linesIntersect(gl, this.lowerLine, 4f))
				{
					return true;
				}
				// On a match the index is not advanced, so calling Seek again returns the same
				// line until the caller moves on with Next.
				this.index++;
			}
			return false;
		}

		[LineNumberTable(257)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal AboveLineScanner(RectMerger context, GLine[] lines, int startIndex, GLine topLine, GLine lowerLine) : base(context, lines, startIndex)
		{
			this.scanContext = context;
			this.topLine = topLine;
			this.lowerLine = lowerLine;
		}

		[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
		internal GLine topLine;

		[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
		internal GLine lowerLine;

		[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
		internal RectMerger scanContext;
	}
}
