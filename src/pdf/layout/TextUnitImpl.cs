/*
 * Represents one positioned glyph or glyph sequence on a page as a layout region. It stores the
 * character data, font, size, baseline endpoints and vertical metrics, and answers every geometry
 * query through a TextUnitMetrics strategy that the constructor picks from the text angle. The
 * nested metrics classes cover 90, -90 and 180 degree text by reading the same baseline fields as
 * different box edges, while 0 degrees and other angles use HorizontalTextMetrics and
 * RotatedTextMetrics. Ascent, descent and the space threshold stay zero until setHeightMetrics
 * runs. RotatedBaseline can rotate a unit into horizontal space, swapping in horizontal metrics,
 * and later restore both; the Point adapters expose one baseline end each so point-moving code can
 * write it in place.
 */
using ikvm.@internal;
using java.lang;
using com.fenbebex.util.logging;
using com.fenbebex.util;
namespace com.fenbebex.pdf.layout{
public sealed class TextUnitImpl : java.lang.Object, Region, TextUnit
{ 
	/// <summary>
	/// The Point adapters and RotatedBaseline write these coordinates in place, and every strategy
	/// derives the box from them, so moving the baseline moves xpos, ypos and the extents.
	/// </summary>
	protected internal TextUnitImpl.Baseline baseline;

	/// <summary>
	/// Set by callers; in this class only OutputOrderComparator reads it.
	/// </summary>
	public int outputOrder;

	/// <summary>
	/// Used by toString as the printed character when charSeq is null.
	/// </summary>
	public int charCode;

	protected internal float lineHeightValue;

	private static Log LOG = LoggingRegistry.getLog(ClassLiteral<TextUnitImpl>.Value);

	/// <summary>
	/// Read from the log once in the static constructor, so later log level changes are not
	/// reflected here.
	/// </summary>
	private static bool debugEnabled;

	/// <summary>
	/// Queried lazily by the parameterless isUnderlined and isStruckThrough.
	/// </summary>
	private AbstractPage page;

	public CharacterSeq charSeq;

	private bool primaryXSegmentSet;

	protected internal float descent;

	/// <summary>
	/// Null means not yet computed; see isUnderlined().
	/// </summary>
	private java.lang.Boolean underlined;

	private java.lang.Boolean struckThrough;

	protected internal FontMapping fontMapping;

	protected internal float fontSize;

	/// <summary>
	/// Every geometry call goes through this strategy. The constructor chooses it, and only
	/// RotatedBaseline.normalize and denormalize replace it.
	/// </summary>
	private TextUnitImpl.TextUnitMetrics metrics;

	protected internal float ascent;

	/// <summary>
	/// Derived in setHeightMetrics as a quarter of the line height.
	/// </summary>
	protected internal float spaceThreshold;

	public TextUnitImpl(AbstractPage ap, int charCode, CharacterSeq charSeq, FontMapping fontMapping, float fontSize, float angle, TextUnitImpl.Baseline baseline)
	{
		primaryXSegmentSet = false;
		this.charCode = charCode;
		this.charSeq = charSeq;
		this.page = ap;
		this.fontSize = fontSize;
		this.fontMapping = fontMapping;
		this.baseline = baseline;
		// The angle is truncated toward zero before matching, so 90.7 picks Right90Metrics and
		// -0.4 picks horizontal metrics. Any other truncated value falls to the default, which
		// receives the untruncated angle.
		switch ((int)angle)
		{
			case 0:
			{
				metrics = HorizontalTextMetrics.Instance;
				break;
			}
			case 90:
			{
				metrics = TextUnitImpl.Right90Metrics.INSTANCE;
				break;
			}
			case 180:
			{
				metrics = TextUnitImpl.Flipped180Metrics.INSTANCE;
				break;
			}
			case -90:
			{
				metrics = TextUnitImpl.Left90Metrics.INSTANCE;
				break;
			}
			// -270 and 90 name the same direction, as do 270 and -90, so they share strategies.
			case -270:
			{
				metrics = TextUnitImpl.Right90Metrics.INSTANCE;
				break;
			}
			case 270:
			{
				metrics = TextUnitImpl.Left90Metrics.INSTANCE;
				break;
			}
			default:
			{
				metrics = RotatedTextMetrics.ForAngle(angle);
				break;
			}
		}
	}

	/// <summary>
	/// Angle in degrees of the vector (up - low, up_x - base_x), measured from the first axis.
	/// Near-axis cases are answered directly using a 0.5 tolerance.
	/// </summary>
	public static float calcTheta(float low, float base_x, float up, float up_x)
	{
		// base_x and up_x lie within 0.5 of each other, so the vector lies along the first axis
		// and the sign of up - low picks 0 or 180.
		if (java.lang.Math.abs(base_x - up_x) < 0.5f)
		{
			if (up >= low)
			{
				return 0.0f;
			}
			return 180.0f;
		}
		// Because this check comes second, the general formula below always has |up - low| >= 0.5,
		// so its division by |deltax| is never by zero.
		if (java.lang.Math.abs(low - up) < 0.5f)
		{
			if (up_x > base_x)
			{
				return -90.0f;
			}
			return 90.0f;
		}
		double deltax = up - low;
		double deltay = up_x - base_x;
		double xabs = java.lang.Math.abs(deltax);
		// The expression reduces to acos(deltax / length), giving 0..180. Example: low 0, up 10,
		// base_x 0, up_x 10 gives acos(10 / 14.14) = 45, and because deltay > 0 the next step
		// turns it into 315.
		float theta = (float)java.lang.Math.toDegrees(java.lang.Math.acos(xabs * deltax / (java.lang.Math.sqrt(xabs * xabs) * java.lang.Math.sqrt(deltax * deltax + deltay * deltay))));
		if (deltay > 0.0)
		{
			theta = 360.0f - theta;
		}
		// A value snaps only when its remainder is under 0.5, that is, at or just above a multiple
		// of 90. So 180.3 becomes 180 and 270.3 becomes 270, while 89.7 has a remainder of 89.7
		// and is returned unchanged.
		if (java.lang.Math.abs(theta % 90.0f) < 0.5f)
		{
			return 90 * java.lang.Math.round(theta / 90.0f) % 360;
		}
		return theta;
	}

	/// <summary>
	/// Must run before ascent-based sizes (width for 90 and -90 units, height for 180 units) and
	/// before getSpaceThreshold. Example: maxLineHeight 12 gives a space threshold of 3.
	/// </summary>
	public void setHeightMetrics(float maxAscentHeight, float maxDescentHeight, float maxLineHeight)
	{
		this.ascent = maxAscentHeight;
		this.descent = maxDescentHeight;
		lineHeightValue = maxLineHeight;
		spaceThreshold = lineHeightValue / 4.0f;
	}

	public float getAscent()
 { 
		return ascent;
	}

	public float height()
	{
		return metrics.height(this);
	}

	public float lineHeight()
	{
		return lineHeightValue;
	}

	public int baseline_cmp(TextUnitImpl tui)
	{
		return metrics.baseline_cmp(this, tui);
	}

	public float baseline_dist(TextUnitImpl tui)
	{
		return metrics.baseline_dist(this, tui);
	}

	public float calcBaselineOverlapPct(TextUnitImpl tui)
	{
		return metrics.calcBaselineOverlapPct(this, tui);
	}

	/// <summary>
	/// Asks the page once and caches the answer, so later calls never consult the page again.
	/// </summary>
	public bool isUnderlined()
 { 
		if (underlined == null)
		{
			underlined = !page.isUnderlined(this) ? java.lang.Boolean.FALSE : java.lang.Boolean.TRUE;
		}
		return underlined.booleanValue();
	}

	/// <summary>
	/// Searches xsegs over the unit's horizontal extent. It reports an underline when a GLine
	/// outside excl has ypos between x1 (the lower bound) and x2, and its x extent overlaps the
	/// unit's by more than 0.75 per AbstractPage.calcOverlapPct.
	/// </summary>
	protected internal bool isUnderlined(IntervalTree xsegs, float x2, float x1, java.util.Set excl)
 { 
		IntervalTree.LazySearchIterator xit = xsegs.lazy_search(this.xpos(), this.endxpos());
		while (xit.hasNext())
		{
			object temp = xit.next();
			if (!(temp is GLine))
			{
				continue;
			}
			if (excl.contains(temp))
			{
				continue;
			}
			GLine gl = (GLine)temp;
			if (gl.ypos() >= x1 && gl.ypos() <= x2 && AbstractPage.calcOverlapPct(this.xpos(), this.endxpos(), gl.xpos(), gl.endxpos()) > 0.75f)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Same compute-once caching as isUnderlined().
	/// </summary>
	public bool isStruckThrough()
 { 
		if (struckThrough == null)
		{
			struckThrough = !page.isStruckThrough(this) ? java.lang.Boolean.FALSE : java.lang.Boolean.TRUE;
		}
		return struckThrough.booleanValue();
	}

	/// <summary>
	/// Without a CharacterSeq it prints the single code. Otherwise it prints the sequence, then
	/// each code followed by a comma, and deleteCharAt removes the last comma; for example "ab"
	/// prints 97,98.
	/// </summary>
	public override string toString()
 { 
		java.lang.StringBuffer buf = new java.lang.StringBuffer(128);
		buf.append("TextOutput '");
		if (charSeq == null)
		{
			buf.append((char)charCode);
			buf.append("' (");
			buf.append(charCode);
		}
		else
		{
			buf.append(charSeq.sequence);
			buf.append("' (");
			for (int i = 0; i < charSeq.seqLength; i++)
			{
				buf.append((int)charSeq.sequence[i]);
				buf.append(',');
			}
			buf.deleteCharAt(buf.length() - 1);
		}
		return new java.lang.StringBuilder().append(buf.toString()).append(") bx1").append(baseline.originX).append(" bx2").append(baseline.endX).append(" h").append(ascent).append(" spcT")
			.append(getSpaceThreshold()).toString();
	}

	internal FontMapping GetFontMapping()
 { 
		return fontMapping;
	}

	public Font getFont()
	{
		return fontMapping;
	}

	public TextUnitImpl.Baseline getBaseline()
 { 
		return baseline;
	}

	public float endxpos()
 { 
		return metrics.endxpos(this);
	}

	public float endypos()
 { 
		return metrics.endypos(this);
	}

	public float getDescent()
 { 
		return descent;
	}

	/// <summary>
	/// Both factors come from the current strategy, so the area follows the unit's orientation.
	/// </summary>
	public float area()
	{
		return width() * height();
	}

	/// <summary>
	/// Each strategy returns a different edge: originX for -90, originY for 180 and xpos for 90.
	/// </summary>
	public float getLinebreakOrigin(RotationLayer rl)
	{
		return metrics.getLinebreakOrigin(this, rl);
	}

	public float getSpaceThreshold()
 { 
		return spaceThreshold;
	}

	public float getTheta()
	{
		return metrics.getTheta(this);
	}

	/// <summary>
	/// The strategy decides which tree to search and where the band lies; each nested strategy here
	/// always returns false.
	/// </summary>
	public bool isStruckThrough(IntervalTree xsegs, IntervalTree ysegs, java.util.Set excl)
	{
		return metrics.isStruckThrough(this, xsegs, ysegs, excl);
	}

	public bool isUnderlined(IntervalTree xsegs, IntervalTree ysegs, java.util.Set excl)
	{
		return metrics.isUnderlined(this, xsegs, ysegs, excl);
	}

	public float width()
	{
		return metrics.width(this);
	}

	public float xpos()
	{
		return metrics.xpos(this);
	}

	public float ypos()
	{
		return metrics.ypos(this);
	}

	public static void InitializeStatics()
	{
	}

	static TextUnitImpl()
	{
		debugEnabled = LOG.isDebugEnabled();
	}

	public float getFontSize()
 { 
		return fontSize;
	}

	/// <summary>
	/// Returns null when the unit was built without a CharacterSeq.
	/// </summary>
	public char[] getCharacterSequence()
 { 
		return charSeq == null ? null : charSeq.sequence;
	}

	public int getCharCode()
 { 
		return charCode;
	}

	/// <summary>
	/// Baseline already in page space: it reports itself normalized, normalize and denormalize do
	/// nothing, and the Original getters return the current values.
	/// </summary>
	public class Baseline : java.lang.Object
	{ 
		protected internal float originX;

		protected internal float endX;

		protected internal float originY;

		protected internal float endY;

		public Baseline(float x1, float y1, float x2, float y2)
		{
			originX = x1;
			originY = y1;
			endX = x2;
			endY = y2;
		}

		public virtual float StartX()
	 { 
			return originX;
		}

		public virtual float StartY()
	 { 
			return originY;
		}

		public virtual float EndY()
	 { 
			return endY;
		}

		public virtual bool isNormalized()
	 { 
			return true;
		}

		public virtual float EndX()
	 { 
			return endX;
		}

		public virtual void normalize(TextUnitImpl tui, int maxX, int maxY)
	 { 
		}

		public virtual void denormalize(TextUnitImpl tui)
	 { 
		}

		public virtual float OriginalStartX()
	 { 
			return originX;
		}

		public virtual float OriginalStartY()
	 { 
			return originY;
		}

		public virtual float OriginalEndX()
	 { 
			return endX;
		}

		public virtual float OriginalEndY()
	 { 
			return endY;
		}
	}

	/// <summary>
	/// Sorts ascending by outputOrder. It returns -1 whenever the first key is less than or equal
	/// to the second, so equal keys never compare as 0.
	/// </summary>
	public class OutputOrderComparator : java.lang.Object, java.util.Comparator
	{ 
		public OutputOrderComparator()
		{
		}

		public virtual int compare(object obj1, object obj2)
 { 
			return ((TextUnitImpl)obj1).outputOrder <= ((TextUnitImpl)obj2).outputOrder ? -1 : 1;
		}

		bool java.util.Comparator.equals(object obj) { return java.lang.Object.instancehelper_equals(this, obj); }
	}

	/// <summary>
	/// Sorts ascending by getTheta(), which goes through each unit's current strategy. A unit
	/// normalized by RotatedBaseline therefore sorts by the theta of the swapped-in horizontal
	/// metrics; the two fields only hold the values from the latest call.
	/// </summary>
	public class RotationComparator : java.lang.Object, java.util.Comparator
	{ 
		private float theta1;

		private float theta2;

		public RotationComparator()
		{
		}

		public virtual int compare(object obj1, object obj2)
 { 
			theta1 = ((TextUnitImpl)obj1).getTheta();
			theta2 = ((TextUnitImpl)obj2).getTheta();
			if (theta1 == (double)theta2)
			{
				return 0;
			}
			if (theta1 > (double)theta2)
			{
				return 1;
			}
			return -1;
		}

		bool java.util.Comparator.equals(object obj) { return java.lang.Object.instancehelper_equals(this, obj); }
	}

	/// <summary>
	/// Exposes the end point of a unit's baseline through Point, so point-moving code can write it
	/// in place. setOutput must be called before any accessor, since each one reads unit.
	/// </summary>
	public class ExtentBaselinePoint : java.lang.Object, Point
	{ 
		private TextUnitImpl unit;

		public ExtentBaselinePoint()
		{
		}

		public virtual void setOutput(TextUnitImpl tui)
		{
			unit = tui;
		}

		public virtual void set(float x, float y)
		{
			unit.baseline.endX = x;
			unit.baseline.endY = y;
		}

		public virtual void setxpos(float xpos)
		{
			unit.baseline.endX = xpos;
		}

		public virtual void setypos(float ypos)
		{
			unit.baseline.endY = ypos;
		}

		public virtual float xpos()
 { 
			return unit.baseline.endX;
		}

		public virtual float ypos()
 { 
			return unit.baseline.endY;
		}
	}

	/// <summary>
	/// Counterpart of ExtentBaselinePoint for the baseline's origin point.
	/// </summary>
	public class OriginBaselinePoint : java.lang.Object, Point
	{ 
		private TextUnitImpl unit;

		public OriginBaselinePoint()
		{
		}

		public virtual void setOutput(TextUnitImpl tui)
		{
			unit = tui;
		}

		public virtual void set(float x, float y)
		{
			unit.baseline.originX = x;
			unit.baseline.originY = y;
		}

		public virtual void setxpos(float xpos)
		{
			unit.baseline.originX = xpos;
		}

		public virtual void setypos(float ypos)
		{
			unit.baseline.originY = ypos;
		}

		public virtual float xpos()
 { 
			return unit.baseline.originX;
		}

		public virtual float ypos()
 { 
			return unit.baseline.originY;
		}
	}

	/// <summary>
	/// Baseline of a rotated unit that can be turned into horizontal space and back. It acts as its
	/// own Point, and inOXspace selects whether the Point accessors touch the origin or the end, so
	/// one rotator call moves each endpoint in turn.
	/// </summary>
	public class RotatedBaseline : TextUnitImpl.Baseline, Point
	{ 
		private float real_x1;

		private float real_y1;

		private float real_x2;

		private float real_y2;

		private bool normalized;

		private bool inOXspace;

		private TextUnitImpl.TextUnitMetrics realMetrics;

		public RotatedBaseline(float x1, float y1, float x2, float y2) : base(x1, y1, x2, y2)
		{
			normalized = false;
		}

		public override bool isNormalized()
	 { 
			return normalized;
		}

		public override void normalize(TextUnitImpl tui, int maxX, int maxY)
	 { 
			// Skips repeat calls and units whose theta is already 0.
			if (normalized || (double)tui.getTheta() == 0.0)
			{
				return;
			}
			// Keeps the page-space coordinates for denormalize and the Original getters.
			real_x1 = originX;
			real_y1 = originY;
			real_x2 = endX;
			real_y2 = endY;
			VariableRotator varRot = VariableRotator.getThreadLocalInstance();
			// Theta must be read before the strategy swap on the next lines, because after the
			// swap getTheta answers from HorizontalTextMetrics.
			varRot.setTheta(-tui.getTheta());
			realMetrics = tui.metrics;
			tui.metrics = HorizontalTextMetrics.Instance;
			// The first rotation moves the origin and the second moves the end, so the flag has to
			// flip between them.
			inOXspace = true;
			varRot.rotate(this, maxX, maxY);
			inOXspace = false;
			varRot.rotate(this, maxX, maxY);
			normalized = true;
		}

		public override void denormalize(TextUnitImpl tui)
	 { 
			// Returns early unless normalize actually ran and saved a non-horizontal strategy.
			if (!normalized || realMetrics == null || (double)realMetrics.getTheta(tui) == 0.0)
			{
				return;
			}
			originX = real_x1;
			originY = real_y1;
			endX = real_x2;
			endY = real_y2;
			normalized = false;
			tui.metrics = realMetrics;
		}

		/// <summary>
		/// The real_ fields hold values only after normalize has run; before that they are 0.
		/// </summary>
		public override float OriginalStartX()
	 { 
			return real_x1;
		}

		public override float OriginalStartY()
	 { 
			return real_y1;
		}

		public override float OriginalEndX()
	 { 
			return real_x2;
		}

		public override float OriginalEndY()
	 { 
			return real_y2;
		}

		public virtual void set(float x, float y)
		{
			if (inOXspace)
			{
				originX = x;
				originY = y;
			}
			else
			{
				endX = x;
				endY = y;
			}
		}

		public virtual void setxpos(float xpos)
		{
			if (inOXspace)
			{
				originX = xpos;
			}
			else
			{
				endX = xpos;
			}
		}

		public virtual void setypos(float ypos)
		{
			if (inOXspace)
			{
				originY = ypos;
			}
			else
			{
				endY = ypos;
			}
		}

		public virtual float xpos()
	 { 
			if (!inOXspace)
			{
				return endX;
			}
			return originX;
		}

		public virtual float ypos()
	 { 
			if (!inOXspace)
			{
				return endY;
			}
			return originY;
		}
	}

	/// <summary>
	/// Metrics for -90 degree text, whose baseline runs toward larger y. The origin x is the box's
	/// right edge, ascent is its width and the baseline's y span is its height. Example: origin
	/// (50, 100), end (50, 140), ascent 10 gives x 40..50 and y 100..140.
	/// </summary>
	public class Left90Metrics : java.lang.Object, TextUnitImpl.TextUnitMetrics
	{ 
		public static TextUnitImpl.Left90Metrics INSTANCE;

		private Left90Metrics()
		{
		}

		public virtual float endxpos(TextUnitImpl tui)
	 { 
			return tui.baseline.originX;
		}

		public virtual float width(TextUnitImpl tui)
	 { 
			return tui.ascent;
		}

		public virtual float endypos(TextUnitImpl tui)
	 { 
			return tui.baseline.endY;
		}

		public virtual float xpos(TextUnitImpl tui)
	 { 
			return tui.baseline.originX - tui.ascent;
		}

		public virtual float ypos(TextUnitImpl tui)
	 { 
			return tui.baseline.originY;
		}

		public virtual float height(TextUnitImpl tui)
	 { 
			return tui.baseline.endY - tui.baseline.originY;
		}

		public virtual float getTheta(TextUnitImpl tui)
		{
			return -90f;
		}

		/// <summary>
		/// Orders by originY; a larger originY in tui2 gives 1.
		/// </summary>
		public virtual int baseline_cmp(TextUnitImpl tui1, TextUnitImpl tui2)
	 { 
			if (tui2.baseline.originY > (double)tui1.baseline.originY)
			{
				return 1;
			}
			if (tui2.baseline.originY < (double)tui1.baseline.originY)
			{
				return -1;
			}
			return 0;
		}

		/// <summary>
		/// Gap along y from tui1's end to tui2's start, negative when they overlap.
		/// </summary>
		public virtual float baseline_dist(TextUnitImpl tui1, TextUnitImpl tui2)
	 { 
			return tui2.baseline.originY - tui1.baseline.endY;
		}

		public virtual float calcBaselineOverlapPct(TextUnitImpl tui1, TextUnitImpl tui2)
		{
			return AbstractPage.calcOverlapPct(tui1.baseline.originY, tui1.baseline.endY, tui2.baseline.originY, tui2.baseline.endY);
		}

		/// <summary>
		/// Searches it2 over the unit's y extent for a GLine outside excl whose xpos lies in
		/// [endxpos, endxpos + 1.25 * descent] with y overlap above 0.75. Example: originX 50 and
		/// descent 4 give the band 50..55.
		/// </summary>
		public virtual bool isUnderlined(TextUnitImpl tui, IntervalTree it1, IntervalTree it2, java.util.Set excl)
	 { 
			float endx = tui.endxpos();
			float maxx = tui.endxpos() + tui.descent * 1.25f;
			IntervalTree.LazySearchIterator xsegs = it2.lazy_search(tui.ypos(), tui.endypos());
			while (xsegs.hasNext())
			{
				object temp = xsegs.next();
				if (!(temp is GLine))
				{
					continue;
				}
				if (excl.contains(temp))
				{
					continue;
				}
				GLine gl = (GLine)temp;
				if (gl.xpos() >= endx && gl.xpos() <= maxx && AbstractPage.calcOverlapPct(tui.ypos(), tui.endypos(), gl.ypos(), gl.endypos()) > 0.75f)
				{
					return true;
				}
			}
			return false;
		}

		public virtual bool isStruckThrough(TextUnitImpl tui, IntervalTree it1, IntervalTree it2, java.util.Set excl)
		{
			return false;
		}

		public virtual float getLinebreakOrigin(TextUnitImpl tui, RotationLayer rl)
		{
			return endxpos(tui);
		}

		/// <summary>
		/// Units count as one line when their x extents overlap by more than 0.5 per
		/// calcOverlapPct.
		/// </summary>
		public virtual bool isOnSameLine(TextUnitImpl tu1, TextUnitImpl tu2)
		{
			return AbstractPage.calcOverlapPct(tu1.xpos(), tu1.endxpos(), tu2.xpos(), tu2.endxpos()) > 0.5f;
		}

		static Left90Metrics()
		{
			INSTANCE = new TextUnitImpl.Left90Metrics();
		}
	}

	/// <summary>
	/// Orientation strategy: for one text direction, it maps a unit's baseline and height fields to
	/// an axis-aligned box and to line comparisons.
	/// </summary>
	public interface TextUnitMetrics
	{ 
		int baseline_cmp(TextUnitImpl tui1, TextUnitImpl tui2);

		float baseline_dist(TextUnitImpl tui1, TextUnitImpl tui2);

		float calcBaselineOverlapPct(TextUnitImpl tui1, TextUnitImpl tui2);

		float endxpos(TextUnitImpl tui);

		float endypos(TextUnitImpl tui);

		float getTheta(TextUnitImpl tui);

		float height(TextUnitImpl tui);

		float getLinebreakOrigin(TextUnitImpl tui, RotationLayer rl);

		bool isStruckThrough(TextUnitImpl tui, IntervalTree it1, IntervalTree it2, java.util.Set excl);

		bool isUnderlined(TextUnitImpl tui, IntervalTree it1, IntervalTree it2, java.util.Set excl);

		float width(TextUnitImpl tui);

		float xpos(TextUnitImpl tui);

		float ypos(TextUnitImpl tui);

		bool isOnSameLine(TextUnitImpl tui1, TextUnitImpl tui2);
	}

	/// <summary>
	/// Metrics for 180 degree text, which runs toward smaller x: end x is the left edge and origin
	/// x the right, and the box spans originY - ascent to originY. Example: origin (200, 100), end
	/// (150, 100), ascent 10 gives x 150..200, y 90..100 and width 50.
	/// </summary>
	public class Flipped180Metrics : java.lang.Object, TextUnitImpl.TextUnitMetrics
	{ 
		public static TextUnitImpl.Flipped180Metrics INSTANCE;

		private Flipped180Metrics()
		{
		}

		public virtual float endypos(TextUnitImpl tui)
	 { 
			return tui.baseline.originY;
		}

		public virtual float width(TextUnitImpl tui)
	 { 
			return tui.baseline.originX - tui.baseline.endX;
		}

		public virtual float xpos(TextUnitImpl tui)
	 { 
			return tui.baseline.endX;
		}

		public virtual float endxpos(TextUnitImpl tui)
	 { 
			return tui.baseline.originX;
		}

		public virtual float ypos(TextUnitImpl tui)
	 { 
			return tui.baseline.originY - tui.ascent;
		}

		public virtual float height(TextUnitImpl tui)
	 { 
			return tui.ascent;
		}

		public virtual float getTheta(TextUnitImpl tui)
		{
			return 180f;
		}

		/// <summary>
		/// Orders by originX, reversed: a larger originX in tui2 gives -1.
		/// </summary>
		public virtual int baseline_cmp(TextUnitImpl tui1, TextUnitImpl tui2)
	 { 
			if (tui2.baseline.originX > (double)tui1.baseline.originX)
			{
				return -1;
			}
			if (tui2.baseline.originX < (double)tui1.baseline.originX)
			{
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// Text runs leftward, so the gap is tui1's end x minus tui2's origin x.
		/// </summary>
		public virtual float baseline_dist(TextUnitImpl tui1, TextUnitImpl tui2)
	 { 
			return tui1.baseline.endX - tui2.baseline.originX;
		}

		public virtual float calcBaselineOverlapPct(TextUnitImpl tui1, TextUnitImpl tui2)
		{
			return AbstractPage.calcOverlapPct(tui1.baseline.originX, tui1.baseline.endX, tui2.baseline.originX, tui2.baseline.endX);
		}

		/// <summary>
		/// Reuses the per-unit helper, which searches it1 over the x extent for a GLine with ypos
		/// in [originY, originY + 1.25 * descent]. Example: originY 100 and descent 4 give the band
		/// 100..105.
		/// </summary>
		public virtual bool isUnderlined(TextUnitImpl tui, IntervalTree it1, IntervalTree it2, java.util.Set excl)
		{
			return tui.isUnderlined(it1, tui.baseline.originY + tui.descent * 1.25f, tui.baseline.originY, excl);
		}

		public virtual bool isStruckThrough(TextUnitImpl tui, IntervalTree it1, IntervalTree it2, java.util.Set excl)
		{
			return false;
		}

		public virtual float getLinebreakOrigin(TextUnitImpl tui, RotationLayer rl)
		{
			return endypos(tui);
		}

		/// <summary>
		/// Lines here lie along x, so units share a line when their y extents overlap by more than
		/// 0.5.
		/// </summary>
		public virtual bool isOnSameLine(TextUnitImpl tu1, TextUnitImpl tu2)
		{
			return AbstractPage.calcOverlapPct(tu1.ypos(), tu1.endypos(), tu2.ypos(), tu2.endypos()) > 0.5f;
		}

		static Flipped180Metrics()
		{
			INSTANCE = new TextUnitImpl.Flipped180Metrics();
		}
	}

	/// <summary>
	/// Metrics for 90 degree text, which runs toward smaller y: origin x is the left edge, ascent
	/// is the width, and the box spans endY to originY. Example: origin (200, 140), end (200, 100),
	/// ascent 10 gives x 200..210 and y 100..140.
	/// </summary>
	public class Right90Metrics : java.lang.Object, TextUnitImpl.TextUnitMetrics
	{ 
		public static TextUnitImpl.Right90Metrics INSTANCE;

		private Right90Metrics()
		{
		}

		public virtual float xpos(TextUnitImpl tui)
	 { 
			return tui.baseline.originX;
		}

		public virtual float width(TextUnitImpl tui)
	 { 
			return tui.ascent;
		}

		public virtual float endypos(TextUnitImpl tui)
	 { 
			return tui.baseline.originY;
		}

		public virtual float endxpos(TextUnitImpl tui)
	 { 
			return tui.baseline.originX + tui.ascent;
		}

		public virtual float ypos(TextUnitImpl tui)
	 { 
			return tui.baseline.endY;
		}

		public virtual float height(TextUnitImpl tui)
	 { 
			return tui.baseline.originY - tui.baseline.endY;
		}

		public virtual float getTheta(TextUnitImpl tui)
		{
			return 90f;
		}

		/// <summary>
		/// Orders by originY the opposite way to Left90Metrics: a larger originY in tui2 gives -1.
		/// </summary>
		public virtual int baseline_cmp(TextUnitImpl tui1, TextUnitImpl tui2)
	 { 
			if (tui2.baseline.originY > (double)tui1.baseline.originY)
			{
				return -1;
			}
			if (tui2.baseline.originY < (double)tui1.baseline.originY)
			{
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// Gap along y from tui1's end down to tui2's origin.
		/// </summary>
		public virtual float baseline_dist(TextUnitImpl tui1, TextUnitImpl tui2)
	 { 
			return tui1.baseline.endY - tui2.baseline.originY;
		}

		public virtual float calcBaselineOverlapPct(TextUnitImpl tui1, TextUnitImpl tui2)
		{
			return AbstractPage.calcOverlapPct(tui1.baseline.originY, tui1.baseline.endY, tui2.baseline.originY, tui2.baseline.endY);
		}

		/// <summary>
		/// Works like Left90Metrics but puts the band on the other side, from xpos - 1.25 * descent
		/// up to xpos. Example: originX 200 and descent 4 give 195..200.
		/// </summary>
		public virtual bool isUnderlined(TextUnitImpl tui, IntervalTree it1, IntervalTree it2, java.util.Set excl)
	 { 
			float minx = tui.xpos() - tui.descent * 1.25f;
			float maxx = tui.xpos();
			IntervalTree.LazySearchIterator xsegs = it2.lazy_search(tui.ypos(), tui.endypos());
			while (xsegs.hasNext())
			{
				object temp = xsegs.next();
				if (!(temp is GLine))
				{
					continue;
				}
				if (excl.contains(temp))
				{
					continue;
				}
				GLine gl = (GLine)temp;
				if (gl.xpos() >= minx && gl.xpos() <= maxx && AbstractPage.calcOverlapPct(tui.ypos(), tui.endypos(), gl.ypos(), gl.endypos()) > 0.75f)
				{
					return true;
				}
			}
			return false;
		}

		public virtual bool isStruckThrough(TextUnitImpl tui, IntervalTree it1, IntervalTree it2, java.util.Set excl)
		{
			return false;
		}

		/// <summary>
		/// Line breaks are taken at the box's left edge, which is originX.
		/// </summary>
		public virtual float getLinebreakOrigin(TextUnitImpl tui, RotationLayer rl)
		{
			return xpos(tui);
		}

		public virtual bool isOnSameLine(TextUnitImpl tu1, TextUnitImpl tu2)
		{
			return AbstractPage.calcOverlapPct(tu1.xpos(), tu1.endxpos(), tu2.xpos(), tu2.endxpos()) > 0.5f;
		}

		static Right90Metrics()
		{
			INSTANCE = new TextUnitImpl.Right90Metrics();
		}
	}
}
}
