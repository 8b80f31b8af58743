/*
 * Indexes regions in an IntervalTree by their vertical extent. The add method casts each object to
 * Region and stores it under the interval from ypos to endypos, with the region itself as the
 * value.
 */
using System.Runtime.CompilerServices;

using IKVM.Attributes;

using ikvm.@internal;

using java;


#pragma warning disable 1591

namespace com.fenbebex.pdf.layout
{
	[InnerClass(null, Modifiers.Private | Modifiers.Static), Modifiers(Modifiers.Super),
	 SourceFile("SourceFile")]
	internal sealed class RegionTree : com.fenbebex.util.IntervalTree
	{
		private Region lastRegion;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 147, 108, 159, 3
		})]
		public override bool @add(object @object)
		{
			// Always reports true. A non-Region argument makes the cast throw.
			lastRegion = (Region)@object;
			Add(lastRegion.ypos(), lastRegion.endypos(), lastRegion);
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Modifiers(Modifiers.Synthetic)]
		[LineNumberTable(258)]
		internal RegionTree(OverlapBlockFilter marker)
			: this()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(258)]
		private RegionTree()
		{
		}
	}
}
