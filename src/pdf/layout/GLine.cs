/*
 * A line segment from a page drawing, classified as horizontal, vertical or other, with its
 * endpoints reordered into a fixed direction. The four-argument constructor classifies the line at
 * once through updateType. Length, position accessors and linesIntersect all depend on that
 * normalised orientation. The nested comparators sort lines by start x, reversed start x, ypos or
 * length.
 */
namespace com.fenbebex.pdf.layout
{
	using System.Runtime.CompilerServices;
	using System.Runtime.Serialization;
	using com.fenbebex.util.logging;
	using IKVM.Attributes;
	using java.awt.geom;
	using java.lang;
	using java.util;

	[global::System.Serializable]
	public class GLine : Line2D.Float, Region
	{
		private static Log log = LoggingRegistry.getLog(typeof(GLine));

		private static bool debugEnabled;

		/// <summary>
		/// Holds TYPE_HORIZ, TYPE_VERT or TYPE_OTHER. It starts at 0, so a line built with the
		/// no-argument constructor counts as horizontal until updateType runs.
		/// </summary>
		private int lineType;

		private float strokeWidth;

		public const int TYPE_HORIZ = 0;

		public const int TYPE_VERT = 1;

		public const int TYPE_OTHER = 2;

		public static void InitializeStatics()
		{
		}

		[LineNumberTable(new byte[] {159, 171, 241, 59, 235, 71, 102}), MethodImpl(MethodImplOptions.NoInlining)]
		public GLine(float f1, float f2, float f3, float f4) : base((float)f1, (float)f2, (float)f3, (float)f4)
		{
			this.strokeWidth = 1f;
			updateType();
		}

		public virtual void setStrokeWidth(float f)
		{
			this.strokeWidth = f;
		}

		public virtual float endypos()
		{
			return base.y1;
		}

		[LineNumberTable(new byte[] {21, 151, 143, 143}), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual float length()
		{
			// Horizontal and vertical lengths are plain coordinate differences, which are
			// non-negative because normalizeDirection puts x1 <= x2 and y1 >= y2. Other lines use
			// the Euclidean distance.
			float result;
			switch (this.lineType)
			{
				case TYPE_HORIZ:
				{
					result = base.x2 - base.x1;
					break;
				}
				case TYPE_VERT:
				{
					result = base.y1 - base.y2;
					break;
				}
				default:
				{
					result = calcDistance(base.x1, base.y1, base.x2, base.y2);
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Endpoint setters do not reclassify or reorder the line, so call updateType after
		/// changing coordinates.
		/// </summary>
		public virtual void setx2(float f)
		{
			base.x2 = f;
		}

		public virtual void sety1(float f)
		{
			base.y1 = f;
		}

		public virtual int type()
		{
			return this.lineType;
		}

		public virtual float x1()
		{
			return base.x1;
		}

		public virtual float x2()
		{
			return base.x2;
		}

		public virtual float xpos()
		{
			return base.x1;
		}

		public virtual float y1()
		{
			return base.y1;
		}

		/// <summary>
		/// After normalisation y2 is the smaller y of a vertical line, so ypos is its lower
		/// coordinate and endypos (y1) the higher.
		/// </summary>
		public virtual float ypos()
		{
			return base.y2;
		}

		public virtual void setx1(float f)
		{
			base.x1 = f;
		}

		public virtual void sety2(float f)
		{
			base.y2 = f;
		}

		[LineNumberTable(new byte[] {4, 127, 6, 112, 105, 120, 137, 167, 102}), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void updateType()
		{
			// Values strictly between 1 and 89 mark the line as oblique. A negative remainder also
			// fails that test, so such a line falls through to the horizontal or vertical check.
			float num = (float)(TextUnitImpl.calcTheta(base.x1, base.y1, base.x2, base.y2) % 90.0);
			if (num > 1f && num < 89f)
			{
				this.lineType = TYPE_OTHER;
			}
			else
			{
				// The line is horizontal when both y values lie within 1.5 of each other; every
				// other near-axis line is treated as vertical.
				if (BasePageImpl.isApproxEqual(base.y1, base.y2, 1.5f))
				{
					this.lineType = TYPE_HORIZ;
				}
				else
				{
					this.lineType = TYPE_VERT;
				}
			}
			// Normalisation must follow classification, because the swap rule depends on lineType.
			normalizeDirection();
		}

		public virtual float y2()
		{
			return base.y2;
		}

		[LineNumberTable(new byte[] {39, 151, 148, 148}), MethodImpl(MethodImplOptions.NoInlining)]
		private void normalizeDirection()
		{
			// Oblique lines are left in their given direction; only axis-aligned lines are
			// swapped.
			switch (this.lineType)
			{
				case TYPE_HORIZ:
				{
					if (base.x1 > base.x2)
					{
						swapEndpoints();
					}
					break;
				}
				case TYPE_VERT:
				{
					if (base.y1 < base.y2)
					{
						swapEndpoints();
					}
					break;
				}
			}
		}

		private void swapEndpoints()
		{
			float num = base.x1;
			float num2 = base.y1;
			base.x1 = base.x2;
			base.y1 = base.y2;
			base.x2 = num;
			base.y2 = num2;
		}

		[LineNumberTable(82), MethodImpl(MethodImplOptions.NoInlining)]
		public static float calcDistance(float f1, float f2, float f3, float f4)
		{
			// Plain Euclidean distance between (f1, f2) and (f3, f4).
			return (float)Math.sqrt(Math.pow((double)Math.abs(f1 - f3), 2.0) + Math.pow((double)Math.abs(f2 - f4), 2.0));
		}

		[LineNumberTable(new byte[] {159, 168, 8, 139}), MethodImpl(MethodImplOptions.NoInlining)]
		public GLine()
		{
			this.strokeWidth = 1f;
		}

		public virtual bool isVertical()
		{
			return this.lineType == TYPE_VERT;
		}

		public virtual bool isHorizontal()
		{
			return this.lineType == TYPE_HORIZ;
		}

		public virtual float getStrokeWidth()
		{
			return this.strokeWidth;
		}

		public virtual float endxpos()
		{
			return base.x2;
		}

		[LineNumberTable(157), MethodImpl(MethodImplOptions.NoInlining)]
		public virtual float area()
		{
			// A line has no extent across its length, so its length is reported as its area.
			return length();
		}

		/// <summary>
		/// Both height and width assume normalised endpoints. For an oblique line they are signed
		/// differences that may be negative.
		/// </summary>
		public virtual float height()
		{
			return base.y1 - base.y2;
		}

		public virtual float width()
		{
			return base.x2 - base.x1;
		}

		[LineNumberTable(173), MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			return new StringBuilder().append("GLineImpl (x1 ").append(base.x1).append(", y1 ").append(base.y1).append(", x2 ").append(base.x2).append(", y2 ").append(base.y2).append(")").toString();
		}

		[LineNumberTable(new byte[] {160, 75, 113, 127, 35, 130}), MethodImpl(MethodImplOptions.NoInlining)]
		public static bool linesIntersect(GLine gl1, GLine gl2, float f)
		{
			// Only a horizontal line paired with a vertical line, in that order, is tested. Any
			// other pairing returns false, with a debug message when logging is enabled.
			if (gl1.lineType != TYPE_HORIZ || gl2.lineType != TYPE_VERT)
			{
				if (debugEnabled)
				{
					log.debug(new StringBuilder().append("Improper line types provided to GLine.intersects(GLine, GLine):\nhoriz[").append(gl1).append("]\nvert[").append(gl2).append(']').toString());
				}
				return false;
			}
			// Succeeds when the vertical line's x lies within the horizontal line's x range,
			// widened by f on each side, and the horizontal line's y lies within the vertical
			// line's y2..y1 range, also widened by f. Example: a horizontal line from x 0 to 10 at
			// y 5 and a vertical line at x 11 from y 0 to 8, with f 2, intersect because 10 + 2 >=
			// 11.
			return ((Line2D.Float)gl1).x1 - f <= ((Line2D.Float)gl2).x1 && ((Line2D.Float)gl1).x2 + f >= ((Line2D.Float)gl2).x1 && ((Line2D.Float)gl1).y1 >= ((Line2D.Float)gl2).y2 - f && ((Line2D.Float)gl1).y1 <= ((Line2D.Float)gl2).y1 + f;
		}

		[LineNumberTable(new byte[] {159, 158, 111})]
		static GLine()
		{
			debugEnabled = log.isDebugEnabled();
		}

		[HideFromJava]
		protected GLine(SerializationInfo serializationInfo, StreamingContext streamingContext) : base(serializationInfo, streamingContext)
		{
		}

		[SourceFile("SourceFile"), InnerClass(null, Modifiers.Public | Modifiers.Static), Implements(new string[] {"java.util.Comparator"})]
		public class GLineEXPosComparator : Object, Comparator
		{
			[Modifiers(Modifiers.Private | Modifiers.Final)]
			private GLineXPosComparator xPosComparator;

			[LineNumberTable(new byte[] {160, 102, 104}), MethodImpl(MethodImplOptions.NoInlining)]
			public GLineEXPosComparator()
			{
				this.xPosComparator = new GLineXPosComparator();
			}

			[LineNumberTable(219), MethodImpl(MethodImplOptions.NoInlining)]
			public virtual int compare(object obj1, object obj2)
			{
				return -this.xPosComparator.compare(obj1, obj2);
			}

			[HideFromJava]
			bool java.util.Comparator.equals(object obj)
			{
				return this.equals(obj);
			}
		}

		[SourceFile("SourceFile"), InnerClass(null, Modifiers.Public | Modifiers.Static), Implements(new string[] {"java.util.Comparator"})]
		public class GLineXPosComparator : Object, Comparator
		{
			// These fields only hold the values from the latest compare call.
			private float first;

			private float second;

			[LineNumberTable(200), MethodImpl(MethodImplOptions.NoInlining)]
			public GLineXPosComparator()
			{
			}

			// Orders lines by ascending xpos; equal values compare as 0.
			[LineNumberTable(new byte[] {160, 89, 113, 145, 110, 98, 110, 130}), MethodImpl(MethodImplOptions.NoInlining)]
			public virtual int compare(object obj1, object obj2)
			{
				this.first = ((GLine)obj1).xpos();
				this.second = ((GLine)obj2).xpos();
				if (this.first < this.second)
				{
					return -1;
				}
				if (this.first > this.second)
				{
					return 1;
				}
				return 0;
			}

			[HideFromJava]
			bool java.util.Comparator.equals(object obj)
			{
				return this.equals(obj);
			}
		}

		[SourceFile("SourceFile"), InnerClass(null, Modifiers.Public | Modifiers.Static), Implements(new string[] {"java.util.Comparator"})]
		public class GLineYPosComparator : Object, Comparator
		{
			private float first;

			private float second;

			[LineNumberTable(228), MethodImpl(MethodImplOptions.NoInlining)]
			public GLineYPosComparator()
			{
			}

			// Orders lines by ascending ypos, which is y2 (the lower end of a normalised vertical
			// line).
			[LineNumberTable(new byte[] {160, 117, 113, 145, 110, 98, 110, 130}), MethodImpl(MethodImplOptions.NoInlining)]
			public virtual int compare(object obj1, object obj2)
			{
				this.first = ((GLine)obj1).ypos();
				this.second = ((GLine)obj2).ypos();
				if (this.first < this.second)
				{
					return -1;
				}
				if (this.first > this.second)
				{
					return 1;
				}
				return 0;
			}

			[HideFromJava]
			bool java.util.Comparator.equals(object obj)
			{
				return this.equals(obj);
			}
		}

		[SourceFile("SourceFile"), InnerClass(null, Modifiers.Public | Modifiers.Static), Implements(new string[] {"java.util.Comparator"})]
		public class LengthComparator : Object, Comparator
		{
			private double first;

			private double second;

			[LineNumberTable(244), MethodImpl(MethodImplOptions.NoInlining)]
			public LengthComparator()
			{
			}

			// Orders lines by ascending length(), so oblique lines are compared by Euclidean
			// length.
			[LineNumberTable(new byte[] {160, 133, 115, 147, 110, 98, 110, 130}), MethodImpl(MethodImplOptions.NoInlining)]
			public virtual int compare(object obj1, object obj2)
			{
				this.first = ((GLine)obj1).length();
				this.second = ((GLine)obj2).length();
				if (this.first < this.second)
				{
					return -1;
				}
				if (this.first > this.second)
				{
					return 1;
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
