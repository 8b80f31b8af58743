/*
 * Marks a GLine as its own subtype without adding state. The public constructor passes both
 * endpoints unchanged to GLine, and the serialization constructor restores the object through
 * GLine's own deserialization.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using com.fenbebex.pdf.layout;
namespace com.fenbebex.pdf.layout
{
	[Serializable]
	[SourceFile("SourceFile")]
	public class ImpliedGLine : com.fenbebex.pdf.layout.GLine
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public static void ResetStatics()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[] { 159, 151, 111 })]
		public ImpliedGLine(float x1, float y1, float x2, float y2) : base(x1, y1, x2, y2)
		{
		}

		[HideFromJava]
		static ImpliedGLine()
		{
			// Runs GLine's static setup the first time this type is touched, so base statics are
			// ready before any instance exists.
			GLine.InitializeStatics();
		}

		[HideFromJava]
		protected ImpliedGLine(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
