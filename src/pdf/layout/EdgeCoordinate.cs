/*
 * Abstracts which horizontal edge of a GLine is read, so callers can take either the start x or
 * the end x through one call. Two shared instances are built in the static constructor: StartX
 * returns xpos and EndX returns endxpos.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.awt;
using java.awt.geom;
using java.lang;
using Console = System.Console;

namespace com.fenbebex.pdf.layout
{
	[SourceFile("SourceFile")]
	[InnerClass(null, Modifiers.Private | Modifiers.Static | Modifiers.Abstract)]
	internal abstract class EdgeCoordinate : java.lang.Object
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void InitializeStatics()
		{
		}

		[LineNumberTable(104)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Modifiers(Modifiers.Synthetic)]
		internal EdgeCoordinate(SideClassifier unused) : this()
		{

		}

		[LineNumberTable(104)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private EdgeCoordinate()
		{
		}

		[LineNumberTable(new byte[]
		{
			57,
			234,
			70
		})]
		static EdgeCoordinate()
		{

			StartX = new StartXCoordinate();
			EndX = new EndXCoordinate();
		}

		/// <summary>
		/// Each of the two subclasses shown reads a single accessor of the line directly and does
		/// no further calculation.
		/// </summary>
		public abstract float GetCoordinate(GLine line);

		[Modifiers(Modifiers.Final | Modifiers.Static | Modifiers.Public)]
		public static EdgeCoordinate StartX;

		[Modifiers(Modifiers.Final | Modifiers.Static | Modifiers.Public)]
		public static EdgeCoordinate EndX;
	}
}
