/*
 * Presents a Point shifted by a fixed offset. Writes add offsetX and offsetY before passing
 * coordinates to the inner point, and reads subtract them, so a value read back equals the value
 * written. FromTextUnits takes the offsets from the smallest x and the smallest y found among a
 * sequence of text units, which makes coordinates relative to that corner.
 */
using System.Runtime.CompilerServices;

using IKVM.Attributes;

using ikvm.@internal;

using java;

using Point = com.fenbebex.pdf.Point;


#pragma warning disable 1591

namespace com.fenbebex.pdf.layout
{
	[Implements(new string[]
	{
		"com.fenbebex.pdf.Point"
	}), InnerClass(null, Modifiers.Static), SourceFile("SourceFile"), Modifiers(Modifiers.Super)]
	public sealed class OffsetPoint : java.lang.Object, Point
	{
		private Point inner;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private float offsetX;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private float offsetY;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			58, 102, 166, 104, 108, 109, 175
		})]
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
		public static OffsetPoint FromTextUnits(java.util.Iterator units)
		{
			// Starting from a large value lets the first unit's coordinates replace it. With an
			// empty iterator, both offsets keep this value.
			float minX = 2.1474836e+09f;
			float minY = 2.1474836e+09f;
			while (true)
			{
				if (!units.hasNext())
				{
					break;
				}

				// Every element must be a TextUnitImpl, or the cast throws.
				TextUnitImpl unit = (TextUnitImpl)units.next();
				minX = java.lang.Math.min(minX, unit.xpos());
				minY = java.lang.Math.min(minY, unit.ypos());
			}

			return new OffsetPoint(minX, minY);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			28, 104, 104, 104
		})]
		public OffsetPoint(float offsetX, float offsetY)
		{
			this.offsetX = offsetX;
			this.offsetY = offsetY;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			38, 127, 0
		})]
		public void set(float x, float y)
		{
			// Both offsets are added here and subtracted by xpos and ypos, so the two directions
			// cancel.
			inner.set(x + offsetX, y + offsetY);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			42, 117
		})]
		public void setxpos(float x)
		{
			inner.setxpos(x + offsetX);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			46, 117
		})]
		public void setypos(float y)
		{
			inner.setypos(y + offsetY);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(100)]
		public float xpos()
		{
			// Example: with offsetX 5, setxpos(10) stores 15 in the inner point, and xpos then
			// returns 15 - 5 = 10.
			return inner.xpos() - offsetX;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(104)]
		public float ypos()
		{
			return inner.ypos() - offsetY;
		}
	}
}
