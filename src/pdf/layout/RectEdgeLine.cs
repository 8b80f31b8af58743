/*
 * Builds line segments along one side of a RectImpl and keeps a reference to that rectangle, so
 * code holding the line can reach its rectangle through GetRect. Since the endpoint constructor is
 * private, CreateForEdge chooses the endpoints from an edge number and is the only way to build
 * one outside deserialization.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using com.fenbebex.pdf.layout;
namespace com.fenbebex.pdf.layout
{
	[Serializable]
	[Modifiers(Modifiers.Super)]
	[SourceFile("SourceFile")]
	[InnerClass(null, Modifiers.Private | Modifiers.Static)]
	internal sealed class RectEdgeLine : com.fenbebex.pdf.layout.GLine
	{
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private RectImpl rect;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public static void InitializeStatics()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 160, 254, 114, 103 })]
		private RectEdgeLine(RectImpl rect, float x1, float y1, float x2, float y2) : base(x1, y1, x2, y2)
		{
			this.rect = rect;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 161, 3, 152, 159, 2, 159, 2, 191, 2 })]
		public static RectEdgeLine CreateForEdge(RectImpl rect, int edge)
		{
			// Edge 0 is the vertical line at xpos and edge 1 the vertical line at endxpos, both
			// drawn from endypos to ypos. Edge 3 is the horizontal line at ypos. Any other value,
			// including 2 and out-of-range numbers, gives the horizontal line at endypos.
			switch (edge)
			{
			case 0:
			{
				return new RectEdgeLine(rect, rect.xpos(), rect.endypos(), rect.xpos(), rect.ypos());
			}

			case 1:
			{
				return new RectEdgeLine(rect, rect.endxpos(), rect.endypos(), rect.endxpos(), rect.ypos());
			}

			case 3:
			{
				return new RectEdgeLine(rect, rect.xpos(), rect.ypos(), rect.endxpos(), rect.ypos());
			}

			default:
			{
				return new RectEdgeLine(rect, rect.xpos(), rect.endypos(), rect.endxpos(), rect.endypos());
			}
			}
		}

		public RectImpl GetRect()
		{
			return this.rect;
		}

		[HideFromJava]
		static RectEdgeLine()
		{
			GLine.InitializeStatics();
		}

		[HideFromJava]
		protected RectEdgeLine(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
