/*
 * Supplies a line's start x as the EdgeCoordinate instance held in EdgeCoordinate.StartX.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.awt.geom;
using Console = System.Console;

namespace com.fenbebex.pdf.layout
{
	[SourceFile("SourceFile")]
	[InnerClass(null, Modifiers.Static)]
	internal sealed class StartXCoordinate : EdgeCoordinate
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void InitializeStatics()
		{
		}

		[LineNumberTable(107)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal StartXCoordinate() : base(null)
		{
			
		}

		[LineNumberTable(109)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override float GetCoordinate(GLine line)
		{
		
			// Returns xpos unchanged; a null line throws NullReferenceException here.
			return line.xpos();
		}
	}
}
