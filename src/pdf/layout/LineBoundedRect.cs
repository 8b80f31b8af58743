/*
 * Represents a rectangle bounded by four GLine objects. It passes the left and right lines' x1 and
 * the top and bottom lines' y1 to RectImpl as coordinates, and also keeps the lines themselves.
 * sharesBorder uses the kept lines to recognise neighbours bounded by the very same line object.
 */
using IKVM.Attributes;
using java.lang;
using System.Runtime.CompilerServices;

namespace com.fenbebex.pdf.layout
{
	[SourceFile("SourceFile")]
	[Modifiers(Modifiers.Super)]
	internal sealed class LineBoundedRect : RectImpl
	{
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private GLine leftLine;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private GLine bottomLine;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private GLine rightLine;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private GLine topLine;

		public GLine Top()
		{
			return this.topLine;
		}

		public GLine Left()
		{
			return this.leftLine;
		}

		public GLine Right()
		{
			return this.rightLine;
		}

		public GLine Bottom()
		{
			return this.bottomLine;
		}


		[LineNumberTable(new byte[]
		{
			159,
			161,
			127,
			2,
			103,
			103,
			103,
			104
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public LineBoundedRect(GLine left, GLine bottom, GLine right, GLine top) : base(left.x1(), top.y1(), right.x1(), bottom.y1())
		{
			// The lines are kept by reference so that sharesBorder can compare them by identity.
			this.leftLine = left;
			this.rightLine = right;
			this.bottomLine = bottom;
			this.topLine = top;
		}


		[LineNumberTable(new byte[]
		{
			159,
			185,
			104,
			103,
			191,
			27
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool sharesBorder(RectImpl other)
		{
			if (other is LineBoundedRect)
			{
				LineBoundedRect rect = (LineBoundedRect)other;
				// Compares by identity, not by coordinates. The test is true when this rectangle's
				// bottom line is the same object as the other's top line, or likewise for top with
				// bottom, left with right, and right with left. Any other case falls through to
				// RectImpl's own test.
				if (this.bottomLine == rect.topLine || this.topLine == rect.bottomLine || this.leftLine == rect.rightLine || this.rightLine == rect.leftLine)
				{
					return true;
				}
			}
			return base.sharesBorder(other);
		}
	}
}
