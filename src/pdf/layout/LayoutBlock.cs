/*
 * A block container owned by a BlockLayout: it hands that layout's tUnitEndYposComparator to its
 * base class, refuses to merge with any other block, and builds its empty copies on the same
 * layout.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace com.fenbebex.pdf.layout
{
    [SourceFile("SourceFile")]
    [InnerClass(null, Modifiers.Private)]
    internal partial class LayoutBlock : BaseBlockImpl
    {
        [Modifiers(Modifiers.Final | Modifiers.Synthetic)]
        internal BlockLayout Layout;

        internal LayoutBlock(BlockLayout layout) : base(layout.tUnitEndYposComparator)
        {
            this.Layout = layout;
        }

        [SpecialName]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitializeLayoutBlock()
        {
        }

        [LineNumberTable(new byte[] { 163, 27, 103 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void addChild(Block block)
        {
            base.addChild(block);
        }

        internal override int GetMergeKind()
        {
            return 0;
        }

        /// <summary>
        /// Returning false for every other block keeps layout blocks out of any merge, whatever
        /// GetMergeKind reports.
        /// </summary>
        internal override bool canMerge(BaseBlockImpl other)
        {
            return false;
        }

        [LineNumberTable(913)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal override BaseBlockImpl emptyInstance()
        {
            // The copy is built on the same layout, so its base class gets the same comparator as
            // this block.
            return new LayoutBlock(this.Layout);
        }

        [HideFromJava]
        static LayoutBlock()
        {
            BaseBlockImpl.DoNothing();
        }
    }
}
