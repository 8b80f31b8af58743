/*
 * Supplies java.util.Comparator implementations that order Region objects by one coordinate or
 * size, for sorts such as BlockList.sortChildren. Each compare casts both arguments to Region,
 * reads the same measure from each, stores the two values in instance fields and maps them to -1,
 * 0 or 1. The x, end-x, width, height and ascending-y orders put smaller values first, while the y
 * and end-y orders put larger values first. TopLeftToBottomRightComparator chains the end-y order
 * and uses the x order to break ties.
 */
using IKVM.Attributes;
using java.lang;
using java.util;
using System.Runtime.CompilerServices;

namespace com.fenbebex.pdf.layout
{
	[SourceFile("SourceFile")]
	public class Comparators : java.lang.Object
	{
		/// <summary>
		/// Private constructor, since the class only holds the nested comparators.
		/// </summary>
		[LineNumberTable(157)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private Comparators()
		{
		}


		[SourceFile("SourceFile")]
		[Implements(new string[] { "java.util.Comparator" })]
		[InnerClass(null, Modifiers.Public | Modifiers.Static)]
		public class EndXPosComparator : java.lang.Object, Comparator
		{
			// Scratch copies of the last compared end-x values, overwritten on every compare call.
			private float firstEndX;

			private float secondEndX;


			[MethodImpl(MethodImplOptions.NoInlining)]
			[LineNumberTable(68)]
			public EndXPosComparator()
			{
			}


			[LineNumberTable(new byte[]
			{
				22,
				113,
				113,
				110,
				98,
				110,
				130
			})]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public virtual int compare(object obj1, object obj2)
			{
				// Both arguments must be Regions, or these casts fail before any comparison
				// happens.
				this.firstEndX = ((Region)obj1).endxpos();
				this.secondEndX = ((Region)obj2).endxpos();
				int result;
				// Equal end-x values give 0; otherwise the smaller one sorts first. For example,
				// 120 against 80 gives 1, which moves the second region ahead.
				if (this.firstEndX == this.secondEndX)
				{
					result = 0;
				}
				else if (this.firstEndX < this.secondEndX)
				{
					result = -1;
				}
				else
				{
					result = 1;
				}
				return result;
			}


			// Comparator's equals is answered by the object's own Equals.
			[HideFromJava]
			bool Comparator.equals(object obj)
			{
				return this.Equals(obj);
			}
		}

		[SourceFile("SourceFile")]
		[Implements(new string[] { "java.util.Comparator" })]
		[InnerClass(null, Modifiers.Public | Modifiers.Static)]
		public class XPosComparator : java.lang.Object, Comparator
		{
			private float firstX;

			private float secondX;


			[MethodImpl(MethodImplOptions.NoInlining)]
			[LineNumberTable(52)]
			public XPosComparator()
			{
			}


			[MethodImpl(MethodImplOptions.NoInlining)]
			[LineNumberTable(new byte[]
			{
				6,
				113,
				113,
				110,
				98,
				110,
				130
			})]
			public virtual int compare(object obj1, object obj2)
			{
				// Follows the same pattern as the end-x comparator, but on the start x position.
				// For example, 50 against 75 gives -1.
				this.firstX = ((Region)obj1).xpos();
				this.secondX = ((Region)obj2).xpos();
				int result;
				if (this.firstX == this.secondX)
				{
					result = 0;
				}
				else if (this.firstX < this.secondX)
				{
					result = -1;
				}
				else
				{
					result = 1;
				}
				return result;
			}


			[HideFromJava]
			bool Comparator.equals(object obj)
			{
				return this.Equals(obj);
			}
		}

		[SourceFile("SourceFile")]
		[InnerClass(null, Modifiers.Public | Modifiers.Static)]
		[Implements(new string[] { "java.util.Comparator" })]
		public class YPosComparator : java.lang.Object, Comparator
		{
			private float firstY;

			private float secondY;


			[MethodImpl(MethodImplOptions.NoInlining)]
			[LineNumberTable(87)]
			public YPosComparator()
			{
			}


			[MethodImpl(MethodImplOptions.NoInlining)]
			[LineNumberTable(new byte[]
			{
				41,
				113,
				145,
				110,
				98,
				110,
				130
			})]
			public virtual int compare(object obj1, object obj2)
			{
				this.firstY = ((Region)obj1).ypos();
				this.secondY = ((Region)obj2).ypos();
				int result;
				// Uses the reversed sense, so the larger y sorts first. For example, 700 against
				// 500 gives -1, and the region at 700 comes ahead.
				if (this.firstY < this.secondY)
				{
					result = 1;
				}
				else if (this.firstY > this.secondY)
				{
					result = -1;
				}
				else
				{
					result = 0;
				}
				return result;
			}


			[HideFromJava]
			bool Comparator.equals(object obj)
			{
				return this.Equals(obj);
			}
		}

		[SourceFile("SourceFile")]
		[Implements(new string[] { "java.util.Comparator" })]
		[InnerClass(null, Modifiers.Public | Modifiers.Static)]
		public class YPosExtentComparator : java.lang.Object, Comparator
		{
			private float firstEndY;

			private float secondEndY;


			[MethodImpl(MethodImplOptions.NoInlining)]
			[LineNumberTable(127)]
			public YPosExtentComparator()
			{
			}


			[LineNumberTable(new byte[]
			{
				81,
				113,
				145,
				110,
				98,
				110,
				130
			})]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public virtual int compare(object obj1, object obj2)
			{
				// Orders by end-y rather than start y, with the same reversed sense as
				// YPosComparator, so larger end-y values sort first.
				this.firstEndY = ((Region)obj1).endypos();
				this.secondEndY = ((Region)obj2).endypos();
				int result;
				if (this.firstEndY < this.secondEndY)
				{
					result = 1;
				}
				else if (this.firstEndY > this.secondEndY)
				{
					result = -1;
				}
				else
				{
					result = 0;
				}
				return result;
			}


			[HideFromJava]
			bool Comparator.equals(object obj)
			{
				return this.Equals(obj);
			}
		}

		[SourceFile("SourceFile")]
		[Implements(new string[] { "java.util.Comparator" })]
		[InnerClass(null, Modifiers.Public | Modifiers.Static)]
		public class AscendingYPosComparator : java.lang.Object, Comparator
		{
			private float firstY;

			private float secondY;


			[MethodImpl(MethodImplOptions.NoInlining)]
			[LineNumberTable(107)]
			public AscendingYPosComparator()
			{
			}


			[MethodImpl(MethodImplOptions.NoInlining)]
			[LineNumberTable(new byte[]
			{
				61,
				113,
				145,
				110,
				98,
				110,
				130
			})]
			public virtual int compare(object obj1, object obj2)
			{
				this.firstY = ((Region)obj1).ypos();
				this.secondY = ((Region)obj2).ypos();
				int result;
				// Works opposite to YPosComparator, so the smaller y comes first. For example, 500
				// against 700 gives -1.
				if (this.firstY < this.secondY)
				{
					result = -1;
				}
				else if (this.firstY > this.secondY)
				{
					result = 1;
				}
				else
				{
					result = 0;
				}
				return result;
			}


			[HideFromJava]
			bool Comparator.equals(object obj)
			{
				return this.Equals(obj);
			}
		}

		[SourceFile("SourceFile")]
		[Implements(new string[] { "java.util.Comparator" })]
		[InnerClass(null, Modifiers.Public | Modifiers.Static)]
		public class HeightComparator : java.lang.Object, Comparator
		{
			// Set on each compare to the two heights just compared. Being internal, these fields
			// are also visible within the assembly.
			internal float firstHeight;

			internal float secondHeight;


			[LineNumberTable(14)]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public HeightComparator()
			{
			}


			[LineNumberTable(new byte[]
			{
				159,
				160,
				113,
				113,
				110,
				98,
				110,
				130
			})]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public virtual int compare(object obj1, object obj2)
			{
				this.firstHeight = ((Region)obj1).height();
				this.secondHeight = ((Region)obj2).height();
				int result;
				// Sorts ascending by height. Equal heights give 0, so Arrays.sort, which is stable
				// for objects, keeps their existing relative order.
				if (this.firstHeight == this.secondHeight)
				{
					result = 0;
				}
				else if (this.firstHeight < this.secondHeight)
				{
					result = -1;
				}
				else
				{
					result = 1;
				}
				return result;
			}


			[HideFromJava]
			bool Comparator.equals(object obj)
			{
				return this.Equals(obj);
			}
		}

		[InnerClass(null, Modifiers.Public | Modifiers.Static)]
		[Implements(new string[] { "java.util.Comparator" })]
		[SourceFile("SourceFile")]
		public class TopLeftToBottomRightComparator : java.lang.Object, Comparator
		{
			// Both helper comparators are created once per instance and reused for every compare.
			private Comparators.YPosExtentComparator yPosExtentComparator;

			private Comparators.XPosComparator xPosComparator;


			[LineNumberTable(new byte[]
			{
				94,
				104,
				107
			})]
			[MethodImpl(MethodImplOptions.NoInlining)]
			public TopLeftToBottomRightComparator()
			{
				this.yPosExtentComparator = new Comparators.YPosExtentComparator();
				this.xPosComparator = new Comparators.XPosComparator();
			}


			[MethodImpl(MethodImplOptions.NoInlining)]
			[LineNumberTable(new byte[]
			{
				99,
				126,
				98,
				98
			})]
			public virtual int compare(object obj1, object obj2)
			{
				// End-y decides first, and only a 0, meaning equal end-y values, falls through to
				// the x order. For example, two regions both ending at y 300 with x 40 and 90 get
				// -1 from the x comparator, so the one at x 40 comes first.
				int result = this.yPosExtentComparator.compare(obj1, obj2);
				if (result == -1)
				{
					return -1;
				}
				if (result == 1)
				{
					return 1;
				}
				return this.xPosComparator.compare(obj1, obj2);
			}


			[HideFromJava]
			bool Comparator.equals(object obj)
			{
				return this.Equals(obj);
			}
		}

		[InnerClass(null, Modifiers.Public | Modifiers.Static)]
		[SourceFile("SourceFile")]
		[Implements(new string[] { "java.util.Comparator" })]
		public class WidthComparator : java.lang.Object, Comparator
		{
			internal float firstWidth;

			internal float secondWidth;


			[MethodImpl(MethodImplOptions.NoInlining)]
			[LineNumberTable(33)]
			public WidthComparator()
			{
			}


			[MethodImpl(MethodImplOptions.NoInlining)]
			[LineNumberTable(new byte[]
			{
				159,
				179,
				113,
				113,
				110,
				98,
				110,
				130
			})]
			public virtual int compare(object obj1, object obj2)
			{
				this.firstWidth = ((Region)obj1).width();
				this.secondWidth = ((Region)obj2).width();
				int result;
				// Sorts ascending by width. Less and greater are tested first, so the remaining
				// case, equal widths, gives 0.
				if (this.firstWidth < this.secondWidth)
				{
					result = -1;
				}
				else if (this.firstWidth > this.secondWidth)
				{
					result = 1;
				}
				else
				{
					result = 0;
				}
				return result;
			}


			[HideFromJava]
			bool Comparator.equals(object obj)
			{
				return this.Equals(obj);
			}
		}
	}
}
