/*
 * Decides whether a block counts as a neighbour. Two given regions are excluded by reference and
 * thin blocks are rejected. Every other block must lie wholly inside the vertical band from minY
 * to maxY. The constructor captures these values once, and isTrueFor overwrites the block field on
 * each call.
 */
using System.Runtime.CompilerServices;

using IKVM.Attributes;

using ikvm.@internal;

using java;


#pragma warning disable 1591

namespace com.fenbebex.pdf.layout
{
	[Modifiers(Modifiers.Super), InnerClass(null, 0), SourceFile("SourceFile")]
	internal sealed class NeighborBlockFilter : com.fenbebex.util.IntervalTree.Conditional
	{
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal BlockLayout layout;

		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal Region firstExcluded;

		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal Region secondExcluded;

		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal float maxY;

		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal float minY;

		private BaseBlockImpl block;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void InitBaseFilter()
		{
		}

		/// <summary>
		/// Arguments come as maxY before minY. If callers swap them, minY exceeds maxY and no
		/// ordinary block can pass.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(1258)]
		internal NeighborBlockFilter(BlockLayout layout, Region firstExcluded, Region secondExcluded, float maxY,
			float minY)
		{
			this.layout = layout;
			this.firstExcluded = firstExcluded;
			this.secondExcluded = secondExcluded;
			this.maxY = maxY;
			this.minY = minY;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			164, 123, 116, 108
		})]
		public override bool isTrueFor(object @object)
		{
			// This reference test runs before the cast, so the excluded regions never need to be
			// blocks.
			if (firstExcluded == @object || secondExcluded == @object)
			{
				return false;
			}

			block = (BaseBlockImpl)@object;
			// Example: with minY 100 and maxY 200, a block spanning 120 to 180 passes, while one
			// spanning 90 to 150 fails because its ypos is below minY.
			return !BlockLayout.IsThinBlockCheck(block) && block.endypos() <= maxY &&
			       block.ypos() >= minY;
		}

		[HideFromJava]
		static NeighborBlockFilter()
		{
			com.fenbebex.util.IntervalTree.Conditional.Initialize();
		}
	}
}
