/*
 * Serves as an IntervalTree condition that records on which side of a reference line the text
 * units inside a vertical band fall. isTrueFor sets flags in the caller's sides array and always
 * returns false, so the result is read from that array rather than from the return value.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using com.fenbebex.util;
using java.awt;
using java.awt.geom;
using java.lang;
using Console = System.Console;

namespace com.fenbebex.pdf.layout
{
	[SourceFile("SourceFile")]
	[InnerClass(null, Modifiers.Static)]
	internal sealed class SideClassifier : IntervalTree.Conditional
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void EnsureInitialized()
		{
		}

		[LineNumberTable(133)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal SideClassifier(float minY, float maxY, GLine referenceLine, bool[] sides)
		{

			this.MinY = minY;
			this.MaxY = maxY;
			this.referenceLine = referenceLine;
			this.sides = sides;
		}

		[LineNumberTable(new byte[]
		{
			85,
			103,
			124,
			115,
			139,
			201
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool isTrueFor(object value)
		{
			TextUnit tu = (TextUnit)value;

			// A unit counts only if it lies entirely within MinY to MaxY, both ends inclusive.
			// sides[0] marks a unit starting left of the reference line's xpos, and sides[1] marks
			// one starting at or right of it. For example, with reference xpos 100, a unit at xpos
			// 100 sets sides[1].
			if (tu.ypos() >= MinY && tu.endypos() <= MaxY)
				if (tu.xpos() < referenceLine.xpos())
					sides[0] = true;
				else
					sides[1] = true;

			return false;
		}

		[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
		internal float MinY;

		[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
		internal float MaxY;

		[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
		internal GLine referenceLine;

		/// <summary>
		/// Held by reference and written in place, so it needs at least two elements and the caller
		/// sees every flag set.
		/// </summary>
		[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
		internal bool[] sides;
	}
}
