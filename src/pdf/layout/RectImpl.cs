/*
 * An axis-aligned rectangle given by two corners (x, y) and (x2, y2), with optional stroke and
 * fill colours. It offers tolerance-based tests for equality, intersection and shared edges.
 * expandOn merges an adjacent rectangle of matching colours and matching width or height into this
 * one, growing it in place. Width, height and the overlap tests assume x <= x2 and y <= y2, which
 * normalize establishes.
 */
namespace com.fenbebex.pdf.layout
{
	using System.Runtime.CompilerServices;
	using IKVM.Attributes;
	using java.lang;
	using java.util;

	public class RectImpl : Object, Region, Rectangle, IBoundedRegion
	{
		private Color strokeColor;

		private Color nonstrokingColor;

		public float x;

		public float x2;

		public float y;

		public float y2;

		/// <summary>
		/// The arguments are x, y, x2, y2, a different order from set, which takes x, x2, y, y2.
		/// </summary>
		[LineNumberTable(new byte[] {159, 166, 104, 104, 104, 104, 105}), MethodImpl(MethodImplOptions.NoInlining)]
		public RectImpl(float f1, float f2, float f3, float f4)
		{
			this.x = f1;
			this.y = f2;
			x2 = f3;
			y2 = f4;
		}

		/// <summary>
		/// Swaps coordinates as needed so that x &lt;= x2 and y &lt;= y2. Example: (10, 5, 2, 8)
		/// becomes x 2, x2 10, y 5, y2 8.
		/// </summary>
		public void normalize()
		{
			float num;
			float num2;
			if (x2 >= this.x)
			{
				num = this.x;
				num2 = x2;
			}
			else
			{
				num = x2;
				num2 = this.x;
			}
			this.x = num;
			x2 = num2;
			if (y2 >= this.y)
			{
				num = this.y;
				num2 = y2;
			}
			else
			{
				num = y2;
				num2 = this.y;
			}
			this.y = num;
			y2 = num2;
		}

		public virtual void setNonstrokingColor(Color c)
		{
			nonstrokingColor = c;
		}

		public virtual void setStrokeColor(Color c)
		{
			strokeColor = c;
		}

		[LineNumberTable(185), MethodImpl(MethodImplOptions.NoInlining)]
		private static bool overlapsHorizontally(RectImpl r1, RectImpl r2, float f)
		{
			// The ranges must overlap by more than f; touching edges do not count. Example: 0..10
			// against 9..20 with f 2 fails, since 10 - 2 = 8 is not greater than 9.
			return (double)(r1.x + f) < r2.endxpos() && r1.endxpos() - f > (double)r2.x;
		}

		[LineNumberTable(new byte[] {160, 134, 159, 40, 122, 127, 21, 110, 122, 120, 162, 122, 127, 18, 110, 119, 117, 226, 70}), MethodImpl(MethodImplOptions.NoInlining)]
		private int checkExpandOn(RectImpl other)
		{
			// Stroke colours must match. In addition, either the stroke is null and the fill
			// colours match, or this rectangle's stroke equals its own fill.
			if (colorsEqual(strokeColor, other.strokeColor) && ((strokeColor == null && colorsEqual(nonstrokingColor, other.nonstrokingColor)) || colorsEqual(strokeColor, nonstrokingColor)))
			{
				// Result 1 (stacking) needs widths within 2, an x overlap within 2 of this width,
				// and a vertical gap under 2 on either side. A negative gap, meaning the
				// rectangles overlap, also passes. Example: y 0..5 against y 6..12 gives a gap of
				// 6 - 5 = 1, so the result is 1.
				if ((float)Math.abs(other.width() - width()) < 2f)
				{
					if ((float)Math.abs(AbstractPage.calcOverlap(x, x2, other.x, other.x2) - width()) < 2f)
					{
						if (y > other.y)
						{
							if (y - other.y2 < 2f)
							{
								return 1;
							}
						}
						else
						{
							if (other.y - y2 < 2f)
							{
								return 1;
							}
						}
					}
				}
				// Reached when stacking does not apply, as for two equal rectangles side by side.
				// Joining side by side (result 2) needs matching heights and nearly full y overlap.
				{
					if ((float)Math.abs(other.height() - height()) < 2f && (float)Math.abs(AbstractPage.calcOverlap(y, y2, other.y, other.y2) - height()) < 2f)
					{
						if (x > other.x)
						{
							if (x - other.x2 < 2f)
							{
								return 2;
							}
						}
						else
						{
							if (other.x - x2 < 2f)
							{
								return 2;
							}
						}
					}
				}
			}
			return 0;
		}

		[LineNumberTable(new byte[] {160, 100, 102, 139}), MethodImpl(MethodImplOptions.NoInlining)]
		private static bool colorsEqual(Color color, Color color2)
		{
			// Two nulls count as equal; a single null never matches.
			if (color == null || color2 == null)
			{
				return color == null && color2 == null;
			}
			return color.equals(color2);
		}

		[LineNumberTable(79), MethodImpl(MethodImplOptions.NoInlining)]
		public float area()
		{
			return width() * height();
		}

		[LineNumberTable(189), MethodImpl(MethodImplOptions.NoInlining)]
		private static bool overlapsVertically(RectImpl r1, RectImpl r2, float f)
		{
			return (double)(r1.y + f) < r2.endypos() && r1.endypos() - f > (double)r2.y;
		}

		public float endxpos()
		{
			return x2;
		}

		public float endypos()
		{
			return y2;
		}

		public float height()
		{
			return y2 - y;
		}

		[LineNumberTable(174), MethodImpl(MethodImplOptions.NoInlining)]
		public bool intersectsWith(RectImpl ri, float f)
		{
			return overlapsHorizontally(this, ri, f) && overlapsVertically(this, ri, f);
		}

		[LineNumberTable(152), MethodImpl(MethodImplOptions.NoInlining)]
		public bool isEqual(RectImpl ri, float f)
		{
			// Every corner coordinate must differ by less than f.
			return (double)Math.abs(ri.x - x) < f && (double)Math.abs(ri.y - y) < f && (double)Math.abs(ri.x2 - x2) < f && (double)Math.abs(ri.y2 - y2) < f;
		}

		[LineNumberTable(new byte[] {80, 119, 108, 119, 108, 119, 108, 119, 172}), MethodImpl(MethodImplOptions.NoInlining)]
		public bool sharesBorder(RectImpl ri, float f)
		{
			// Edges are checked in order: bottom against top, top against bottom, left against
			// right, right against left. The first edge within f decides the result through the
			// overlap test on the other axis, so later edges are not tried.
			if ((float)Math.abs(y - ri.endypos()) < f)
			{
				return overlapsHorizontally(this, ri, f);
			}
			if ((float)Math.abs(endypos() - ri.y) < f)
			{
				return overlapsHorizontally(this, ri, f);
			}
			if ((float)Math.abs(x - ri.endxpos()) < f)
			{
				return overlapsVertically(this, ri, f);
			}
			return (float)Math.abs(endxpos() - ri.x) < f && overlapsVertically(this, ri, f);
		}

		public float width()
		{
			return x2 - x;
		}

		[LineNumberTable(22), MethodImpl(MethodImplOptions.NoInlining)]
		public RectImpl()
		{
		}

		public virtual void set(float f1, float f2, float f3, float f4)
		{
			x = f1;
			x2 = f2;
			y = f3;
			y2 = f4;
		}

		public void setxpos(float f)
		{
			x = f;
		}

		public void setypos(float f)
		{
			y = f;
		}

		public void setendxpos(float f)
		{
			x2 = f;
		}

		public void setendypos(float f)
		{
			y2 = f;
		}

		public float xpos()
		{
			return x;
		}

		public float ypos()
		{
			return y;
		}

		[LineNumberTable(111), MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			return new StringBuilder().append("Rectangle (x").append(x).append(", y").append(y).append(", ex").append(x2).append(", ey").append(y2).append(", width").append(width()).append(", height").append(height()).append(", area").append(area()).append(')').toString();
		}

		[LineNumberTable(118), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool sharesBorder(RectImpl ri)
		{
			return sharesBorder(ri, 2f);
		}

		[LineNumberTable(162), MethodImpl(MethodImplOptions.NoInlining)]
		public bool isEqual(RectImpl ri)
		{
			return isEqual(ri, 2f);
		}

		[LineNumberTable(181), MethodImpl(MethodImplOptions.NoInlining)]
		public bool intersectsWith(RectImpl ri)
		{
			return intersectsWith(ri, 2f);
		}

		[LineNumberTable(new byte[] {160, 79, 126}), MethodImpl(MethodImplOptions.NoInlining)]
		public static float calcOverlapArea(Region r1, Region r2)
		{
			// When the x ranges do not overlap, the function returns early; otherwise it
			// multiplies the x and y overlaps reported by AbstractPage.calcOverlap.
			float overlap = AbstractPage.calcOverlap(r1.xpos(), r1.endxpos(), r2.xpos(), r2.endxpos());
			if (overlap == 0f)
			{
				return 0f;
			}
			return overlap * AbstractPage.calcOverlap(r1.ypos(), r1.endypos(), r2.ypos(), r2.endypos());
		}

		[LineNumberTable(new byte[] {160, 115, 154, 162, 119, 119, 162, 119, 119, 130}), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool expandOn(RectImpl ri)
		{
			// Result 1 grows the y range and result 2 grows the x range to cover both rectangles;
			// the other axis is left unchanged.
			switch (checkExpandOn(ri))
			{
				case 1:
				{
					y = Math.min(y, ri.y);
					y2 = Math.max(y2, ri.y2);
					return true;
				}
				case 2:
				{
					x = Math.min(x, ri.x);
					x2 = Math.max(x2, ri.x2);
					return true;
				}
				case 0:
				{
					return false;
				}
				default:
				{
					throw new IllegalStateException("Invalid return value from checkExpandOn(Rect)");
				}
			}
		}

		public virtual Color getStrokeColor()
		{
			return strokeColor;
		}

		public virtual Color getNonstrokingColor()
		{
			return nonstrokingColor;
		}

		[SourceFile("SourceFile"), InnerClass(null, Modifiers.Public | Modifiers.Static), Implements(new string[] {"java.util.Comparator"})]
		public class AreaComparator : Object, Comparator
		{
			private float first;

			private float second;

			[LineNumberTable(197), MethodImpl(MethodImplOptions.NoInlining)]
			public AreaComparator()
			{
			}

			[LineNumberTable(new byte[] {160, 87, 113, 113, 110, 98, 110, 130}), MethodImpl(MethodImplOptions.NoInlining)]
			public virtual int compare(object obj1, object obj2)
			{
				this.first = ((Region)obj1).area();
				this.second = ((Region)obj2).area();
				if (this.first > this.second)
				{
					return 1;
				}
				if (this.first < this.second)
				{
					return -1;
				}
				return 0;
			}

			[HideFromJava]
			bool java.util.Comparator.equals(object obj)
			{
				return this.equals(obj);
			}
		}
	}
}
