/*
 * Supplies a line's end x as the EdgeCoordinate instance held in EdgeCoordinate.EndX.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using com.fenbebex.pdf.layout;
using java.awt.geom;
using Console = System.Console;

namespace com.fenbebex.pdf.layout
{
	[SourceFile("SourceFile")]
	[InnerClass(null, Modifiers.Static)]
	internal sealed class EndXCoordinate : EdgeCoordinate
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void InitializeStatics()
		{
		}

		[LineNumberTable(113)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal EndXCoordinate() : base(null)
		{
			
		}

		[LineNumberTable(115)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override float GetCoordinate(GLine line)
		{
		
			// Delegates to endxpos, so a null line throws NullReferenceException here.
			return line.endxpos();
		}
	}
}
