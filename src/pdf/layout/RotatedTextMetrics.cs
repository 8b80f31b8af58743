/*
 * Supplies the same layout geometry as the upright metrics, but for text at a given angle.
 * Positions are taken from the bounding box of the baseline's two endpoints, and sizes and gaps
 * are straight-line distances between those endpoints. The constructor turns the angle into a
 * quadrant, and that quadrant sets the direction in which units are ordered. Line-break and
 * same-line tests briefly normalize the baselines, read them, and then denormalize them. Rotated
 * units are never reported as underlined or struck through.
 */
using com.fenbebex.util;
using java.lang;
using java.util;
using IKVM.Attributes;

namespace com.fenbebex.pdf.layout
{
	
	internal sealed class RotatedTextMetrics : java.lang.Object, TextUnitImpl.TextUnitMetrics
	{
		[Modifiers(Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
		public static void EnsureInitialized()
		{
		}
		
		[Modifiers(Modifiers.Private | Modifiers.Static), LineNumberTable(new byte[]
			{ 160, 121, 143, 106, 46, 166})]
		static RotatedTextMetrics()
		{
			// Prebuilds one instance for each whole degree from 0 to 359, so ForAngle can share
			// them.
			cache = new RotatedTextMetrics[360];
			int i = 0;
			while (i < 360)
			{
				cache[i] = new RotatedTextMetrics( i);
				
				i++;
			}
		}
		
		[LineNumberTable(new byte[]
			{ 160, 147, 104, 104, 114, 105, 114, 105,
		  114, 169, 135})]
		public RotatedTextMetrics(float angle)
		{
			
			this.theta = angle;
			// The quadrant comes from half-open 90-degree ranges: 45 gives 2, 90 gives 3 and 200
			// gives 4.
			if (angle >= 0.0f && angle < 90.0f)
			{
				this.quadrant = 2;
			}
			else
			{
				if (angle >= 90.0f && angle < 180.0f)
				{
					this.quadrant = 3;
				}
				else
				{
					if (angle >= 180.0f && angle < 270.0f)
					{
						this.quadrant = 4;
					}
					else
					{
						// Every angle that fails the three tests lands here. That includes 270 up
						// to 360, negatives, values of 360 and above, and NaN, because every
						// comparison with NaN is false. So 300 and -10 both give 1.
						this.quadrant = 1;
					}
				}
			}
		}
		
		[Modifiers(Modifiers.Static), LineNumberTable(new byte[]
			{ 160, 129, 126, 142})]
		public static RotatedTextMetrics ForAngle(float angle)
		{
			// Only whole angles strictly between 0 and 360 reuse a cached instance, for example
			// 45.0 returns cache[45]. The angles 0, 45.5, 360 and negatives each get a new object.
			if (angle < 360.0f && angle > 0.0f && angle == Math.round(angle))
			{
				return cache[(int) angle];
			}
			return new RotatedTextMetrics(angle);
		}
		
		[LineNumberTable(314)]
		public float width(TextUnitImpl unit)
		{
			// The width is the distance TextRenderer.Distance gives between the baseline's origin
			// and its end, not an x difference.
			return TextRenderer.Distance( unit.baseline.originX,  unit.baseline.originY,  unit.baseline.endX,  unit.baseline.endY);
		}
		
		[LineNumberTable(334)]
		public float height(TextUnitImpl unit)
		{
			return unit.ascent;
		}
		
		[LineNumberTable(330)]
		public float ypos(TextUnitImpl unit)
		{
			// The y position is the lower endpoint of the baseline. For an origin of (10,50) and
			// an end of (40,20), ypos is 20, endypos 50, xpos 10 and endxpos 40.
			return Math.min(unit.baseline.originY, unit.baseline.endY);
		}
		
		public float getTheta(TextUnitImpl unit)
		{
			return this.theta;
		}
		
		[LineNumberTable(new byte[]
			{ 160, 166, 191, 0, 120, 98, 120, 130,
		  226, 69, 120, 98, 120, 130})]
		public int baseline_cmp(TextUnitImpl unit, TextUnitImpl other)
		{
			// Quadrants 2 and 3 order by originX ascending, while 1 and 4 order by originX descending.
			switch (this.quadrant)
			{
				case 2:
				case 3: 
				{
					if (other.baseline.originX > unit.baseline.originX)
					{
						return -1;
					}
					if (other.baseline.originX < unit.baseline.originX)
					{
						return 1;
					}
					return 0;
				}
				
				case 1:
				case 4: 
				default: 
				{
					if (other.baseline.originX > unit.baseline.originX)
					{
						return 1;
					}
					if (other.baseline.originX < unit.baseline.originX)
					{
						return -1;
					}
					return 0;
				}
				
			}
		}
		
		[LineNumberTable(304)]
		public float baseline_dist(TextUnitImpl unit, TextUnitImpl other)
		{
			return TextRenderer.Distance( unit.baseline.endX,  unit.baseline.endY,  other.baseline.originX,  other.baseline.originY);
		}
		
		[LineNumberTable(308)]
		public float calcBaselineOverlapPct(TextUnitImpl unit, TextUnitImpl other)
		{
			// The x and y overlaps are combined as a hypotenuse and divided by the shorter width.
			// Overlaps of 3 and 4 give 5, and a shorter width of 10 then gives 0.5. A zero width
			// makes the float division give infinity or NaN instead of throwing.
			return (float) ((float) Math.sqrt(Math.pow((double) AbstractPage.calcOverlap( unit.baseline.originX,  unit.baseline.endX,  other.baseline.originX,  other.baseline.endX), 2.0) + Math.pow((double) AbstractPage.calcOverlap( unit.baseline.originY,  
				unit.baseline.endY,  other.baseline.originY,  other.baseline.endY), 2.0)) / Math.min(width(unit), width(other)));
		}
		
		[LineNumberTable(318)]
		public float endypos(TextUnitImpl unit)
		{
			return Math.max(unit.baseline.originY, unit.baseline.endY);
		}
		
		[LineNumberTable(322)]
		public float xpos(TextUnitImpl unit)
		{
			return Math.min(unit.baseline.originX, unit.baseline.endX);
		}
		
		[LineNumberTable(326)]
		public float endxpos(TextUnitImpl unit)
		{
			return Math.max(unit.baseline.originX, unit.baseline.endX);
		}
		
		public bool isUnderlined(TextUnitImpl unit, IntervalTree lines, IntervalTree rects, Set usedLines)
		{
			// Rotated text is never reported as underlined or struck through, whatever lines
			// exist.
			return false;
		}
		
		public bool isStruckThrough(TextUnitImpl unit, IntervalTree lines, IntervalTree rects, Set usedLines)
		{
			return false;
		}
		
		[LineNumberTable(new byte[]
			{ 160, 233, 118, 104, 108})]
		public float getLinebreakOrigin(TextUnitImpl unit, RotationLayer layer)
		{
			// ypos is read between normalize and denormalize, so the value comes from the
			// normalized frame. The baseline is denormalized again before the method returns.
			unit.baseline.normalize(unit,  1000,  1000);
			float f = ypos(unit);
			unit.baseline.denormalize(unit);
			return f;
		}
		
		[LineNumberTable(new byte[]
			{ 160, 241, 118, 118, 127, 6, 108, 140})]
		public bool isOnSameLine(TextUnitImpl unit, TextUnitImpl other)
		{
			// Both baselines are normalized against unit before the vertical spans are compared,
			// and both are denormalized afterwards.
			unit.baseline.normalize(unit,  1000,  1000);
			other.baseline.normalize(unit,  1000,  1000);
			bool flag = (AbstractPage.calcOverlapPct(unit.ypos(), unit.endypos(), other.ypos(), other.endypos()) > 0.5f ? 1 : 0) != 0;
			unit.baseline.denormalize(unit);
			other.baseline.denormalize(unit);
			return flag;
		}
		
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private float theta;
		
		[Modifiers(Modifiers.Private | Modifiers.Final | Modifiers.Static)]
		private static RotatedTextMetrics[] cache;
		
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private int quadrant;
	}
}
