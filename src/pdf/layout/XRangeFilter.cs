/*
 * Accepts regions whose horizontal position falls within minX..maxX. The region field holds the
 * last object tested.
 */
using System.Runtime.CompilerServices;

using IKVM.Attributes;

using ikvm.@internal;

using java;


#pragma warning disable 1591

namespace com.fenbebex.pdf.layout
{
	[InnerClass(null, 0), Modifiers(Modifiers.Super), SourceFile("SourceFile")]
	internal sealed class XRangeFilter : com.fenbebex.util.IntervalTree.Conditional
	{
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal BlockLayout layout;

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
		[LineNumberTable(1967)]
		internal XRangeFilter(BlockLayout layout, float minX, float maxX)
		{
			this.layout = layout;
			this.minX = minX;
			this.maxX = maxX;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			167, 65, 140, 109, 159, 50
		})]
		public override bool isTrueFor(object @object)
		{
			region = (Region)@object;
			// A Rectangle passes if either its xpos or its endxpos lies in the range. With the
			// range 10..20, one from 5 to 15 passes, but one from 5 to 25 fails because neither
			// edge is inside.
			if (region is Rectangle)
			{
				return (region.xpos() >= minX && region.xpos() <= maxX) ||
				       (region.endxpos() >= minX && region.endxpos() <= maxX);
			}

			// Other regions are judged by xpos alone.
			return region.xpos() >= minX && region.xpos() <= maxX;
		}

		[HideFromJava]
		static XRangeFilter()
		{
			com.fenbebex.util.IntervalTree.Conditional.Initialize();
		}
	}
}
