/*
 * Selects blocks that overlap the rectangle minX..maxX by minY..maxY on both axes. Two regions
 * given to the constructor are excluded by reference, and thin blocks are rejected. Each remaining
 * block must give an AbstractPage.calcOverlap result above 2 horizontally and vertically. The
 * block field is overwritten on every isTrueFor call.
 */
using System.Runtime.CompilerServices;

using IKVM.Attributes;

using ikvm.@internal;

using java;


#pragma warning disable 1591

namespace com.fenbebex.pdf.layout
{
	[Modifiers(Modifiers.Super), SourceFile("SourceFile"), InnerClass(null, 0)]
	internal sealed class OverlapBlockFilter : com.fenbebex.util.IntervalTree.Conditional
	{
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal BlockLayout layout;

		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal Region firstExcluded;

		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal Region secondExcluded;

		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal float minX;

		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal float maxX;

		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal float minY;

		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal float maxY;

		private BaseBlockImpl block;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void InitBaseFilter()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(1221)]
		internal OverlapBlockFilter(BlockLayout layout, Region firstExcluded, Region secondExcluded, float minX,
			float maxX, float minY, float maxY)
		{
			this.layout = layout;
			this.firstExcluded = firstExcluded;
			this.secondExcluded = secondExcluded;
			this.minX = minX;
			this.maxX = maxX;
			this.minY = minY;
			this.maxY = maxY;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			164, 86, 116, 140
		})]
		public override bool isTrueFor(object @object)
		{
			// This runs before the cast, so the excluded regions need not be blocks.
			if (firstExcluded == @object || secondExcluded == @object)
			{
				return false;
			}

			block = (BaseBlockImpl)@object;
			// The thin-block check comes first, so thin blocks never reach calcOverlap. Failing
			// the threshold of 2 on either axis rejects the block.
			return !BlockLayout.IsThinBlockCheck(block) &&
			       AbstractPage.calcOverlap(block.xpos(), block.endxpos(), minX,
				       maxX) > 2f &&
			       AbstractPage.calcOverlap(block.ypos(), block.endypos(), minY,
				       maxY) > 2f;
		}

		[HideFromJava]
		static OverlapBlockFilter()
		{
			com.fenbebex.util.IntervalTree.Conditional.Initialize();
		}
	}
}
