/*
 * Holds the state shared by page implementations: media and crop boxes, rotation, page number,
 * source name, owning stream, configuration and the underlying page object, each behind a plain
 * getter and setter. Collecting content (text units, lines, rectangles, paths) and producing
 * output are left to subclasses. Page width, height and the isOnPage tests read only the media
 * box, while the static overlap helpers measure how far two one-dimensional spans, given as start
 * and end pairs, intersect. No field gets a value in the constructor, so the setters must run
 * before any method that reads their fields.
 */
namespace com.fenbebex.pdf
{
	using System;
	
	[global::IKVM.Attributes.ImplementsAttribute(new string[]{"com.fenbebex.pdf.Page"})]
	[global::IKVM.Attributes.SourceFileAttribute("SourceFile")]
	public abstract class AbstractPage : java.lang.Object, Page
	{
		protected internal PDFTextStreamConfig config;
		
		protected internal com.fenbebex.pdf.layout.Region cropBox;
		
		protected internal com.fenbebex.pdf.layout.Region mediaBox;
		
		protected internal int pageNumber;
		
		protected internal PDFObj pageObject;
		
		protected internal string pdfName;
		
		protected internal Rotator rotator;
		
		protected internal PDFTextStream stream;
		
		// Subclasses receive extracted content through these callbacks; the base class stores none
		// of it.
		public abstract void add(com.fenbebex.pdf.layout.TextUnitImpl tui);
		
		public abstract void line(com.fenbebex.pdf.layout.GLine gl);
		
		public abstract void rect(com.fenbebex.pdf.layout.RectImpl ri);
		
		public abstract void path(java.awt.geom.GeneralPath gp);
		
		public abstract bool isUnderlined(com.fenbebex.pdf.layout.TextUnitImpl tui);
		
		public abstract bool isStruckThrough(com.fenbebex.pdf.layout.TextUnitImpl tui);
		
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		public abstract void addColumnPartition(int i);
		
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		public abstract void pipe(OutputHandler oh);
		
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		public abstract com.fenbebex.pdf.layout.BlockParent getTextContent();
		
		[global::IKVM.Attributes.HideFromReflectionAttribute()]
		public abstract Page crop(com.fenbebex.pdf.layout.Region r);
		
		// Expects firstStart <= secondStart, which calcOverlap ensures. A second span starting
		// past the first one's end gives 0, and so do spans that only touch. Otherwise the overlap
		// stops at whichever end comes first: (0,10,5,20) gives 10-5 = 5, and (0,10,2,4) gives 4-2
		// = 2.
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
		private static float OverlapOrdered(float firstStart, float firstEnd, float secondStart, float secondEnd)
		{
			if (secondStart > firstEnd)
			{
				return 0.0f;
			}
			return !(secondEnd < firstEnd) ? firstEnd - secondStart : secondEnd - secondStart;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(134)]
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
		public static float calcOverlap(float f1, float f2, float f3, float f4)
		{
			// Orders the two spans by start before measuring, so argument order does not matter:
			// (5,20,0,10) swaps to (0,10,5,20) and also yields 5. Equal starts take the swap
			// branch, and either order gives the same result.
			return !(f1 < f3) ? OverlapOrdered(f3, f4, f1, f2) : OverlapOrdered(f1, f2, f3, f4);
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(7)]
		public AbstractPage()
		{
		}
		
		public virtual com.fenbebex.pdf.layout.Region getMediaBox()
		{
			return mediaBox;
		}
		
		public virtual void setMediaBox(com.fenbebex.pdf.layout.Region r)
		{
			mediaBox = r;
		}
		
		public virtual void setCropBox(com.fenbebex.pdf.layout.Region r)
		{
			cropBox = r;
		}
		
		public virtual com.fenbebex.pdf.layout.Region getCropBox()
		{
			return cropBox;
		}
		
		public virtual PDFObj getPageObject()
		{
			return pageObject;
		}
		
		// Only the page object, name and number have internal setters, so code outside this
		// assembly cannot assign them; the box, rotator, stream and config setters are public.
		internal virtual void SetPageObject(PDFObj value)
		{
			pageObject = value;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(45)]
		public virtual int getRotationTheta()
		{
			// setRotator must have been called first, because rotator has no default value.
			return rotator.getTheta();
		}
		
		public virtual Rotator getRotator()
		{
			return rotator;
		}
		
		public virtual void setRotator(Rotator r)
		{
			rotator = r;
		}
		
		public virtual string getPdfName()
		{
			return pdfName;
		}
		
		public virtual int getPageNumber()
		{
			return pageNumber;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(74)]
		public virtual int getPageWidth()
		{
			// The float width is truncated toward zero, so a box 612.9 wide reports 612; mediaBox
			// must be set first, and the same holds for the height.
			return (int) mediaBox.width();
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(81)]
		public virtual int getPageHeight()
		{
			return (int) mediaBox.height();
		}
		
		internal virtual void SetPdfName(string value)
		{
			pdfName = value;
		}
		
		internal virtual void SetPageNumber(int value)
		{
			pageNumber = value;
		}
		
		public virtual PDFTextStream getStream()
		{
			return stream;
		}
		
		public virtual void setStream(PDFTextStream pdfts)
		{
			stream = pdfts;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(109)]
		public bool isOnPage(com.fenbebex.pdf.layout.Region r)
		{
			// The bounds are inclusive, so a region that only touches an edge of the media box
			// counts as on the page; the crop box is not consulted.
			return (r.xpos() <= mediaBox.endxpos() && r.endxpos() >= mediaBox.xpos() && r.ypos() <= mediaBox.endypos() && r.endypos() >= mediaBox.ypos() ? 1 : 0) != 0;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(114)]
		public bool isOnPage(float f1, float f2)
		{
			// A point lying exactly on a media box edge counts as on the page.
			return (f1 <= mediaBox.endxpos() && f1 >= mediaBox.xpos() && f2 <= mediaBox.endypos() && f2 >= mediaBox.ypos() ? 1 : 0) != 0;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(73, 110, 142, 114)]
		public static float calcOverlapPct(float f1, float f2, float f3, float f4)
		{
			// Gives the overlap as a fraction of the shorter span, so a span lying wholly inside
			// the other gives 1. For example, (0,10,2,4) gives 2/2 = 1.0, and (0,10,5,20) gives
			// 5/min(10,15) = 0.5. A zero overlap returns before the division is reached.
			float overlap = calcOverlap(f1, f2, f3, f4);
			if (overlap == 0.0f)
			{
				return 0.0f;
			}
			float shorter = global::java.lang.Math.min(f2 - f1, f4 - f3);
			return overlap / shorter;
		}
		
		public static bool doesOverlap(float f1, float f2, float f3, float f4)
		{
			// Strict comparisons mean spans that only touch, such as (0,5) and (5,10), do not
			// overlap, which matches the 0 that calcOverlap returns for them.
			return (f1 < f4 && f3 < f2 ? 1 : 0) != 0;
		}
		
		public virtual void setConfig(PDFTextStreamConfig pdftsc)
		{
			config = pdftsc;
		}
		
		public virtual PDFTextStreamConfig getConfig()
		{
			return config;
		}
	}
}
