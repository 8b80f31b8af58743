/*
 * Clips a block layout to a fixed rectangle: add passes a text unit to the base layout only when
 * it overlaps Bounds on both axes, and every graphics line and rectangle given to line or rect is
 * dropped. Bounds, config, media box and crop box are all set once, when the internal constructor
 * forwards to the private one.
 */
using cli = global::System;
using global::System.Globalization;
using global::System.Reflection;
using global::System.Runtime.CompilerServices;
using global::IKVM.Runtime;
using global::ikvm.runtime;
using global::java.util;
using global::com.fenbebex.util;
using global::com.fenbebex.pdf.layout;
using global::com.fenbebex.pdf;
namespace com.fenbebex.pdf
{
	[global::IKVM.Attributes.SourceFile("SourceFile")]
	[global::IKVM.Attributes.InnerClass(null, global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static)]
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Super)]
	internal sealed class CroppedLayout : global::com.fenbebex.pdf.layout.BlockLayout
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::System.Runtime.CompilerServices.SpecialName]
		public static void InitializeTypes()
		{
		}
		
		/// <summary>
		/// Bounds is the only state this class keeps itself; config and both boxes go through the
		/// base layout's setters.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 67, 104, 103, 103, 103, 104 })]
		private CroppedLayout(RegionRect bounds, PDFTextStreamConfig config, global::com.fenbebex.pdf.layout.Region mediaBox, global::com.fenbebex.pdf.layout.Region cropBox)
		{
			Bounds = bounds;
			setConfig(config);
			setMediaBox(mediaBox);
			setCropBox(cropBox);
		}
		
		/// <summary>
		/// True only when the region overlaps Bounds on both axes, x against Bounds.x to x2 and y
		/// against Bounds.y to y2. With Bounds at x 0 to 100 and y 0 to 50, a region at x 90 to 110
		/// and y 60 to 70 passes the x test but fails the y one, so it is rejected.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(189)]
		private bool IsInBounds(global::com.fenbebex.pdf.layout.Region region)
		{
			return (!AbstractPage.doesOverlap(Bounds.x, Bounds.x2, region.xpos(), region.endxpos()) || !AbstractPage.doesOverlap(Bounds.y, Bounds.y2, region.ypos(), region.endypos()) ? 0 : 1) != 0;
		}
		
		/// <summary>
		/// A unit that overlaps only partly is still passed whole and unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 79, 112 })]
		public override void add(global::com.fenbebex.pdf.layout.TextUnitImpl unit)
		{
			if (IsInBounds(unit))
			{
				base.add(unit);
			}
		}
		
		public override void line(global::com.fenbebex.pdf.layout.GLine line)
		{
		}
		
		public override void rect(RectImpl rect)
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(178)]
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Synthetic)]
		internal CroppedLayout(RegionRect bounds, PDFTextStreamConfig config, global::com.fenbebex.pdf.layout.Region mediaBox, global::com.fenbebex.pdf.layout.Region cropBox, NullPageMarker marker) : this(bounds, config, mediaBox, cropBox)
		{
		}
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
		internal RegionRect Bounds;
		
		[global::IKVM.Attributes.HideFromJava]
		static CroppedLayout()
		{
			com.fenbebex.pdf.layout.BlockLayout.EnsureInitialized();
		}
	}
}
