/*
 * A block type that never merges with others: it reports merge kind 0 and refuses every canMerge
 * request. Its space width and line thickness are both taken from the head of its first line.
 */
using System.Runtime.CompilerServices;
using java;
using IKVM.Attributes;

#pragma warning disable 1591


namespace com.fenbebex.pdf.layout
{
	[SourceFile("SourceFile"), 
	Modifiers(Modifiers.Super)]
	internal sealed class TextLineBlock : BaseBlockImpl
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 153, 103
		})]
		public TextLineBlock(java.util.Comparator ordering)
			: base(ordering)
		{
		}

		internal override int GetMergeKind()
		{
			return 0;
		}

		internal override bool canMerge(BaseBlockImpl other)
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(23)]
		public override float getSpaceWidth()
		{
			// Example: a head of height 12 gives a space width of 12 × 0.75 = 9.
			return getFirstLine().head().height() * 0.75f;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(27)]
		public override float getAvgLineThickness()
		{
			return getFirstLine().head().width();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(31)]
		protected internal override BaseBlockImpl emptyInstance()
		{
			// The new empty block keeps the same ordering comparator.
			return new TextLineBlock(orderingSpec);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void InitBaseBlock()
		{
		}

		[HideFromJava]
		static TextLineBlock()
		{
			DoNothing();
		}
	}

}
