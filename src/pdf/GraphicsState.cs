/*
 * Tracks the drawing state used while reading PDF path and color operators: stroke and fill colors
 * and their color spaces, line width, the current point and the path being built. LineTo, AddRect
 * and the CurveTo variants collect GLine and RectImpl segments. Stroke, Fill or FillAndStroke then
 * pass those segments to the TextRenderer when the matching color is visible, and always clear the
 * path afterwards. Save returns a linked copy and Restore returns the state it came from, so
 * callers must keep the returned object as the active state. The gray, RGB and CMYK color classes
 * each pass Color2 one value, which is 1 for black and 0 for white in every model.
 */
using com.fenbebex.pdf.layout;
using com.fenbebex.util.logging;
using IKVM.Attributes;
using ikvm.@internal;
using java.awt.geom;
using java.lang;
using java.util;
namespace com.fenbebex.pdf
{
	[SourceFile("SourceFile")]
	public class GraphicsState : java.lang.Object
	{
		[field: Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		private static Log log;

		[field: Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		private static bool debugEnabled;

		[field: Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		private static Color2 defaultColor;

		[field: Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		private static java.awt.geom.GeneralPath emptyPath;

		[field: Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Final)]
		private string name;

		/// <summary>
		/// Link to the state this one was copied from by Save; it is null for a root state, which
		/// makes Restore return the root itself.
		/// </summary>
		private GraphicsState saved;

		[field: Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Final)]
		private TextRenderer textRenderer;

		private string fillColorSpace;

		private string strokeColorSpace;

		private Color2 strokeColor;

		private Color2 fillColor;

		/// <summary>
		/// Becomes non-null once a run holds more than one line or a curve has started; while it is
		/// set, LineTo adds new lines straight to segments.
		/// </summary>
		private GeneralPath currentPath;

		/// <summary>
		/// Holds the first line of a run until a second segment arrives or the run ends. It stays
		/// out of segments until then, but PaintSegments still draws it.
		/// </summary>
		private GLine pendingLine;

		[field: Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Final)]
		private ArrayList segments;

		private float currentX;

		private float currentY;

		/// <summary>
		/// A single reused buffer for transforming curve points, so each result must be read out
		/// before the next set call.
		/// </summary>
		[field: Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Final)]
		private SimplePointImpl scratchPoint;

		private float lineWidth;

		static GraphicsState()
		{
			log = LoggingRegistry.getLog(ClassLiteral<GraphicsState>.Value);
			// Read once when the class loads, so a log level changed later does not turn the
			// restore message on or off.
			debugEnabled = log.isDebugEnabled();
			// Black in DeviceGray (gray 0). Every state shares it as the starting stroke and fill
			// color, and a color-space change resets to it.
			defaultColor = new GrayColor(0f);
			emptyPath = new GeneralPath();
		}

		public static void InitStatics()
		{
		}

		public GraphicsState(string str)
		{
			// New states start in DeviceGray for both stroke and fill, drawing black, with line
			// width 1.
			fillColorSpace = "/DeviceGray";
			strokeColorSpace = "/DeviceGray";
			strokeColor = defaultColor;
			fillColor = defaultColor;
			segments = new ArrayList();
			scratchPoint = new SimplePointImpl();
			lineWidth = 1f;
			name = str;
			textRenderer = new TextRenderer(str, this);
		}

		/// <summary>
		/// Copies colors, color spaces, line width, the current point, and the in-progress
		/// pendingLine and currentPath, but starts with an empty segments list. The saved link
		/// taken from the source here is then replaced by Save.
		/// </summary>
		private GraphicsState(GraphicsState source)
		{
			fillColorSpace = "/DeviceGray";
			strokeColorSpace = "/DeviceGray";
			strokeColor = defaultColor;
			fillColor = defaultColor;
			segments = new ArrayList();
			scratchPoint = new SimplePointImpl();
			lineWidth = 1f;
			name = source.name;
			saved = source.saved;
			strokeColorSpace = source.strokeColorSpace;
			fillColorSpace = source.fillColorSpace;
			strokeColor = source.strokeColor;
			fillColor = source.fillColor;
			currentPath = source.currentPath;
			lineWidth = source.lineWidth;
			pendingLine = source.pendingLine;
			currentX = source.currentX;
			currentY = source.currentY;
			TextRenderer.NoOperation();
			textRenderer = new TextRenderer(source.textRenderer, this);
		}

		[Modifiers(IKVM.Attributes.Modifiers.Private | IKVM.Attributes.Modifiers.Final)]
		private void SetColor(Color2 color, int i)
		{
			if (i == 0)
			{
				strokeColor = color;
			}
			else
			{
				fillColor = color;
			}
		}

		/// <summary>
		/// Draws the held pending line first, then each segment in insertion order. Rectangles are
		/// given the stroke and/or fill color only for the requested operation, while lines keep
		/// the width set when they were created.
		/// </summary>
		private void PaintSegments(bool stroke, bool fill)
		{
			if (pendingLine != null)
			{
				textRenderer.DrawLine(pendingLine);
			}
			int count = segments.size();
			for (int i = 0; i < count; i++)
			{
				object segment = segments.get(i);
				if (segment is GLine)
				{
					textRenderer.DrawLine((GLine)segment);
				}
				else if (segment is RectImpl)
				{
					RectImpl rect = (RectImpl)segment;
					if (stroke)
					{
						rect.setStrokeColor(strokeColor);
					}
					if (fill)
					{
						rect.setNonstrokingColor(fillColor);
					}
					textRenderer.DrawRect(rect);
				}
				else
				{
					textRenderer.DrawPath((GeneralPath)segment);
				}
			}
		}

		public virtual void SetCurrentPoint(float x, float y)
		{
			currentX = x;
			currentY = y;
		}

		/// <summary>
		/// Moves a held line into segments and opens a path, or starts a path at the current point
		/// if none is open; in both cases the current point then becomes (x3, y3).
		/// </summary>
		private void AppendCurve(float x1, float y1, float x2, float y2, float x3, float y3)
		{
			if (pendingLine != null)
			{
				FlushPendingLine();
			}
			else if (currentPath == null)
			{
				currentPath = GetEmptyPath();
				currentPath.moveTo(currentX, currentY);
			}
			SetCurrentPoint(x3, y3);
		}

		private GLine CreateLine(float x, float y)
		{
			GLine.InitializeStatics();
			return new GLine(currentX, currentY, x, y);
		}

		public virtual void ClearPath()
		{
			pendingLine = null;
			currentPath = null;
			segments.clear();
		}

		/// <summary>
		/// Closes the current run: a held single line is committed to segments, or an open path is
		/// dropped, so the next LineTo starts a new pending line.
		/// </summary>
		public virtual void EndLine()
		{
			if (pendingLine != null)
			{
				segments.add(pendingLine);
				pendingLine = null;
			}
			else if (currentPath != null)
			{
				currentPath = null;
			}
		}

		public virtual bool IsStrokeVisible()
		{
			return strokeColor.isVisible();
		}

		public virtual bool IsFillVisible()
		{
			return fillColor.isVisible();
		}

		private void FlushPendingLine()
		{
			segments.add(pendingLine);
			currentPath = GetEmptyPath();
			pendingLine = null;
		}

		private static GeneralPath GetEmptyPath()
		{
			return emptyPath;
		}

		/// <summary>
		/// The copy points back to this state, so calling Restore on the copy returns this object
		/// as it was, with its own segments.
		/// </summary>
		public virtual GraphicsState Save()
		{
			GraphicsState state = new GraphicsState(this);
			state.saved = this;
			return state;
		}

		/// <summary>
		/// With nothing saved it logs a debug message (when debug is on) and returns itself, so
		/// extra restores leave the state unchanged.
		/// </summary>
		public virtual GraphicsState Restore()
		{
			if (saved == null)
			{
				if (debugEnabled)
				{
					log.debug(new StringBuilder().append("Graphics state restore requested -- no graphics state stored (").append(name).append(')').toString());
				}
				return this;
			}
			return saved;
		}

		public virtual TextRenderer GetPathPainter()
		{
			return textRenderer;
		}

		public virtual string GetColorSpace(int i)
		{
			return i != 0 ? fillColorSpace : strokeColorSpace;
		}

		/// <summary>
		/// Changing a color space also resets that color to gray 0, so a color set earlier does not
		/// carry over into the new space.
		/// </summary>
		public virtual void SetColorSpace(string str, int i)
		{
			if (i == 0)
			{
				strokeColor = defaultColor;
				strokeColorSpace = str;
			}
			else
			{
				fillColor = defaultColor;
				fillColorSpace = str;
			}
		}

		public virtual void SetGray(float gray, int i)
		{
			SetColor(new GrayColor(gray), i);
		}

		public virtual void SetRgb(float red, float green, float blue, int i)
		{
			SetColor(new RgbColor(red, green, blue), i);
		}

		public virtual void SetCmyk(float cyan, float magenta, float yellow, float black, int i)
		{
			SetColor(new CmykColor(cyan, magenta, yellow, black), i);
		}

		public virtual void SetLineWidth(float width)
		{
			lineWidth = width;
		}

		/// <summary>
		/// Exact, case-sensitive match on the three names with their leading slash: "/DeviceRGB"
		/// matches, but "DeviceRGB" does not.
		/// </summary>
		public static bool IsDeviceColorSpace(string str)
		{
			return java.lang.String.instancehelper_equals(str, "/DeviceGray") || java.lang.String.instancehelper_equals(str, "/DeviceRGB") || java.lang.String.instancehelper_equals(str, "/DeviceCMYK");
		}

		public virtual void Stroke()
		{
			// The path is cleared below even when nothing is drawn because the stroke color is not
			// visible.
			if (IsStrokeVisible())
			{
				PaintSegments(true, false);
			}
			ClearPath();
		}

		public virtual void FillAndStroke()
		{
			// Paints when either color is visible and applies both colors to rectangles; the path
			// is cleared in either case.
			if (IsStrokeVisible() || IsFillVisible())
			{
				PaintSegments(true, true);
			}
			ClearPath();
		}

		public virtual void Fill()
		{
			if (IsFillVisible())
			{
				PaintSegments(false, true);
			}
			ClearPath();
		}

		public virtual void AddRect(float x, float y, float width, float height)
		{
			// EndLine runs first so that a held line reaches segments ahead of the rectangle,
			// which keeps drawing order; the current point then moves to the rectangle's origin.
			EndLine();
			segments.add(new RectImpl(x, y, width, height));
			SetCurrentPoint(x, y);
		}

		/// <summary>
		/// The first line of a run is held in pendingLine; a second line flushes it and opens a
		/// path, and after that lines go straight to segments. Starting from (0,0), LineTo(10,0)
		/// holds line A, LineTo(10,10) adds A and then B, and LineTo(0,10) adds C directly.
		/// </summary>
		public virtual void LineTo(float x, float y)
		{
			GLine line = CreateLine(x, y);
			// Width is fixed per line here, so SetLineWidth affects only lines created after it.
			line.setStrokeWidth(lineWidth);
			if (currentPath != null)
			{
				segments.add(line);
			}
			else if (pendingLine != null)
			{
				FlushPendingLine();
				segments.add(line);
			}
			else
			{
				pendingLine = line;
			}
			SetCurrentPoint(x, y);
		}

		/// <summary>
		/// The current point stands in for the first control point, so only the second control
		/// point and the end point are transformed and rotated.
		/// </summary>
		public virtual void CurveToV(float x2, float y2, float x3, float y3)
		{
			scratchPoint.set(x2, y2);
			textRenderer.TransformPoint(scratchPoint);
			textRenderer.RotatePoint(scratchPoint);
			x2 = scratchPoint.xpos();
			y2 = scratchPoint.ypos();
			scratchPoint.set(x3, y3);
			textRenderer.TransformPoint(scratchPoint);
			textRenderer.RotatePoint(scratchPoint);
			AppendCurve(currentX, currentY, x2, y2, scratchPoint.xpos(), scratchPoint.ypos());
		}

		/// <summary>
		/// After transformation, the end point is passed a second time as the second control point.
		/// </summary>
		public virtual void CurveToY(float x1, float y1, float x3, float y3)
		{
			scratchPoint.set(x1, y1);
			textRenderer.TransformPoint(scratchPoint);
			textRenderer.RotatePoint(scratchPoint);
			x1 = scratchPoint.xpos();
			y1 = scratchPoint.ypos();
			scratchPoint.set(x3, y3);
			textRenderer.TransformPoint(scratchPoint);
			textRenderer.RotatePoint(scratchPoint);
			AppendCurve(x1, y1, scratchPoint.xpos(), scratchPoint.ypos(), scratchPoint.xpos(), scratchPoint.ypos());
		}

		/// <summary>
		/// Each of the three points goes through TransformPoint and then RotatePoint on the
		/// renderer, in that order, and is copied out before scratchPoint is reused.
		/// </summary>
		public virtual void CurveTo(float x1, float y1, float x2, float y2, float x3, float y3)
		{
			scratchPoint.set(x1, y1);
			textRenderer.TransformPoint(scratchPoint);
			textRenderer.RotatePoint(scratchPoint);
			x1 = scratchPoint.xpos();
			y1 = scratchPoint.ypos();
			scratchPoint.set(x2, y2);
			textRenderer.TransformPoint(scratchPoint);
			textRenderer.RotatePoint(scratchPoint);
			x2 = scratchPoint.xpos();
			y2 = scratchPoint.ypos();
			scratchPoint.set(x3, y3);
			textRenderer.TransformPoint(scratchPoint);
			textRenderer.RotatePoint(scratchPoint);
			AppendCurve(x1, y1, x2, y2, scratchPoint.xpos(), scratchPoint.ypos());
		}
	}

	[SourceFile("SourceFile")]
	internal sealed class CmykColor : Color2
	{
		private float cyan;

		private float magenta;

		private float yellow;

		private float black;

		/// <summary>
		/// Each ink is added to black and capped at 1, then the three results are averaged: for
		/// (0.2, 0.4, 0.9, 0.3) the terms are 0.5, 0.7 and 1, giving about 0.733.
		/// </summary>
		public CmykColor(float cyan, float magenta, float yellow, float black) : base((Math.min(1f, cyan + black) + Math.min(1f, magenta + black) + Math.min(1f, yellow + black)) / 3f)
		{
			this.cyan = cyan;
			this.magenta = magenta;
			this.yellow = yellow;
			this.black = black;
		}

		/// <summary>
		/// Combines the components in the order cyan, black, magenta, yellow; equals compares the
		/// same four fields, so equal colors get equal hashes.
		/// </summary>
		public override int hashCode()
		{
			int hash = 1;
			hash = 31 * hash + Float.floatToIntBits(cyan);
			hash = 31 * hash + Float.floatToIntBits(black);
			hash = 31 * hash + Float.floatToIntBits(magenta);
			hash = 31 * hash + Float.floatToIntBits(yellow);
			return hash;
		}

		public override bool equals(object obj)
		{
			if (this == obj)
			{
				return true;
			}
			if (obj == null)
			{
				return false;
			}
			// Requires the exact same runtime type, not just a Color2.
			if (GetType() != obj.GetType())
			{
				return false;
			}
			CmykColor other = (CmykColor)obj;
			// Comparing bit patterns makes NaN equal to itself and makes 0f differ from -0f, in
			// line with the bits hashCode uses.
			if (Float.floatToIntBits(cyan) != Float.floatToIntBits(other.cyan))
			{
				return false;
			}
			if (Float.floatToIntBits(black) != Float.floatToIntBits(other.black))
			{
				return false;
			}
			if (Float.floatToIntBits(magenta) != Float.floatToIntBits(other.magenta))
			{
				return false;
			}
			if (Float.floatToIntBits(yellow) != Float.floatToIntBits(other.yellow))
			{
				return false;
			}
			return true;
		}
	}

	[SourceFile("SourceFile")]
	internal sealed class GrayColor : Color2
	{
		private float gray;

		/// <summary>
		/// Inverts the gray level, so gray 0 (black) gives 1 and gray 1 gives 0.
		/// </summary>
		public GrayColor(float gray) : base(1f - gray)
		{
			this.gray = gray;
		}

		public override int hashCode()
		{
			int hash = 1;
			hash = 31 * hash + Float.floatToIntBits(gray);
			return hash;
		}

		public override bool equals(object obj)
		{
			if (this == obj)
			{
				return true;
			}
			if (obj == null)
			{
				return false;
			}
			if (GetType() != obj.GetType())
			{
				return false;
			}
			GrayColor other = (GrayColor)obj;
			if (Float.floatToIntBits(gray) != Float.floatToIntBits(other.gray))
			{
				return false;
			}
			return true;
		}
	}

	[SourceFile("SourceFile")]
	internal sealed class RgbColor : Color2
	{
		private float red;

		private float green;

		private float blue;

		/// <summary>
		/// One minus the mean of the three channels: (1, 0.5, 0) gives 1 - 0.5 = 0.5.
		/// </summary>
		public RgbColor(float red, float green, float blue) : base(1f - (red + green + blue) / 3f)
		{
			this.red = red;
			this.green = green;
			this.blue = blue;
		}

		public override string toString()
		{
			// Appends the channel values to the base text, for example " (r1.0 g0.5 b0.0)".
			return new StringBuilder().append(base.toString()).append(" (r").append(red).append(" g").append(green).append(" b").append(blue).append(')').toString();
		}

		public override int hashCode()
		{
			int hash = 1;
			hash = 31 * hash + Float.floatToIntBits(blue);
			hash = 31 * hash + Float.floatToIntBits(green);
			hash = 31 * hash + Float.floatToIntBits(red);
			return hash;
		}

		public override bool equals(object obj)
		{
			if (this == obj)
			{
				return true;
			}
			if (obj == null)
			{
				return false;
			}
			if (GetType() != obj.GetType())
			{
				return false;
			}
			RgbColor other = (RgbColor)obj;
			if (Float.floatToIntBits(blue) != Float.floatToIntBits(other.blue))
			{
				return false;
			}
			if (Float.floatToIntBits(green) != Float.floatToIntBits(other.green))
			{
				return false;
			}
			if (Float.floatToIntBits(red) != Float.floatToIntBits(other.red))
			{
				return false;
			}
			return true;
		}
	}
}
