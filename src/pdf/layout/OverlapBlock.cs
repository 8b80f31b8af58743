/*
 * Collects child blocks from a parent, either all of them or only those between two column gaps,
 * and orders them for reading. SortOverlappingChildren sorts all children vertically, then walks
 * them, growing a group while each next child overlaps the group's combined vertical span, and
 * sorts each group of two or more by x.
 */
using com.fenbebex.util;
using java.lang;
using java.util;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace com.fenbebex.pdf.layout
{
    [Modifiers(Modifiers.Super)]
    [SourceFile("SourceFile")]
    [InnerClass(null, Modifiers.Private)]
    internal sealed class OverlapBlock : LayoutBlock
    {
        [Modifiers(Modifiers.Final | Modifiers.Synthetic)]
        internal BlockLayout OwnerLayout;

        [SpecialName]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitializeOverlapBlock()
        {
        }

        [LineNumberTable(new byte[] { 163, 41, 103, 105, 104 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OverlapBlock(BlockLayout layout, BlockParent parent)
            : base(layout)
        {
            OwnerLayout = layout;
            this.addChildren(parent, true);
        }

        [LineNumberTable(new byte[] { 163, 46, 103, 105, 107 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OverlapBlock(BlockLayout layout, BlockParent parent, BlockLayout.ColumnGapRect startGap, BlockLayout.ColumnGapRect endGap)
            : base(layout)
        {
            OwnerLayout = layout;
            BlockLayout.CollectBlocksBetween(startGap, endGap, parent, this, true);
        }

        [LineNumberTable(new byte[] { 163, 57, 150, 108, 98, 132, 116, 99, 110, 99, 103, 135, 165, 143, 119, 103, 185, 98, 136, 110, 238, 43, 235, 89, 107, 151 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SortOverlappingChildren()
        {
            // The vertical sort has to come first so that children overlapping in y sit next to
            // each other and can be grouped in one pass.
            this.childBlocks.sortChildren(OwnerLayout.tUnitVertComparator);
            float groupTop = 0f;
            float groupBottom = 0f;
            int groupStart = 0;
            BaseBlockImpl groupHead = null;
            int index = 0;
            int childCount = this.getChildCnt();
            while (true)
            {
                if (index >= childCount)
                {
                    break;
                }
                if (groupHead == null)
                {
                    groupHead = (BaseBlockImpl)this.getChild(index);
                    groupStart = index;
                    groupTop = groupHead.ypos();
                    groupBottom = groupHead.endypos();
                }
                else
                {
                    BaseBlockImpl child = (BaseBlockImpl)this.getChild(index);
                    // A child outside the group's span ends the group, which is sorted by x over
                    // groupStart up to index only if it has two or more members; spans [0,10],
                    // [5,15], [20,30] group the first two and start a new group at the third.
                    if (!AbstractPage.doesOverlap(groupTop, groupBottom, child.ypos(), child.endypos()))
                    {
                        if (index > groupStart + 1)
                        {
                            this.childBlocks.sortChildren(groupStart, index, BlockLayout.GetXPosComparator(OwnerLayout));
                        }
                        groupHead = null;
                        // Stepping back one cancels the increment below, so the child that ended
                        // the group becomes the next group's head.
                        index += -1;
                    }
                    else
                    {
                        groupTop = Math.min(groupTop, child.ypos());
                        groupBottom = Math.max(groupBottom, child.endypos());
                    }
                }
                index++;
            }
            // The last group is never closed inside the loop, so it is sorted here from groupStart
            // onward when it holds at least two children; with no children this test fails.
            if (groupStart < this.getChildCnt() - 1)
            {
                this.childBlocks.sortChildren(groupStart, BlockLayout.GetXPosComparator(OwnerLayout));
            }
        }

        [HideFromJava]
        static OverlapBlock()
        {
            LayoutBlock.InitializeLayoutBlock();
        }
    }
}
