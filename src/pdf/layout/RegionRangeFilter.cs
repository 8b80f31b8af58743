/*
 * Tests regions against a vertical range minY..maxY and a horizontal range minX..maxX. The
 * vertical test is looser for Rectangle objects than for other regions. requireFullSpan chooses
 * between full horizontal coverage and a small overlap. Each call overwrites the region field with
 * the object under test.
 */
using System.Runtime.CompilerServices;

using IKVM.Attributes;

using ikvm.@internal;

using java;


#pragma warning disable 1591

namespace com.fenbebex.pdf.layout
{
	[Modifiers(Modifiers.Super), InnerClass(null, 0), SourceFile("SourceFile")]
	internal sealed class RegionRangeFilter : com.fenbebex.util.IntervalTree.Conditional
	{
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal BlockLayout layout;

		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal float minY;

		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal float maxY;

		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal bool requireFullSpan;

		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal float minX;

		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal float maxX;

		private Region region;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void InitBaseFilter()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(2024)]
		internal RegionRangeFilter(BlockLayout layout, float minY, float maxY, bool requireFullSpan, float minX,
			float maxX)
		{
			int fullSpan = (requireFullSpan ? 1 : 0);
			this.layout = layout;
			this.minY = minY;
			this.maxY = maxY;
			this.requireFullSpan = fullSpan != 0;
			this.minX = minX;
			this.maxX = maxX;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			167, 122, 140, 104, 159, 47, 191, 9,
			104, 159, 12
		})]
		public override bool isTrueFor(object @object)
		{
			region = (Region)@object;
			// A Rectangle passes if either its ypos or its endypos lies in the range. Any other
			// region needs its ypos inside it.
			if (@object is Rectangle)
			{
				if ((!(region.ypos() >= minY) || !(region.ypos() <= maxY)) &&
				    (!(region.endypos() >= minY) || !(region.endypos() <= maxY)))
				{
					return false;
				}
			}
			else if (!(region.ypos() >= minY) || !(region.ypos() <= maxY))
			{
				return false;
			}

			if (requireFullSpan)
			{
				// The region must cover the whole horizontal range. Example: for 50..150, a region
				// from 40 to 160 passes, while one from 60 to 160 fails.
				return region.xpos() <= minX && region.endxpos() >= maxX;
			}

			// Otherwise a calcOverlap result above 0.1 between the two horizontal ranges is
			// enough.
			return AbstractPage.calcOverlap(minX, maxX, region.xpos(),
				region.endxpos()) > 0.1f;
		}

		[HideFromJava]
		static RegionRangeFilter()
		{
			com.fenbebex.util.IntervalTree.Conditional.Initialize();
		}
	}
}
