/*
 * Scans GLine entries from index 0 for the first line that intersects a base line within a 4-unit
 * tolerance and whose start x lies before the base line's end x.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.lang;
using Console = System.Console;

namespace com.fenbebex.pdf.layout
{
	[Modifiers(Modifiers.Super)]
	[SourceFile("SourceFile")]
	[InnerClass(null, default(Modifiers))]
	internal sealed class IntersectingLineScanner : LineScanner
	{
		[LineNumberTable(new byte[]
		{
			160,
			127,
			104,
			135,
			127,
			7,
			162,
			176
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool Seek()
		{
			while (this.HasMore())
			{
				GLine gl = this.Current();

				// With a base line ending at x = 200, a crossing line starting at x = 200 fails
				// because the comparison is strict, while one starting at 199.5 passes.
				if (GLine.linesIntersect(baseLine, gl, 4f) && gl.xpos() < baseLine.endxpos())
				{
					return true;
				}
				this.index++;
			}
			return false;
		}

		[LineNumberTable(238)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal IntersectingLineScanner(RectMerger context, GLine[] lines, GLine baseLine) : base(context, lines)
		{
			this.context = context;
			this.baseLine = baseLine;
		}

		[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
		internal GLine baseLine;

		[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
		internal RectMerger context;
	}
}
