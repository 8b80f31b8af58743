/*
 * Narrows a page's text to the span between a start point and an end point. startPage marks where
 * the page begins in the shared StringBuffer. textUnit keeps the unit nearest each point and
 * records buffer offsets around the base call. endPage then cuts the buffer to that span, or drops
 * the page's text if either end was not found. MutablePoint is a settable x/y pair tied to a
 * TextRenderer.
 */
using System.Runtime.CompilerServices;
using com.fenbebex.pdf;
using com.fenbebex.pdf.layout;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.nio.charset;
using java.util;

namespace com.fenbebex.pdf
{
	[SourceFile("SourceFile")]
	public class SelectionOutputTarget : OutputTarget
	{
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private float startX;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private float startY;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private float endX;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private float endY;

		private int pageStart;

		private int selectionStart;

		private int selectionEnd;

		private TextUnit startUnit;

		private TextUnit endUnit;

		private float startDistance;

		private float endDistance;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void InitOutputTarget()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), LineNumberTable(53)]
		private StringBuffer GetBuffer()
		{
			return (StringBuffer)getObject();
		}

		/// <summary>
		/// Midpoint of two values: 10 and 20 give 15. It is used to find a unit's centre.
		/// </summary>
		private float Middle(float f1, float f2)
		{
			return f1 + (f2 - f1) / 2f;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			21,
			104,
			105
		})]
		private float Distance(float f1, float f2, float f3, float f4)
		{
			// Straight-line distance between (f1, f2) and (f3, f4). For (3, 4) and (0, 0) the
			// differences are 3 and 4, giving 5.
			f1 -= f3;
			f2 -= f4;
			return (float)Math.sqrt((double)(f1 * f1 + f2 * f2));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			187,
			105,
			104,
			104,
			105,
			105
		})]
		public SelectionOutputTarget(StringBuffer sb, float startX, float startY, float endX, float endY) : base(sb)
		{
			this.startX = startX;
			this.startY = startY;
			this.endX = endX;
			this.endY = endY;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			7,
			127,
			8,
			114
		})]
		public override void startPage(Page p)
		{
			// All three offsets start at the page's first buffer position, and both units are
			// cleared so no choice carries over from an earlier page. The stored distances are
			// left alone because they are only compared once a unit is set.
			int num = GetBuffer().length();
			selectionEnd = num;
			selectionStart = num;
			pageStart = num;
			endUnit = null;
			startUnit = null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			12,
			112,
			147,
			113,
			152
		})]
		public override void endPage(Page p)
		{
			// Without both ends, the whole page's text is removed by cutting back to pageStart.
			if (startUnit == null || endUnit == null)
			{
				GetBuffer().setLength(pageStart);
				return;
			}
			// Truncating comes before the delete because the delete shifts later characters left.
			// With pageStart 100, selectionStart 130 and selectionEnd 180, the buffer is cut to
			// 180 and then 100..130 is removed, leaving the 50 selected characters at 100.
			GetBuffer().setLength(selectionEnd);
			GetBuffer().delete(pageStart, selectionStart);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			31,
			127,
			0,
			127,
			24,
			113,
			103,
			103,
			209,
			135,
			127,
			0,
			127,
			24,
			127,
			42,
			103,
			103,
			177
		})]
		public override void textUnit(TextUnit tu)
		{
			float num;
			// Among units passing the x and y tests, the one whose centre is closest to the start
			// point wins, and on a tie the earlier unit stays. selectionStart is the buffer length
			// before base.textUnit runs.
			if (tu.endxpos() > startX && tu.ypos() < startY)
			{
				num = Distance(startX, startY, Middle(tu.xpos(), tu.endxpos()), Middle(tu.ypos(), tu.endypos()));
				if (startUnit == null || num < startDistance)
				{
					startDistance = num;
					startUnit = tu;
					selectionStart = GetBuffer().length();
				}
			}
			base.textUnit(tu);
			if (tu.xpos() < endX && tu.endypos() > endY)
			{
				// End candidates are also ranked by centre distance, but a unit whose box strictly
				// contains the end point replaces the current choice even if it is farther away.
				// selectionEnd is read after the base call, so it includes whatever that call
				// added.
				num = Distance(endX, endY, Middle(tu.xpos(), tu.endxpos()), Middle(tu.ypos(), tu.endypos()));
				if (endUnit == null || num < endDistance || (endX < tu.endxpos() && endX > tu.xpos() && endY > tu.ypos() && endY < tu.endypos()))
				{
					endDistance = num;
					endUnit = tu;
					selectionEnd = GetBuffer().length();
				}
			}
		}

		[HideFromJava]
		static SelectionOutputTarget()
		{
			OutputTarget.InitializeStatics();
		}
	}

	[SourceFile("SourceFile")]
	[Modifiers(Modifiers.Super)]
	[InnerClass(null, Modifiers.Private)]
	[Implements(new string[] { "com.fenbebex.pdf.Point" })]
	internal sealed class MutablePoint : Object, Point
	{
		[Modifiers(Modifiers.Public)]
		public float x;

		[Modifiers(Modifiers.Public)]
		public float y;

		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal TextRenderer owner;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(914)]
		public MutablePoint(TextRenderer renderer)
		{
			owner = renderer;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			163,
			33,
			111,
			108,
			108
		})]
		public MutablePoint(TextRenderer renderer, MutablePoint other)
		{
			// Copies other's coordinates, but owner comes from renderer, not from other.
			owner = renderer;
			y = other.y;
			x = other.x;
		}

		[LineNumberTable(new byte[]
		{
			163,
			43,
			118
		})]
		public void Reset()
		{
			y = (x = 0f);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(929)]
		public override string toString()
		{
			// Appends " [x, y]" to the base string form.
			return new StringBuilder().append(base.toString()).append(" [").append(x).append(", ").append(y).append(']').toString();
		}

		public void @set(float f1, float f2)
		{
			x = f1;
			y = f2;
		}

		public void setxpos(float f1)
		{
			x = f1;
		}

		public void setypos(float f1)
		{
			y = f1;
		}

		public float xpos()
		{
			return x;
		}

		public float ypos()
		{
			return y;
		}
	}
}
