/*
 * Turns the text units, rule lines and rectangles reported for one page into a tree of blocks,
 * then writes those blocks out in reading order. The page-drawing callbacks add, line, rect and
 * path only store input: horizontal and vertical text units, merged rule lines and rectangles. The
 * block tree is built lazily, under a lock, the first time getTextContent or pipe finds blocks
 * null. BuildLayout then puts text inside rectangles into bounded blocks and tables, groups the
 * remaining units into lines and blocks, and merges overlapping blocks. After that it splits
 * regions at rules, detects whitespace columns, drops empty blocks and orders what is left.
 * WriteBlocks and WriteBlockSeparator turn the finished tree into text, choosing spaces or line
 * breaks from the geometry between neighbouring blocks.
 */
using System;
using com.fenbebex.util;

namespace com.fenbebex.pdf.layout
{
    public partial class BlockLayout : BasePageImpl, BlockParent
    {
        /// <summary>
        /// When true at construction, the trace collections are allocated and the layout records
        /// candidate gaps, line outlines, text units and accepted column gaps in them. The static
        /// constructor resets it to false.
        /// </summary>
        protected internal static bool LAYOUT_TRACE = false;
        /// <summary>
        /// Copied from the logger's debug setting in the static constructor; it guards every debug
        /// message so the message strings are only built when debug output is on.
        /// </summary>
        protected internal static bool LOG_DEBUG;

        private static com.fenbebex.util.logging.Log log;

        /// <summary>
        /// Horizontal rule lines admitted by line(). MergeRuleLines joins collinear pieces of them
        /// in place, and BuildHorizontalRuleTree then indexes them by x range alongside the
        /// rectangles.
        /// </summary>
        protected internal java.util.ArrayList glines_horiz;
        /// <summary>
        /// Vertical rule lines admitted by line(). They are merged by MergeRuleLines and indexed by
        /// y range in BuildVerticalRuleTree.
        /// </summary>
        protected internal java.util.ArrayList glines_vert;
        /// <summary>
        /// This and the next three trace collections are null unless LAYOUT_TRACE was set at
        /// construction. Every write to them is guarded by LAYOUT_TRACE, so the flag must not
        /// change after a layout is created.
        /// </summary>
        internal java.util.ArrayList traceLines;
        internal java.util.ArrayList traceHorizLines;
        internal TextUnitList traceRects;
        internal java.util.ArrayList traceColumnGaps;

        /// <summary>
        /// Shared zero-capacity list that BuildTextBlocks and BuildVerticalBlocks return for empty
        /// input, so no new list is allocated in that case.
        /// </summary>
        private static BlockList emptyBlocks;

        /// <summary>
        /// Root of the block tree. It stays null until BuildLayout or LayoutForVisualOutput runs,
        /// and getTextContent and pipe use that null to decide whether a layout is still needed.
        /// </summary>
        protected internal BlockList blocks;
        /// <summary>
        /// Units whose font mapping is horizontal, kept in arrival order until layout.
        /// BuildTextBlocks sorts this list in place, and ExtractBoundedBlocks removes from it every
        /// unit it places inside a rectangle.
        /// </summary>
        internal TextUnitList horizontalUnits;
        /// <summary>
        /// Created on the first vertical unit, so it is null for pages with none; BuildLayout tests
        /// for that null before building vertical blocks.
        /// </summary>
        private TextUnitList verticalUnits;

        /// <summary>
        /// Shapes handed to path(), kept in arrival order.
        /// </summary>
        protected internal java.util.ArrayList paths;

        /// <summary>
        /// X positions added by addColumnPartition. When the list is non-empty, a column gap has to
        /// contain at least one of them to survive, and CollectColumnGap changes how it creates new
        /// gaps.
        /// </summary>
        private IntList columnPartitions;

        /// <summary>
        /// Multiplier set from getCharLineSpaceFactor. BelongsToVerticalLine multiplies a line's
        /// thickness by it to get the largest distance at which a unit still belongs to that line;
        /// for example, thickness 10 times 1.75 allows up to 17.5.
        /// </summary>
        private float lineSpaceFactor;
        /// <summary>
        /// -1 means not estimated. BuildBlocksFromUnits sets it from unrotated text and resets it
        /// to -1 for rotated groups; other classes read it through GetEstimatedLineSpacing.
        /// </summary>
        private float estimatedLineSpacing;

        /// <summary>
        /// Latches to true once any added unit has a nonzero theta. It makes BuildTextBlocks group
        /// units by angle and makes BuildLayout denormalize rotation layers.
        /// </summary>
        private bool hasRotatedText;

        /// <summary>
        /// Built on first use from the four edges of every LineBoundedRect in rectStore and then
        /// reused; later changes to rectStore are not picked up.
        /// </summary>
        private java.util.HashSet boundaryLines;

        /// <summary>
        /// Rectangles from rect(). BuildLayout deduplicates them, adds merged rectangles, sorts
        /// them by area and indexes them in both rule trees. Each one becomes a bounded block in
        /// ExtractBoundedBlocks.
        /// </summary>
        internal RectList rectStore;

        /// <summary>
        /// Read through the virtual detectColumns, so a subclass can turn column detection on or
        /// off.
        /// </summary>
        private bool columnDetection;

        /// <summary>
        /// Set in BuildTextBlocks when one strongly rotated group holds most units. When it is
        /// true, BuildLayout postpones denormalizing rotation layers until after ordering.
        /// </summary>
        private bool mostlyRotated;

        /// <summary>
        /// Decides which rule lines and rectangles are admitted. It is consulted by line() and
        /// rect(), and it is given this layout with each call.
        /// </summary>
        private LineBucketer lineBucketer;

        /// <summary>
        /// Orders regions by their y extent. It is used to sort children before column search and
        /// ordering, and it is passed to every text block and table created here.
        /// </summary>
        public java.util.Comparator tUnitEndYposComparator;
        /// <summary>
        /// Orders lines by y position. It is used before estimating line spacing, before measuring
        /// column text and when grouping regions.
        /// </summary>
        public java.util.Comparator tUnitVertComparator;
        private java.util.Comparator xPosComparator;
        private java.util.Comparator endXPosComparator;
        private java.util.Comparator rotationComparator;
        private java.util.Comparator outputOrderComparator;
        /// <summary>
        /// Gives every added unit an increasing outputOrder; outputOrderComparator later sorts by
        /// it so units are joined into lines in the order they arrived.
        /// </summary>
        private Counter outputCounter;

        /// <summary>
        /// Decides whether a unit extends the current line and whether a line joins a block. It is
        /// built against this layout so it can read its geometry.
        /// </summary>
        private LineAttachRule lineAttachRule;
        private BlockLineMatcher blockLineMatcher;

        /// <summary>
        /// Vertical rules and rectangles keyed by y range. It is built lazily by the first
        /// FindGapBetween call, and FindGapBetween searches it for a vertical separator between two
        /// regions.
        /// </summary>
        private IntervalTree verticalRuleTree;
        /// <summary>
        /// Horizontal rules and rectangles keyed by x range. It is built in
        /// BuildHorizontalRuleTree, or left empty for visual output, and FindRule and FindGap
        /// search it.
        /// </summary>
        private IntervalTree horizontalRuleTree;

        /// <summary>
        /// One-unit-wide blocks along the left and right page edges, created before FindColumns.
        /// They are appended to each child list temporarily, so whitespace between a block and the
        /// page margin is measured like any other gap.
        /// </summary>
        private BaseBlockImpl leftEdge;
        private BaseBlockImpl rightEdge;

        /// <summary>
        /// The body is empty; calling it only makes sure the static constructor has run.
        /// </summary>
        public static void EnsureInitialized()
        {
        }

        /// <summary>
        /// Sets up the comparators, empty stores and rule objects that later input callbacks and
        /// layout steps rely on; no layout work happens here.
        /// </summary>
        public BlockLayout()
        {
            // Read through a virtual method so a subclass can change it. The override runs before
            // the subclass constructor body, so it cannot rely on subclass fields.
            lineSpaceFactor = getCharLineSpaceFactor();
            tUnitVertComparator = new Comparators.YPosComparator();
            xPosComparator = new Comparators.XPosComparator();
            endXPosComparator = new Comparators.EndXPosComparator();
            tUnitEndYposComparator = new Comparators.YPosExtentComparator();
            rotationComparator = new TextUnitImpl.RotationComparator();
            outputOrderComparator = new TextUnitImpl.OutputOrderComparator();
            outputCounter = new Counter(0);
            // -1 marks the spacing as not yet estimated.
            estimatedLineSpacing = -1;
            hasRotatedText = false;
            columnDetection = true;
            mostlyRotated = false;
            paths = new java.util.ArrayList();
            lineBucketer = new LineBucketer();
            rectStore = new RectList();
            glines_vert = new java.util.ArrayList();
            glines_horiz = new java.util.ArrayList();
            // Trace lists exist only when tracing is on; otherwise they stay null.
            traceLines = !LAYOUT_TRACE ? null : new java.util.ArrayList();
            traceHorizLines = !LAYOUT_TRACE ? null : new java.util.ArrayList();
            traceRects = !LAYOUT_TRACE ? null : new TextUnitList();
            traceColumnGaps = !LAYOUT_TRACE ? null : new java.util.ArrayList();
            this.columnPartitions = new IntList();

            // Both rule objects receive this layout, so they must be created after the comparators
            // and stores above.
            lineAttachRule = new StandardLineAttachRule(this, null);
            blockLineMatcher = new BlockLineMatcher(this, null);
            // Initial capacity only; the list grows as add() delivers units.
            horizontalUnits = new TextUnitList(512);
        }

        /// <summary>
        /// Without rectangles, all units go straight into text blocks. Otherwise
        /// ExtractBoundedBlocks first removes the units lying inside each rectangle and makes
        /// bounded blocks from them, DetectTables groups adjacent bounded blocks into tables, and
        /// the remaining free units become ordinary text blocks after them. Extraction must come
        /// first, or a unit could end up both in a rectangle block and in a free block.
        /// </summary>
        private BlockList BuildBlocks(TextUnitList units)
        {
            if (rectStore.Count() == 0)
            {
                return BuildTextBlocks(units);
            }
            RegionTree boundedBlocks = ExtractBoundedBlocks(rectStore, units, true);
            // Twice the count of bounded blocks, leaving room for the free text blocks appended
            // later.
            BlockList result = new BlockList(boundedBlocks.size() * 2);
            java.util.Iterator it = boundedBlocks.iterator();
            while (it.hasNext())
            {
                result.addChild((Block)it.next());
            }
            // DetectTables empties the list it is given and returns a new one holding tables and
            // the leftover blocks.
            result = DetectTables(result);
            // The units still in the list here are the ones no rectangle claimed.
            result.addChildren(BuildTextBlocks(units));
            return result;
        }

        /// <summary>
        /// Walks the tree and hands each RotationLayer to SetRotationNormalized, which normalizes
        /// or denormalizes every unit beneath it. It does not descend into a layer itself, because
        /// that call already covers the layer's whole subtree. Width and height matter only when
        /// normalizing.
        /// </summary>
        internal static void NormalizeRotations(BlockParent parent, bool normalize, int width, int height)
        {
            for (int i = 0; i < parent.getChildCnt(); i++)
            {
                Block child = parent.getChild(i);
                if (child is RotationLayer)
                {
                    RotationLayer layer = (RotationLayer)child;
                    SetRotationNormalized(layer, layer, normalize, width, height);
                }
                else
                {
                    NormalizeRotations(child, normalize, width, height);
                }
            }
        }

        /// <summary>
        /// Replaces each LayoutBlock with its children, which unroll places into the list at the
        /// block's own index, and recurses into the other blocks that have children. This flattens
        /// the region groups made by GroupRegions before output.
        /// </summary>
        private void UnrollLayoutBlocks(BlockList list)
        {
            for (int i = 0; i < list.getChildCnt(); i++)
            {
                BaseBlockImpl block = (BaseBlockImpl)list.getChild(i);
                if (block is LayoutBlock)
                {
                    list.removeChild(i);
                    block.unroll(list, i);
                    // Step back so index i is examined again. It now holds the first unrolled
                    // child, or the next sibling if nothing was inserted, and nested LayoutBlocks
                    // are unrolled the same way.
                    i += -1;
                }
                else if (block.getChildCnt() > 0)
                {
                    UnrollLayoutBlocks(block.GetChildBlocks());
                }
            }
        }

        /// <summary>
        /// Removes near-duplicate rectangles, working on a copy. Each rectangle, from the end, is
        /// checked against the tree for another rectangle equal to it within 2 units; if one
        /// exists, this one is removed from both the copy and the tree. Removing from the tree
        /// keeps one survivor per group. For three near-equal rectangles at indexes 0, 1 and 2,
        /// index 2 goes because 0 and 1 match, index 1 goes because 0 matches, and index 0 stays.
        /// </summary>
        private static RectList RemoveDuplicateRects(RectList rects)
        {
            // Prepares RTree's static state before a tree is constructed.
            RTree.EnsureInitialized();
            RTree tree = new RTree(rects.GetIterator());
            RectList result = new RectList(rects);
            for (int i = result.Count() - 1; i > -1; i += -1)
            {
                RectImpl rect = result.Get(i);
                java.util.Iterator matches = tree.iterator(new RTree.SpatialEqualityConditional(rect, 2f));
                while (matches.hasNext())
                {
                    RectImpl match = (RectImpl)matches.next();
                    // The query also returns the rectangle itself, so only a different object
                    // counts as a duplicate.
                    if (rect != match)
                    {
                        result.RemoveAt(i);
                        tree.remove(rect);
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Merges overlapping siblings at every level of the tree. For each child, from the end,
        /// its own subtree is merged first, then every other eligible sibling is offered to
        /// MergeInto. A successful merge removes that sibling and restarts the scan, because the
        /// indexes have shifted. The visited set keeps a block's subtree from being processed again
        /// after a restart.
        /// </summary>
        private static void MergeOverlappingBlocks(BlockParent parent, java.util.HashSet visited)
        {
            bool restart;
            do
            {
                restart = false;
                for (int i = parent.getChildCnt() - 1; i > -1; i += -1)
                {
                    BaseBlockImpl block = (BaseBlockImpl)parent.getChild(i);
                    if (!visited.contains(block))
                    {
                        // For a table, merging is done inside each non-empty cell, not among the
                        // cells of the table.
                        if (block is Table)
                        {
                            for (int j = 0; j < block.getChildCnt(); j++)
                            {
                                if (block.getChild(j).getChildCnt() > 0)
                                {
                                    MergeOverlappingBlocks(block.getChild(j), visited);
                                }
                            }
                        }
                        else if (block.getChildCnt() > 0)
                        {
                            MergeOverlappingBlocks(block, visited);
                        }
                    }
                    // Table cells are never used as merge targets at this level.
                    if (block.isType(BaseBlockImpl.TYPE_TABLE_CELL))
                    {
                        continue;
                    }
                    for (int j = parent.getChildCnt() - 1; j > -1; j += -1)
                    {
                        if (j == i)
                        {
                            continue;
                        }
                        BaseBlockImpl other = (BaseBlockImpl)parent.getChild(j);
                        if (other.isType(BaseBlockImpl.TYPE_TABLE_CELL))
                        {
                            continue;
                        }
                        bool candidate;
                        // Rotation layers merge only with layers of exactly the same theta, and
                        // unrotated blocks only with other unrotated blocks, so text at different
                        // angles stays apart.
                        if (block is RotationLayer)
                        {
                            candidate = other is RotationLayer && ((RotationLayer)block).getTheta() == ((RotationLayer)other).getTheta();
                        }
                        else
                        {
                            candidate = !(other is RotationLayer);
                        }
                        // MergeInto may place other inside block or one of its descendants; either
                        // way, other leaves this sibling list.
                        if (candidate && MergeInto(block, other))
                        {
                            parent.removeChild(j);
                            restart = true;
                            // The indexes are no longer valid. The scan restarts, and because
                            // block was not marked visited, it is offered its remaining siblings
                            // again.
                            break;
                        }
                    }
                    if (restart)
                    {
                        break;
                    }
                    // Marked visited only after no sibling merged into it.
                    visited.add(block);
                }
            }
            while (restart);
        }

        /// <summary>
        /// Recurses to the leaf blocks and lets each one join its lines; the blocks that have
        /// children are only traversed.
        /// </summary>
        private static void JoinAllLines(BlockParent parent)
        {
            for (int i = 0; i < parent.getChildCnt(); i++)
            {
                BaseBlockImpl block = (BaseBlockImpl)parent.getChild(i);
                if (block.getChildCnt() > 0)
                {
                    JoinAllLines(block);
                }
                else
                {
                    block.joinLines();
                }
            }
        }

        /// <summary>
        /// Finds vertical whitespace gaps between blocks that sit side by side, and regroups the
        /// blocks on either side into OverlapBlock columns, recursing into children first. gapRect
        /// is scratch space passed down the recursion and overwritten for each candidate pair.
        /// </summary>
        private void FindColumns(BlockParent parent, RectImpl gapRect)
        {
            // A single child leaves no sibling to form a gap with, so the search moves down into
            // it.
            if (parent.getChildCnt() == 1)
            {
                FindColumns(parent.getChild(0), gapRect);
                return;
            }
            if (parent.getChildCnt() > 0)
            {
                // If the first child is a table cell, the parent is treated as a table: columns
                // are searched inside each cell, never across cells.
                if (((BaseBlockImpl)parent.getChild(0)).isType(BaseBlockImpl.TYPE_TABLE_CELL))
                {
                    for (int i = 0; i < parent.getChildCnt(); i++)
                    {
                        FindColumns(parent.getChild(i), gapRect);
                    }
                    return;
                }
            }
            else
            {
                return;
            }
            // Sorted by y extent before pairing, so the pairing loops visit the children in
            // vertical order.
            parent.sortChildren(tUnitEndYposComparator);
            IntervalTree gapTree = new IntervalTree();
            // Reusable search over gapTree, passed to CollectColumnGap so it can look up existing
            // gaps by x range.
            IntervalTree.LazySearchIterator gapSearch = gapTree.lazy_search();
            java.util.ArrayList gaps = new java.util.ArrayList();
            // X-range index of the unrotated children. HasBlockBetween and HasBlockAcross query it
            // to reject gaps that another block crosses.
            IntervalTree blockTree = new IntervalTree();
            for (int i = 0; i < parent.getChildCnt(); i++)
            {
                Block child = parent.getChild(i);
                if (child is RotationLayer)
                {
                    continue;
                }
                blockTree.Add(child.xpos(), child.endxpos(), child);
            }
            // The edge blocks are appended to the concrete child list, so the parent has to expose
            // one.
            BlockList children;
            if (parent is BlockList)
            {
                children = (BlockList)parent;
            }
            else if (parent is BaseBlockImpl)
            {
                children = ((BaseBlockImpl)parent).GetChildBlocks();
            }
            else
            {
                log.warn("Invalid block structure when searching for columns: " + parent.GetType().FullName + " (" + pdfName + ", " + pageNumber + ")");
                return;
            }
            // The two page-edge blocks become the last two children. The outer loop below stops
            // two short of the end, so they never act as first, but they can be second; that lets
            // gaps to the page margins be found.
            children.addChild(rightEdge);
            children.addChild(leftEdge);
            int childCount = children.getChildCnt();
            // The pairwise search is quadratic, so it is skipped entirely at 1500 or more
            // children, and no columns are found at this level.
            if (childCount < 1500)
            {
                bool stop = false;
                for (int i = 0; i < childCount - 2 && !stop; i++)
                {
                    BaseBlockImpl first = (BaseBlockImpl)children.getChild(i);
                    if (first.getChildCnt() > 0)
                    {
                        // Columns inside a child are resolved before that child is paired with its
                        // siblings.
                        FindColumns(first, gapRect);
                    }
                    if (first is RotationLayer)
                    {
                        continue;
                    }
                    // Thin blocks, whose height and average line thickness are both at most 1.5,
                    // such as rule-like fragments, take no part in gap search.
                    if (IsThinBlock(first))
                    {
                        continue;
                    }
                    for (int j = i + 1; j < childCount; j++)
                    {
                        BaseBlockImpl second = (BaseBlockImpl)children.getChild(j);
                        if (second is RotationLayer)
                        {
                            continue;
                        }
                        if (IsThinBlock(second))
                        {
                            continue;
                        }
                        float overlap = AbstractPage.calcOverlap(first.ypos(), first.endypos(), second.ypos(), second.endypos());
                        // A pair needs vertical overlap, no horizontal overlap and no block
                        // between them to define a gap.
                        if (overlap > 0)
                        {
                            if (AbstractPage.doesOverlap(first.xpos(), first.endxpos(), second.xpos(), second.endxpos()))
                            {
                                continue;
                            }
                            if (!HasBlockBetween(blockTree, first, second))
                            {
                                BaseBlockImpl left;
                                BaseBlockImpl right;
                                if (first.xpos() < second.xpos())
                                {
                                    left = first;
                                    right = second;
                                }
                                else
                                {
                                    left = second;
                                    right = first;
                                }
                                // The gap runs from the left block's end to the right block's
                                // start, across their shared vertical band. For example, left x
                                // 50..200 y 100..400 and right x 220..380 y 150..500 give the gap
                                // x 200..220 y 150..400.
                                float gapStartX = left.endxpos();
                                float gapEndX = right.xpos();
                                float gapEndY = Math.Min(first.endypos(), second.endypos());
                                float gapStartY = Math.Max(first.ypos(), second.ypos());
                                gapRect.set(gapStartX, gapEndX, gapStartY, gapEndY);
                                if (LAYOUT_TRACE)
                                {
                                    traceLines.add(new GLine(gapStartX, gapStartY, gapEndX, gapEndY));
                                }
                                // An overlap above 1 lets CollectColumnGap create a new gap when
                                // no existing gap absorbed this one.
                                CollectColumnGap(gapTree, gapSearch, gapRect, left, right, blockTree, gaps, overlap > 1);
                            }
                        }
                        // Past 15000 gaps, the search is abandoned and all gaps are discarded, so
                        // this level gets no columns.
                        if (gapTree.size() > 15000)
                        {
                            gapTree.clear();
                            stop = true;
                            break;
                        }
                    }
                }
            }
            // The gap list is reused to hold every gap collected in the tree.
            gaps.clear();
            gaps.addAll(gapTree);
            // Sorting by end x and then reversing gives descending end x. The outer loop, running
            // from the end, therefore starts at the gap that ends furthest left.
            java.util.Collections.sort(gaps, endXPosComparator);
            java.util.Collections.reverse(gaps);
            // Removes the two edge blocks appended before the search; they are still the last two
            // children.
            children.removeChild(children.getChildCnt() - 1);
            children.removeChild(children.getChildCnt() - 1);
            BlockLayout.ColumnGapRect gap;
            for (int i = gaps.size() - 1; i > -1; i += -1)
            {
                gap = (BlockLayout.ColumnGapRect)gaps.get(i);
                for (int j = i - 1; j > -1; j += -1)
                {
                    BlockLayout.ColumnGapRect other = (BlockLayout.ColumnGapRect)gaps.get(j);
                    if (!AbstractPage.doesOverlap(gap.xpos(), gap.endxpos(), other.xpos(), other.endxpos()))
                    {
                        // Gaps further along in the list lie beyond this one without x overlap, so
                        // the inner scan stops.
                        break;
                    }
                    if (AbstractPage.doesOverlap(gap.ypos(), gap.endypos(), other.ypos(), other.endypos()))
                    {
                        // Two gaps are not joined when a horizontal rule crosses their shared x
                        // range within their combined height, because the rule divides them.
                        if (FindRule(Math.Max(gap.xpos(), other.xpos()), Math.Min(gap.endxpos(), other.endxpos()), Math.Min(gap.ypos(), other.ypos()), Math.Max(gap.endypos(), other.endypos()), true) != null)
                        {
                            continue;
                        }
                        // The absorbed gap is removed. Since j is below i, gap's index drops by
                        // one. Setting j to i makes the scan restart at i - 1 with the enlarged
                        // gap.
                        gap.extend(other);
                        gaps.remove(j);
                        i += -1;
                        j = i;
                    }
                }
                // Gaps shorter than 72, and gaps whose only neighbour on one side is a page-edge
                // block, are not column gaps.
                if (gap.height() < 72 || gap.isEdgeColumn(leftEdge, rightEdge))
                {
                    gaps.remove(i);
                }
            }
            // From here the gaps are processed left to right, so each column is built from the
            // blocks left of the next gap.
            java.util.Collections.sort(gaps, xPosComparator);
            BlockList leftBlocks = new BlockList();
            BlockList rightBlocks = new BlockList();
            BlockList columnBlocks = new BlockList();
            BlockLayout.ColumnGapRect previousGap = null;
            for (int i = 0; i < gaps.size(); i++)
            {
                gap = (BlockLayout.ColumnGapRect)gaps.get(i);
                // When partitions are set, a gap has to contain one of them; otherwise it is
                // dropped.
                if (!SpansPartitions(gap))
                {
                    gaps.remove(i);
                    i -= 1;
                    continue;
                }
                rightBlocks.clear();
                leftBlocks.clear();
                // Blocks left of the midline are removed from the parent into leftBlocks. Blocks
                // right of it are only referenced in rightBlocks and stay in the parent.
                MoveBlocksLeftOf(gap, parent, leftBlocks);
                CollectBlocksRightOf(gap, gaps, parent, rightBlocks);
                // If the gap fails validation, the blocks taken out for it go back to the parent
                // further down.
                if (isColumnValid(gap, leftBlocks, rightBlocks))
                {
                    forceMergeHorizBlocks(leftBlocks);
                    OverlapBlock column;
                    // The first valid gap makes a column of everything left of it. Later gaps pass
                    // the previous gap and this one to the OverlapBlock constructor. If leftBlocks
                    // still holds blocks afterwards, those are wrapped in an outer OverlapBlock
                    // with the first block as a child.
                    if (previousGap == null)
                    {
                        column = new OverlapBlock(this, leftBlocks);
                    }
                    else
                    {
                        column = new OverlapBlock(this, leftBlocks, previousGap, gap);
                        if (leftBlocks.getChildCnt() > 0)
                        {
                            OverlapBlock inner = column;
                            column = new OverlapBlock(this, leftBlocks);
                            column.addChild(inner);
                        }
                    }
                    // The loop builds columns from leftBlocks for as long as blocks remain in it
                    // after a column is made.
                    while (true)
                    {
                        for (int k = columnBlocks.size() - 1; k > -1; k += -1)
                        {
                            OverlapBlock existing = (OverlapBlock)columnBlocks.getChild(k);
                            // Earlier columns that end at or before this gap's left edge and
                            // overlap the new column in both x and y are nested inside it.
                            if (existing.endxpos() <= gap.xpos() && AbstractPage.doesOverlap(column.xpos(), column.endxpos(), existing.xpos(), existing.endxpos()) && AbstractPage.doesOverlap(column.ypos(), column.endypos(), existing.ypos(), existing.endypos()))
                            {
                                column.addChild(existing);
                                columnBlocks.removeChild(k);
                            }
                        }
                        columnBlocks.addChild(column);
                        if (leftBlocks.getChildCnt() <= 0)
                        {
                            break;
                        }
                        column = new OverlapBlock(this, leftBlocks);
                    }
                    previousGap = gap;
                    if (LAYOUT_TRACE)
                    {
                        traceColumnGaps.add(gap);
                    }
                }
                else
                {
                    // The blocks moved out for an invalid gap return to the parent, and the gap is
                    // dropped so later gaps do not treat it as previousGap.
                    for (int k = 0; k < leftBlocks.getChildCnt(); k++)
                    {
                        parent.addChild(leftBlocks.getChild(k));
                    }
                    gaps.remove(i);
                    i -= 1;
                }
            }
            // Blocks right of the last kept gap form the final column.
            if (gaps.size() > 0)
            {
                leftBlocks.clear();
                MoveBlocksRightOf((BlockLayout.ColumnGapRect)gaps.get(gaps.size() - 1), parent, leftBlocks);
                forceMergeHorizBlocks(leftBlocks);
                columnBlocks.addChild(new OverlapBlock(this, leftBlocks));
            }
            // Horizontal blocks left in the parent are merged where possible before the columns
            // are appended after them.
            forceMergeHorizBlocks(parent);
            for (int i = 0; i < columnBlocks.size(); i++)
            {
                parent.addChild(columnBlocks.getChild(i));
            }
        }

        /// <summary>
        /// Orders children for reading, depth first. Tables order their cells and overlap blocks
        /// sort their children before their contents are visited. At each level, children are
        /// sorted by y extent. If they already form a strictly separated vertical stack, that order
        /// stands. Otherwise FindNextBlock repeatedly picks the next child, which moves into
        /// ordered, and ordered is then appended back to the parent.
        /// </summary>
        private void OrderBlocks(BlockParent parent, BlockList ordered, IntMask mask)
        {
            int count = parent.getChildCnt();
            for (int i = 0; i < count; i++)
            {
                BaseBlockImpl block = (BaseBlockImpl)parent.getChild(i);
                if (block is Table || block is OverlapBlock)
                {
                    if (block is TableImpl)
                    {
                        ((TableImpl)block).readOrderCells();
                    }
                    else
                    {
                        ((OverlapBlock)block).SortOverlappingChildren();
                    }
                    for (int j = 0; j < block.getChildCnt(); j++)
                    {
                        Block cell = block.getChild(j);
                        if (cell.getChildCnt() > 0)
                        {
                            OrderBlocks(cell, ordered, mask);
                        }
                    }
                }
                else if (block.getChildCnt() > 0)
                {
                    OrderBlocks(block, ordered, mask);
                }
            }
            // count was taken before recursing, which changes only grandchildren, so it is still
            // this level's size.
            if (count < 2)
            {
                return;
            }
            parent.sortChildren(tUnitEndYposComparator);
            // The start value is above any coordinate, so the first child always passes.
            float lastTop = 2147483647;
            bool stacked = true;
            for (int i = 0; i < count; i++)
            {
                Block child = parent.getChild(i);
                // Each child must end strictly below the previous child's start. For example, y
                // ranges 500..700, 300..480 and 100..290 are stacked, while 500..700 followed by
                // 450..510 is not.
                if (!(child.endypos() < lastTop))
                {
                    stacked = false;
                    break;
                }
                lastTop = child.ypos();
            }
            if (stacked)
            {
                return;
            }
            // The mask is sized to the child count, cleared before each pick and passed to
            // FindNextBlock.
            mask.reset(parent.getChildCnt());
            ordered.clear();
            BaseBlockImpl previous = null;
            while (true)
            {
                if (parent.getChildCnt() <= 0)
                {
                    break;
                }
                mask.clear();
                int next = FindNextBlock(parent, mask, previous);
                if (next == -1)
                {
                    // On -1, the remaining children are taken in their current sorted order so
                    // none are lost.
                    log.warn("Received -1 from findNextBlock(), block read-ordering may be compromised (" + pdfName + ", " + getPageNumber() + ')');
                    for (int i = 0; i < parent.getChildCnt(); i++)
                    {
                        ordered.addChild(parent.getChild(i));
                    }
                    parent.removeAllChildren();
                    break;
                }
                // Removing the pick shrinks the parent, so the loop ends when every child has
                // moved into ordered.
                previous = (BaseBlockImpl)parent.removeChild(next);
                ordered.addChild(previous);
            }
            // BlockList and BaseBlockImpl parents receive the ordered list in one call; any other
            // parent gets the children back one by one through addChild.
            if (parent is BlockList)
            {
                ((BlockList)parent).addChildren(ordered);
            }
            else if (parent is BaseBlockImpl)
            {
                ((BaseBlockImpl)parent).GetChildBlocks().addChildren(ordered);
            }
            else
            {
                if (LOG_DEBUG)
                {
                    log.debug("Unexpected block parent type: " + parent.GetType() + " (" + pdfName + ", " + getPageNumber() + ')');
                }
                for (int i = 0; i < ordered.getChildCnt(); i++)
                {
                    parent.addChild(ordered.getChild(i));
                }
            }
        }

        /// <summary>
        /// Normalizes or denormalizes the baseline of every unit in block's lines, then does the
        /// same for each child block. Bounds are recalculated bottom up: the block first, then the
        /// layer, and the layer again after each nested call, so its final bounds reflect the whole
        /// subtree.
        /// </summary>
        internal static void SetRotationNormalized(RotationLayer layer, Block block, bool normalize, int width, int height)
        {
            for (int i = 0; i < block.getLineCnt(); i++)
            {
                Line line = block.getLine(i);
                for (int j = 0; j < line.getTextUnitCnt(); j++)
                {
                    TextUnitImpl unit = (TextUnitImpl)line.getTextUnit(j);
                    if (normalize)
                    {
                        unit.baseline.normalize(unit, width, height);
                    }
                    else
                    {
                        unit.baseline.denormalize(unit);
                    }
                }
            }
            for (int i = 0; i < block.getChildCnt(); i++)
            {
                SetRotationNormalized(layer, block.getChild(i), normalize, width, height);
            }
            ((BaseBlockImpl)block).RecalculateBounds();
            // The layer is recalculated at every level of the recursion, so its bounds are correct
            // once the outermost call returns.
            layer.RecalculateBounds();
        }

        /// <summary>
        /// Indexes the units by y range. For each rectangle in order, it takes the units whose y
        /// range meets the rectangle and that pass IsInsideRect. A unit that is taken leaves both
        /// units and the index, so it belongs to at most one rectangle: the first one in list
        /// order. BuildLayout sorts the rectangles by area, so the smallest enclosing rectangle
        /// wins. Each rectangle becomes a bounded HorizontalTextBlock, and empty rectangles are
        /// kept only when keepEmpty is set.
        /// </summary>
        private RegionTree ExtractBoundedBlocks(RectList rects, TextUnitList units, bool keepEmpty)
        {
            RegionTree unitTree = new RegionTree(null);
            for (int i = 0; i < units.Size(); i++)
            {
                unitTree.add(units.ItemAt(i));
            }
            TextUnitList found = new TextUnitList(64);
            IntervalTree.LazySearchIterator search = unitTree.lazy_search();
            RegionTree result = new RegionTree(null);
            for (int i = 0; i < rects.Count(); i++)
            {
                // found is reused for every rectangle, so it is cleared first.
                found.Clear();
                RectImpl rect = rects.Get(i);
                search.reset(rect.ypos(), rect.endypos());
                while (search.hasNext())
                {
                    TextUnitImpl unit = (TextUnitImpl)search.next();
                    if (IsInsideRect(unit, rect))
                    {
                        found.Add(unit);
                        units.Remove(unit);
                        // Removing the unit from the index keeps later, larger rectangles from
                        // claiming it again.
                        search.remove();
                    }
                }
                if (found.Size() > 0)
                {
                    HorizontalTextBlock.InitializeStatics();
                    HorizontalTextBlock block = new HorizontalTextBlock(tUnitEndYposComparator, rect);
                    // The units inside the rectangle are laid out as ordinary text blocks nested
                    // under the bounded block.
                    block.SetChildBlocks(BuildTextBlocks(found));
                    result.add(block);
                }
                else if (keepEmpty)
                {
                    HorizontalTextBlock.InitializeStatics();
                    HorizontalTextBlock block = new HorizontalTextBlock(tUnitEndYposComparator, rect);
                    result.add(block);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns how many line steps separate two y positions: ((fromY - toY) - smaller ascent) /
        /// effective thickness + 1. For example, fromY 700, toY 686, ascents 9 and 10, and both
        /// thicknesses 12 give (14 - 9) / 12 + 1 ≈ 1.42. Equal positions, and a thickness of zero
        /// or less, give 0.
        /// </summary>
        internal static float CalcLineSpacing(float fromY, float toY, BaseLineImpl fromLine, BaseLineImpl toLine)
        {
            if (fromY == toY)
            {
                return 0;
            }
            float thickness = EffectiveLineThickness(fromLine, toLine);
            if (thickness <= 0)
            {
                if (LOG_DEBUG)
                {
                    log.debug("Zero line height encountered; coords " + fromY + " & " + toY);
                }
                return 0;
            }
            float ascent = Math.Min(fromLine.ascent(), toLine.ascent());
            return (float)((float)((float)(fromY - toY) - ascent) / thickness) + 1;
        }

        /// <summary>
        /// Returns the first rule or rectangle in horizontalRuleTree whose x range meets minX..maxX
        /// and that RegionRangeFilter accepts for the y band minY..maxY; requireFullSpan is passed
        /// on to that filter. An empty tree gives null at once, and the tree must already exist.
        /// </summary>
        private Region FindRule(float minX, float maxX, float minY, float maxY, bool requireFullSpan)
        {
            if (horizontalRuleTree.size() == 0)
            {
                return null;
            }
            IntervalTree.Node node = horizontalRuleTree.first_match(minX, maxX, new RegionRangeFilter(this, minY, maxY, requireFullSpan, minX, maxX));
            return node != null ? (Region)node.getValue() : null;
        }

        /// <summary>
        /// Grows a group outward from the block at start. Any unvisited block whose rectangle
        /// shares a border with a grouped block, without intersecting it, joins the group and is
        /// scanned in turn. lineCount[0] receives the total line count of the group; the
        /// one-element array serves as an output parameter. Each grouped block is compared with
        /// every block, so the cost is quadratic.
        /// </summary>
        private void CollectAdjacentBlocks(int start, BlockList list, IntList group, IntMask visited, int[] lineCount)
        {
            visited.clear();
            int count = list.getChildCnt();
            group.clear();
            group.add(start);
            visited.mark(start);
            lineCount[0] = 0;
            for (int i = 0; i < group.size(); i++)
            {
                BaseBlockImpl block = (BaseBlockImpl)list.getChild(group.get(i));
                lineCount[0] = lineCount[0] + block.getTotalLineCnt();
                RectImpl rect = block.rect;
                for (int j = 0; j < count; j++)
                {
                    if (visited.isMarked(j))
                    {
                        continue;
                    }
                    RectImpl other = ((BaseBlockImpl)list.getChild(j)).rect;
                    bool sharesBorder = rect.sharesBorder(other);
                    bool intersects = rect.intersectsWith(other);
                    if (sharesBorder && !intersects)
                    {
                        group.add(j);
                        visited.mark(j);
                    }
                }
            }
        }

        /// <summary>
        /// A group counts as densely packed when the sum of its rectangles' areas is more than 80%
        /// of their bounding box. For example, four 100 x 50 cells tiling a 200 x 100 box give
        /// 20000 out of 20000, which passes.
        /// </summary>
        private bool IsDenselyPacked(BlockParent parent, IntList group)
        {
            float minY = 2147483647;
            float minX = 2147483647;
            float maxY = -2147483647;
            float maxX = -2147483647;
            float area = 0;
            for (int i = 0; i < group.size(); i++)
            {
                RectImpl rect = ((BaseBlockImpl)parent.getChild(group.get(i))).rect;
                if (rect.xpos() < minX)
                {
                    minX = rect.xpos();
                }
                if (rect.ypos() < minY)
                {
                    minY = rect.ypos();
                }
                if (rect.endxpos() > maxX)
                {
                    maxX = rect.endxpos();
                }
                if (rect.endypos() > maxY)
                {
                    maxY = rect.endypos();
                }
                area = (float)(area + rect.area());
            }
            float boundsArea = (float)((float)(maxX - minX) * (float)(maxY - minY));
            return area > (float)(0.8f * boundsArea);
        }

        /// <summary>
        /// Builds the window between the two regions: horizontally from the left region's end to
        /// the right region's start, vertically over their shared band. It reports whether any
        /// block in the tree falls within that window, as judged by OverlapBlockFilter.
        /// </summary>
        private bool HasBlockBetween(IntervalTree tree, Region first, Region second)
        {
            float maxY = Math.Min(first.endypos(), second.endypos());
            float minY = Math.Max(first.ypos(), second.ypos());
            float minX, maxX;
            if (first.xpos() < second.xpos())
            {
                minX = first.endxpos();
                maxX = second.xpos();
            }
            else
            {
                minX = second.endxpos();
                maxX = first.xpos();
            }
            return !(null == tree.first_match(minX, maxX,
              new OverlapBlockFilter(this, first, second, minX, maxX, minY, maxY)
            ));
        }

        /// <summary>
        /// Folds the candidate gap gapRect into the existing gaps whose x range it meets. Each
        /// accepted gap is narrowed in x and stretched in y to cover the candidate. A new gap is
        /// created only when significantOverlap holds and no absorption disabled it. Gaps whose x
        /// start moves are taken out of the tree and re-added afterwards through pending, so the
        /// tree is not rekeyed while it is being searched.
        /// </summary>
        private void CollectColumnGap(IntervalTree gapTree, IntervalTree.LazySearchIterator gapSearch, Region gapRect, BaseBlockImpl left, BaseBlockImpl right, IntervalTree blockTree, java.util.ArrayList pending, bool significantOverlap)
        {
            // The reference unit is the last unit of the left block's first line, or, if the left
            // block has no lines, the first unit of the right block's first line. Its space
            // threshold is the narrowest width that still counts as a column gap.
            BaseLineImpl line = left.getFirstLine();
            TextUnitImpl unit;
            if (line == null)
            {
                line = right.getFirstLine();
                if (line == null)
                {
                    unit = null;
                }
                else
                {
                    unit = line.head();
                }
            }
            else
            {
                unit = line.tail();
            }
            // A gap narrower than a word space between these blocks is just spacing, not a column
            // boundary.
            if (unit != null && gapRect.width() < unit.getSpaceThreshold())
            {
                return;
            }
            // pending is the caller's reusable list, so it is cleared for this pair.
            pending.clear();
            gapSearch.reset(gapRect.xpos(), gapRect.endxpos());
            bool createGap = significantOverlap;
            while (gapSearch.hasNext())
            {
                // Processing of this pair stops once more than 500 gaps are pending.
                if (pending.size() > 500)
                {
                    return;
                }
                IntervalTree.Node node = gapSearch.nextNode();
                BlockLayout.ColumnGapRect gap = (BlockLayout.ColumnGapRect)node.getValue();
                // An existing gap is considered only when its lowest neighbouring block position
                // lies at most 5 average line thicknesses past the higher end of the two new
                // blocks. For example, bottom position 400, blocks ending at 380 and 360, and
                // thickness 10 give (400 - 380) / 10 = 2, which qualifies.
                if ((float)((float)(gap.getBlockBottomPos() - Math.Max(left.endypos(), right.endypos())) / gap.getAvgLineThickness()) <= 5)
                {
                    // The merged gap would be narrower than a space.
                    if (unit != null && gap.getExtendedWidth(gapRect.xpos(), gapRect.width()) < unit.getSpaceThreshold())
                    {
                        continue;
                    }
                    // A block crosses the vertical stretch between the existing gap and the
                    // candidate.
                    if (HasBlockAcross(blockTree, gap, gapRect))
                    {
                        continue;
                    }
                    // A horizontal rule crosses the combined gap, so the two gaps stay separate.
                    if (FindRule(Math.Max(gap.xpos(), gapRect.xpos()), Math.Min(gap.endxpos(), gapRect.endxpos()), Math.Min(gap.ypos(), gapRect.ypos()), Math.Max(gap.endypos(), gapRect.endypos()), true) != null)
                    {
                        continue;
                    }
                    // If the candidate covers less than 90% of the existing gap's width, a copy of
                    // the existing gap is saved first, so the wider original survives the
                    // narrowing below.
                    if (AbstractPage.calcOverlap(gap.xpos(), gap.endxpos(), gapRect.xpos(), gapRect.endxpos()) < (float)(0.9f * gap.width()))
                    {
                        pending.add(new BlockLayout.ColumnGapRect(this, gap));
                    }
                    float oldX = gap.xpos();
                    if (!gap.extend(gapRect.xpos(), gapRect.ypos(), gapRect.width(), gapRect.height(), left, right))
                    {
                        continue;
                    }
                    // A changed x start makes the node's key stale, so the gap is removed and
                    // re-added through pending. When only the end moved, the node's upper bound is
                    // updated in place.
                    if (oldX != gap.xpos())
                    {
                        pending.add(gap);
                        gapSearch.remove();
                    }
                    else
                    {
                        node.setHigh(gap.endxpos());
                    }
                    // Without partitions, a candidate absorbed into an existing gap does not also
                    // create a gap of its own.
                    if (this.columnPartitions.size() == 0)
                    {
                        createGap = false;
                    }
                }
            }
            if (createGap)
            {
                BlockLayout.ColumnGapRect created = new BlockLayout.ColumnGapRect(this, gapRect.xpos(), gapRect.ypos(), gapRect.endxpos(), gapRect.endypos(), left, right);
                gapTree.Add(created.xpos(), created.endxpos(), created);
            }
            // Gaps removed during the search, and the saved copies, go back into the tree under
            // their current x ranges.
            for (int i = 0; i < pending.size(); i++)
            {
                BlockLayout.ColumnGapRect pendingGap = (BlockLayout.ColumnGapRect)pending.get(i);
                gapTree.Add(pendingGap.xpos(), pendingGap.endxpos(), pendingGap);
            }
        }

        /// <summary>
        /// Collects, without removing them from the parent, the blocks that start at or right of
        /// the gap's midline and overlap it vertically. A block is left out when it also lies right
        /// of the midline of another gap further right that is taller than 75% of this gap's height
        /// and overlaps the block vertically; such a block belongs to a later column.
        /// </summary>
        private void CollectBlocksRightOf(BlockLayout.ColumnGapRect gap, java.util.ArrayList gaps, BlockParent parent, BlockParent target)
        {
            int gapCount = gaps.size();
            float minHeight = (float)(0.75f * gap.height());
            for (int i = parent.getChildCnt() - 1; i > -1; i += -1)
            {
                BaseBlockImpl block = (BaseBlockImpl)parent.getChild(i);
                if (block.xpos() >= gap.midline() && AbstractPage.doesOverlap(block.ypos(), block.endypos(), gap.ypos(), gap.endypos()))
                {
                    bool beyondNextGap = false;
                    for (int j = 0; j < gapCount; j++)
                    {
                        BlockLayout.ColumnGapRect other = (BlockLayout.ColumnGapRect)gaps.get(j);
                        if (other == gap)
                        {
                            continue;
                        }
                        if (other.height() > minHeight && other.xpos() > gap.endxpos() && block.xpos() >= other.midline() && AbstractPage.doesOverlap(block.ypos(), block.endypos(), other.ypos(), other.endypos()))
                        {
                            beyondNextGap = true;
                            break;
                        }
                    }
                    if (!beyondNextGap)
                    {
                        target.addChild(block);
                    }
                }
            }
        }

        /// <summary>
        /// Sorts the parent by x, then moves every block right of the gap's midline that overlaps a
        /// vertical band into target. The band starts as the gap's height and grows to include each
        /// block moved. For example, gap y 100..400 and a block at 380..600 widen the band to
        /// 100..600, so a later block at 550..700 is moved too.
        /// </summary>
        private void MoveBlocksRightOf(BlockLayout.ColumnGapRect gap, BlockParent parent, BlockParent target)
        {
            float top = gap.ypos();
            float bottom = gap.endypos();
            parent.sortChildren(xPosComparator);
            for (int i = 0; i < parent.getChildCnt(); i++)
            {
                BaseBlockImpl block = (BaseBlockImpl)(parent.getChild(i));
                if (block.xpos() >= gap.midline() && AbstractPage.doesOverlap(block.ypos(), block.endypos(), top, bottom))
                {
                    top = Math.Min(top, block.ypos());
                    bottom = Math.Max(bottom, block.endypos());
                    target.addChild(block);
                    // Stepping back keeps the next block from being skipped after the removal.
                    parent.removeChild(i);
                    i += -1;
                }
            }
        }

        /// <summary>
        /// Returns a vertical rule or rectangle lying in the horizontal space between the two
        /// regions. The search covers rules whose y range meets the two regions' shared vertical
        /// band, and XRangeFilter keeps those between the left region's end and the right region's
        /// start. The vertical tree is built on the first call.
        /// </summary>
        internal virtual Region FindGapBetween(Region first, Region second)
        {
            if (verticalRuleTree == null)
            {
                BuildVerticalRuleTree();
            }
            if (verticalRuleTree.size() == 0)
            {
                return null;
            }
            Region left;
            Region right;
            if (first.xpos() < second.xpos())
            {
                left = first;
                right = second;
            }
            else
            {
                left = second;
                right = first;
            }
            float minX = left.endxpos();
            float maxX = right.xpos();
            IntervalTree.Node node = verticalRuleTree.first_match(Math.Max(first.ypos(), second.ypos()), Math.Min(first.endypos(), second.endypos()), new XRangeFilter(this, minX, maxX));
            return node != null ? (Region)node.getValue() : null;
        }

        /// <summary>
        /// Starts with child 0 as the candidate and scans the later children. It switches to any
        /// child that starts further left than the current candidate and overlaps it vertically by
        /// more than 2. For example, A at x 300 y 500..700 gives way to B at x 50 y 480..690,
        /// because 190 is more than 2.
        /// </summary>
        private int FindNextBlock(BlockParent parent, IntMask mask, BaseBlockImpl previous)
        {
            BaseBlockImpl candidate = (BaseBlockImpl)parent.getChild(0);
            int index = 0;
            int count = parent.getChildCnt();
            for (int i = 1; i < count; i++)
            {
                Block block = parent.getChild(i);
                if (block.xpos() < candidate.xpos() && AbstractPage.calcOverlap(block.ypos(), block.endypos(), candidate.ypos(), candidate.endypos()) > 2)
                {
                    index = i;
                    candidate = (BaseBlockImpl)block;
                }
            }
            return index;
        }

        /// <summary>
        /// Tries to absorb block into target or one of its descendants and reports success. The two
        /// bounding boxes must overlap on both axes. A bounded non-table target takes block as a
        /// child only if IsMostlyCovered holds, and stops there either way. Otherwise the
        /// descendants are tried, last first. Failing that, nothing merges when either side is a
        /// table or block is bounded. Then block's children, block itself, or block's lines are
        /// added, depending on which of the two has children.
        /// </summary>
        private static bool MergeInto(BaseBlockImpl target, BaseBlockImpl block)
        {
            if (AbstractPage.doesOverlap(target.ypos(), target.endypos(), block.ypos(), block.endypos()) && AbstractPage.doesOverlap(target.xpos(), target.endxpos(), block.xpos(), block.endxpos()))
            {
                if (!(target is Table) && target.isBounded())
                {
                    if (IsMostlyCovered(block, target.getBoundingRectangle()))
                    {
                        target.addChild(block);
                        return true;
                    }
                    return false;
                }
                for (int i = target.getChildCnt() - 1; i > -1; i += -1)
                {
                    if (MergeInto((BaseBlockImpl)(target.getChild(i)), block))
                    {
                        return true;
                    }
                }
                if (target is Table || block is Table || block.isBounded())
                {
                    return false;
                }
                // A container block gives up its children. A leaf joins a container target as a
                // child. Two leaves are combined by copying lines.
                if (block.getChildCnt() > 0)
                {
                    target.addChildren(block, false);
                }
                else if (target.getChildCnt() > 0)
                {
                    target.addChild(block);
                }
                else
                {
                    target.AddLinesFrom(block);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// True when rect's area is more than 80% of the region's area and the intersection of the
        /// two is more than 70% of it. For example, a 100 x 100 region and a 90 x 100 rect over it
        /// give 9000 &gt; 8000 and 9000 &gt; 7000, so the result is true.
        /// </summary>
        private static bool IsMostlyCovered(Region region, RectImpl rect)
        {
            return (!(rect.area() > (float)(region.area() * 0.8f)) || !((float)(AbstractPage.calcOverlap(rect.x, rect.endxpos(), region.xpos(), region.endxpos()) * AbstractPage.calcOverlap(rect.y, rect.endypos(), region.ypos(), region.endypos())) > (float)(0.7f * region.area())) ? 0 : 1) != 0;
        }

        /// <summary>
        /// A unit joins a vertical line when it overlaps the line horizontally and its width is
        /// within 12.5% of the line's ascent. A unit that vertically overlaps the line always
        /// joins. A unit above or below it joins only if the distance is under thickness times
        /// lineSpaceFactor and no horizontal rule lies between them.
        /// </summary>
        private bool BelongsToVerticalLine(TextUnitImpl unit, VerticalLine line)
        {
            if (OverlapsHorizontally(unit, line) && BasePageImpl.isApproxEqual((float)unit.width(), (float)line.ascent(), (float)(unit.width() * 0.125f)))
            {
                if (unit.ypos() > line.endypos())
                {
                    return (float)(unit.ypos() - line.endypos()) < (float)(line.thickness() * lineSpaceFactor) && FindGap(unit, line, false) == null;
                }
                if (unit.endypos() < line.ypos())
                {
                    return (float)(line.ypos() - unit.endypos()) < (float)(line.thickness() * lineSpaceFactor) && FindGap(unit, line, false) == null;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// A vertical line joins a block when the horizontal distance between them is at most 75%
        /// of the line's width on either side, at least 65% of their vertical ranges overlap, and
        /// no vertical rule separates them.
        /// </summary>
        private bool BelongsToLineBlock(VerticalLine line, TextLineBlock block)
        {
            if (line.xpos() < block.xpos())
            {
                if ((float)(block.xpos() - line.endxpos()) > (float)(line.width() * 0.75f))
                {
                    return false;
                }
            }
            else if ((float)(line.xpos() - block.endxpos()) > (float)(line.width() * 0.75f))
            {
                return false;
            }
            return AbstractPage.calcOverlapPct((float)line.ypos(), (float)line.endypos(), (float)block.ypos(), (float)block.endypos()) >= 0.65f && FindGapBetween(line, block) == null;
        }

        /// <summary>
        /// Looks for a horizontal rule between two regions. The search covers their shared x range
        /// and the band from the end of the region that starts lower to the start of the other. An
        /// empty rule tree gives null.
        /// </summary>
        internal virtual Region FindGap(Region first, Region second, bool requireFullSpan)
        {
            if (horizontalRuleTree.size() == 0)
            {
                return null;
            }
            Region upper;
            Region lower;
            if (first.ypos() < second.ypos())
            {
                upper = first;
                lower = second;
            }
            else
            {
                upper = second;
                lower = first;
            }
            return FindRule(Math.Max(first.xpos(), second.xpos()), Math.Min(first.endxpos(), second.endxpos()), upper.endypos(), lower.ypos(), requireFullSpan);
        }

        /// <summary>
        /// Writes the children in order, putting a separator before every child except the first.
        /// Blocks of vertical text are set apart by two blank lines. Cells on the same table row
        /// become spaces or a single break. A block starting wholly past the previous block's last
        /// line gets two breaks. Everything else goes through WriteBlockSeparator, and side-by-side
        /// single-line blocks are padded with whitespace.
        /// </summary>
        internal static void WriteBlocks(BlockParent parent, OutputHandler output, LayoutParameters parameters)
        {
            BaseBlockImpl current = null;
            for (int i = 0; i < parent.getChildCnt(); i++)
            {
                BaseBlockImpl previous = current;
                current = (BaseBlockImpl)parent.getChild(i);
                if (previous != null)
                {
                    if (previous is TextLineBlock || current is TextLineBlock)
                    {
                        output.linebreaks(2);
                    }
                    else if (previous.isType(BaseBlockImpl.TYPE_TABLE_CELL) && current.isType(BaseBlockImpl.TYPE_TABLE_CELL))
                    {
                        if (current.xpos() > previous.xpos() && TableImpl.isOnSameTableRow(previous, current))
                        {
                            if (previous.getFirstLine() == null || current.getFirstLine() == null)
                            {
                                output.spaces(2);
                            }
                            else if (current.getTotalLineCnt() == 1)
                            {
                                BaseLineImpl firstLine = current.getFirstLine();
                                if (firstLine is HorizontalLine)
                                {
                                    output.spaces(5);
                                }
                                else
                                {
                                    output.linebreaks(1);
                                }
                            }
                            else
                            {
                                output.linebreaks(1);
                            }
                        }
                        else if (current.getFirstLine() == null)
                        {
                            output.linebreaks(1);
                        }
                        else
                        {
                            output.linebreaks(1);
                        }
                    }
                    else if (!(current is RotationLayer) && !(previous is RotationLayer) && current.getFirstLine() != null && previous.getLastLine() != null && current.getFirstLine().ypos() > previous.getLastLine().endypos())
                    {
                        output.linebreaks(2);
                    }
                    else if (WriteBlockSeparator(previous, current, output, parameters) == 0 && previous.getLineCnt() == 1)
                    {
                        HorizontalLine line = (HorizontalLine)(previous.getFirstLine());
                        BasePageImpl.writeWhitespace((float)(current.xpos() - previous.endxpos()), line.GetSpaceThreshold(), line.GetSpaceThreshold(), 50, output);
                    }
                }
                current.pipe(output, parameters);
            }
        }

        /// <summary>
        /// A lighter layout used for visual output. The rule trees are created empty, so rule
        /// lookups find nothing. Blocks are built, rotations denormalized and layout blocks
        /// unrolled. There is no merging, region grouping, column search or reordering.
        /// </summary>
        private void LayoutForVisualOutput()
        {
            horizontalRuleTree = new IntervalTree();
            verticalRuleTree = new IntervalTree();
            blocks = BuildBlocks(horizontalUnits);
            NormalizeRotations(blocks, false, (int)mediaBox.width(), (int)mediaBox.height());
            UnrollLayoutBlocks(blocks);
        }

        /// <summary>
        /// The page is bracketed by startPage and endPage around the blocks.
        /// </summary>
        private void WritePage(OutputHandler output, LayoutParameters parameters)
        {
            output.startPage(this);
            WriteBlocks(blocks, output, parameters);
            output.endPage(this);
        }

        /// <summary>
        /// Writes the break between two blocks and returns how many line breaks were written; 0
        /// means a single space. Two rotation layers with equal theta and non-empty lines are
        /// measured between their line-break origins. Two unrotated blocks are measured from
        /// first's ypos to the separator position of second. Every other combination gets two
        /// breaks.
        /// </summary>
        internal static int WriteBlockSeparator(BaseBlockImpl first, BaseBlockImpl second, OutputHandler output, LayoutParameters parameters)
        {
            BaseLineImpl lastLine = first.getLastLine();
            BaseLineImpl firstLine = second.getFirstLine();
            if (lastLine != null && firstLine != null)
            {
                if (first is RotationLayer)
                {
                    if (second is RotationLayer)
                    {
                        RotationLayer firstLayer = (RotationLayer)first;
                        RotationLayer secondLayer = (RotationLayer)second;
                        if (firstLayer.getTheta() == secondLayer.getTheta() && lastLine.getTextUnitCnt() > 0 && firstLine.getTextUnitCnt() > 0)
                        {
                            float from = lastLine.head().getLinebreakOrigin(firstLayer);
                            float to = firstLine.head().getLinebreakOrigin(secondLayer);
                            // When the layer's rotation axis is not sane, the two origins are
                            // swapped so the spacing is measured the other way.
                            if (!firstLayer.isRotationAxisSane())
                            {
                                float swap = from;
                                from = to;
                                to = swap;
                            }
                            return WriteLinebreaksBetween(from, to, lastLine, firstLine, output, parameters, true);
                        }
                    }
                }
                else if (!(second is RotationLayer))
                {
                    // At least one break is forced unless both blocks are unbounded, unrotated and
                    // overlapping vertically; only such side-by-side blocks can be joined by a
                    // single space.
                    return WriteLinebreaksBetween(first.ypos(), GetSeparatorY(second), lastLine, firstLine, output, parameters, (!first.isBounded() && !second.isBounded() && !second.isRotationLayer() && !first.isRotationLayer() && AbstractPage.doesOverlap(first.ypos(), first.endypos(), second.ypos(), second.endypos()) ? 0 : 1) != 0);
                }
            }
            output.linebreaks(2);
            return 2;
        }

        /// <summary>
        /// Equal positions without a forced break become one space, returning 0. Otherwise the line
        /// spacing is capped at the limit, raised to 1 when a break is forced, and truncated; for
        /// example, spacing 2.7 with limit 3 writes 2 breaks.
        /// </summary>
        internal static int WriteLinebreaksBetween(float fromY, float toY, BaseLineImpl fromLine, BaseLineImpl toLine, OutputHandler output, LayoutParameters parameters, bool atLeastOne)
        {
            if (fromY == toY && !atLeastOne)
            {
                output.spaces(1);
                return 0;
            }
            float count = Math.Min(CalcLineSpacing(fromY, toY, fromLine, toLine), parameters.getLinebreakLimit());
            if (atLeastOne)
            {
                count = Math.Max(1f, count);
            }
            output.linebreaks((int)count);
            return (int)count;
        }

        private static bool IsInsideRect(TextUnitImpl unit, RectImpl rect)
        {
            return (!IsMostlyCovered(unit, rect) && (!(unit.xpos() >= rect.xpos()) || !((float)(AbstractPage.calcOverlap(unit.xpos(), unit.endxpos(), rect.x, rect.endxpos()) / unit.width()) > 0.4f) || !(unit.endypos() <= rect.endypos()) || !(unit.ypos() >= rect.ypos())) || !(rect.width() > (float)(unit.width() * 3f)) ? 0 : 1) != 0;
        }

        /// <summary>
        /// Builds blocks from one run of units that share an angle. For rotated runs, the origin is
        /// taken from the units and every baseline is normalized to the page first. A single line
        /// becomes a single block. Otherwise each line goes to the first nearby unbounded block
        /// that the rule accepts, or starts a new block. The blocks are kept in a y-range tree
        /// while this happens.
        /// </summary>
        private BlockList BuildBlocksFromUnits(ResettableIterator units, LineAttachRule rule, int theta)
        {
            OffsetPoint origin = null;
            if (theta != 0)
            {
                // The origin has to be read while the units are still unnormalized, so the
                // iterator is reset before normalizing and again before building lines.
                origin = OffsetPoint.FromTextUnits(units);
                units.reset();
                while (units.hasNext())
                {
                    TextUnitImpl unit = (TextUnitImpl)units.next();
                    unit.getBaseline().normalize(unit, (int)mediaBox.width(), (int)mediaBox.height());
                }
                units.reset();
            }
            LineList lines = BuildLines(units, rule);
            BlockList result;
            HorizontalTextBlock block;
            if (lines.size() == 1)
            {
                result = new BlockList(1);
                if (theta == 0)
                {
                    HorizontalTextBlock.InitializeStatics();
                    block = new HorizontalTextBlock(lines.get(0), tUnitEndYposComparator);
                }
                else
                {
                    RotationLayer.Initialize();
                    block = new RotationLayer(tUnitEndYposComparator, theta, origin, BlockLineMatcher.RotatorOf(blockLineMatcher));
                    ((RotationLayer)block).add(lines.get(0));
                }
                result.addChild(block);
                return result;
            }
            if (theta == 0)
            {
                // Only unrotated text feeds the page's line-spacing estimate.
                estimatedLineSpacing = EstimateLineSpacing(lines);
            }
            else
            {
                estimatedLineSpacing = -1;
            }
            result = new BlockList();
            IntervalTree blockTree = new IntervalTree();
            IntervalTree.LazySearchIterator search = blockTree.lazy_search(false);
            for (int i = 0; i < lines.size(); i++)
            {
                HorizontalLine line = (HorizontalLine)lines.get(i);
                // Blocks are searched within 2.5 times the line's largest thickness above and
                // below it. For example, a line at y 500..512 with thickness 12 searches 470..542.
                float margin = (float)(line.maxThickness * 2.5f);
                search.reset((float)(line.ypos() - margin), (float)(line.endypos() + margin));
                HorizontalTextBlock target = null;
                while (search.hasNext())
                {
                    IntervalTree.Node node = search.nextNode();
                    HorizontalTextBlock candidate = (HorizontalTextBlock)node.getValue();
                    // Bounded blocks belong to rectangles and never take free lines.
                    if (candidate.isBounded())
                    {
                        continue;
                    }
                    if (rule.AcceptsLine(line, candidate))
                    {
                        target = candidate;
                        break;
                    }
                }
                if (target != null)
                {
                    float oldHeight = target.height();
                    target.add(line);
                    // A taller block no longer fits its tree node, so it is removed and re-added
                    // under its new y range.
                    if (target.height() > oldHeight)
                    {
                        search.remove();
                        blockTree.Add(target.ypos(), target.endypos(), target);
                    }
                    continue;
                }
                if (theta == 0)
                {
                    HorizontalTextBlock.InitializeStatics();
                    block = new HorizontalTextBlock(line, tUnitEndYposComparator);
                }
                else
                {
                    RotationLayer.Initialize();
                    block = new RotationLayer(tUnitEndYposComparator, theta, origin, BlockLineMatcher.RotatorOf(blockLineMatcher));
                    ((RotationLayer)block).add(line);
                }
                blockTree.Add(block.ypos(), block.endypos(), block);
            }
            // A search over the full range returns every block left in the tree.
            search.reset(-2147483647f, 2147483647f);
            while (search.hasNext())
            {
                result.addChild((Block)search.next());
            }
            return result;
        }

        /// <summary>
        /// Splits units into lines in the order the iterator gives. Each unit is tested only
        /// against the current line, and a rejected unit starts a new line. The caller's sort order
        /// therefore decides which units can share a line.
        /// </summary>
        private LineList BuildLines(java.util.Iterator units, LineAttachRule rule)
        {
            LineList lines = new LineList();
            HorizontalLine line = null;
            while (units.hasNext())
            {
                TextUnitImpl unit = (TextUnitImpl)units.next();
                if (line == null)
                {
                    line = new HorizontalLine(unit);
                }
                else if (rule.AttachesUnit(unit, line))
                {
                    line.add(unit);
                }
                else
                {
                    lines.add(line);
                    line = new HorizontalLine(unit);
                }
            }
            lines.add(line);
            // When tracing, each line is recorded as a segment along its top edge.
            if (LAYOUT_TRACE)
            {
                for (int i = 0; i < lines.size(); i++)
                {
                    BaseLineImpl traced = lines.get(i);
                    GLine.InitializeStatics();
                    traceHorizLines.add(new GLine(((Region)traced).xpos(), ((Region)traced).ypos(), ((Region)traced).endxpos(), ((Region)traced).ypos()));
                }
            }
            return lines;
        }

        /// <summary>
        /// Sorts the lines by y and counts the rounded distance between each pair of consecutive
        /// lines that do not overlap vertically. The most frequent distance, scaled by 0.95, is the
        /// estimate. For example, distances 14, 14, 14 and 20 give 14 * 0.95 = 13.3. With no
        /// distances counted, the result is -0.95.
        /// </summary>
        private float EstimateLineSpacing(LineList lines)
        {
            lines.sort(tUnitVertComparator);
            BaseLineImpl previous = lines.size() <= 0 ? null : lines.get(0);
            IntMap spacingCounts = new IntMap(32);
            for (int i = 0; i < lines.size(); i++)
            {
                BaseLineImpl line = lines.get(i);
                // Overlapping lines, including the first line compared with itself, add no
                // distance; they only move the reference line forward.
                if (AbstractPage.doesOverlap(line.ypos(), line.endypos(), previous.ypos(), previous.endypos()))
                {
                    previous = line;
                    continue;
                }
                int spacing = java.lang.Math.round((float)(previous.ypos() - line.ypos()));
                int[] count = (int[])spacingCounts.get(spacing);
                if (count != null)
                {
                    count[0] = count[0] + 1;
                }
                else
                {
                    spacingCounts.put(spacing, new int[] { 1 });
                }
                previous = line;
            }
            int bestCount = 0;
            int bestSpacing = -1;
            java.util.Iterator entries = spacingCounts.entries();
            while (entries.hasNext())
            {
                IntMap.Entry entry = (IntMap.Entry)entries.next();
                int[] count = (int[])entry.getValue();
                // Only a strictly larger count replaces the best, so among ties the first entry
                // the map yields wins.
                if (count[0] > bestCount)
                {
                    bestCount = count[0];
                    bestSpacing = entry.getKey();
                }
            }
            return (float)(bestSpacing * 0.95f);
        }

        /// <summary>
        /// Reports whether the tree holds any table or vertical-text block, without descending into
        /// those. Along the way it appends the lines of every other leaf to lines, which
        /// isColumnValid measures afterwards.
        /// </summary>
        internal static bool ContainsTableBlocks(BlockList list, java.util.List lines)
        {
            bool found = false;
            for (int i = 0; i < list.getChildCnt(); i++)
            {
                BaseBlockImpl block = (BaseBlockImpl)list.getChild(i);
                if (block is Table || block is TextLineBlock)
                {
                    found = true;
                }
                else if (block.getChildCnt() > 0)
                {
                    found = ContainsTableBlocks(block.GetChildBlocks(), lines) || found;
                }
                else
                {
                    block.getAllLines(lines);
                }
            }
            return found;
        }

        /// <summary>
        /// Measures line spacing from the lines' own y positions.
        /// </summary>
        internal static float CalcLineSpacing(BaseLineImpl fromLine, BaseLineImpl toLine)
        {
            return CalcLineSpacing(fromLine.ypos(), toLine.ypos(), fromLine, toLine);
        }

        /// <summary>
        /// Recurses to the leaf blocks and appends the thickness of each of their lines; container
        /// blocks add nothing themselves.
        /// </summary>
        private void CollectLineThicknesses(BaseBlockImpl block, FloatList thicknesses)
        {
            if (block.getChildCnt() > 0)
            {
                for (int i = 0; i < block.getChildCnt(); i++)
                {
                    CollectLineThicknesses((BaseBlockImpl)block.getChild(i), thicknesses);
                }
                return;
            }
            for (int i = 0; i < block.getLineCnt(); i++)
            {
                thicknesses.add(((BaseLineImpl)(block.getLine(i))).thickness());
            }
        }

        /// <summary>
        /// Median thickness of all lines on both sides of a gap. An odd count takes the middle
        /// value, and an even count averages the two middle values; for example, 8, 10, 12, 14
        /// gives 11.
        /// </summary>
        private float MedianLineThickness(BlockList first, BlockList second)
        {
            FloatList thicknesses = new FloatList(128);
            for (int i = 0; i < first.getChildCnt(); i++)
            {
                CollectLineThicknesses((BaseBlockImpl)(first.getChild(i)), thicknesses);
            }
            for (int i = 0; i < second.getChildCnt(); i++)
            {
                CollectLineThicknesses((BaseBlockImpl)(second.getChild(i)), thicknesses);
            }
            thicknesses.sort();
            int size = thicknesses.size();
            if (size % 2 == 1)
            {
                return thicknesses.get(size / 2);
            }
            int middle = size / 2;
            return (float)((float)(thicknesses.get(middle) + thicknesses.get(middle - 1)) / 2);
        }

        /// <summary>
        /// Models the region's left and right edges as one-unit strips and asks for a vertical rule
        /// between them. This finds a rule running inside the region over its height.
        /// </summary>
        internal virtual Region FindEdgeGap(Region region)
        {
            return FindGapBetween(new RectImpl(region.xpos(), region.ypos(), (float)(region.xpos() + 1), region.endypos()), new RectImpl((float)(region.endxpos() - 1), region.ypos(), region.endxpos(), region.endypos()));
        }

        /// <summary>
        /// Returns the total unit count, the summed line spacing between rows, and the row count.
        /// Lines that belong to the same row are counted as one row.
        /// </summary>
        private FloatTriple MeasureLines(java.util.ArrayList lines, java.util.ArrayList rowBuffer, BlockLayout.ColumnGapRect gap, bool leftSide)
        {
            float unitCount = 0;
            float spacingTotal = 0;
            float lineCount = 0;
            HorizontalLine current = null;
            rowBuffer.clear();
            for (int i = 0; i < lines.size(); i++)
            {
                HorizontalLine previous = current;
                current = (HorizontalLine)lines.get(i);
                if (previous == null)
                {
                    lineCount = (float)(lineCount + 1);
                    rowBuffer.add(current);
                    continue;
                }
                // Lines overlapping by more than 50% vertically form one row. Units are summed for
                // a row when the next row starts or the lines run out, and spacing is added between
                // rows.
                if (!isOnSameLine(previous, current))
                {
                    java.util.Collections.sort(rowBuffer, xPosComparator);
                    for (int j = 0; j < rowBuffer.size(); j++)
                    {
                        HorizontalLine rowLine = (HorizontalLine)rowBuffer.get(j);
                        unitCount = (float)(unitCount + rowLine.getTextUnitCnt());
                    }
                    rowBuffer.clear();
                    spacingTotal = (float)(spacingTotal + CalcLineSpacing(previous, current));
                    lineCount = (float)(lineCount + 1);
                }
                rowBuffer.add(current);
            }
            for (int j = 0; j < rowBuffer.size(); j++)
            {
                unitCount = (float)(unitCount + ((HorizontalLine)rowBuffer.get(j)).getTextUnitCnt());
            }
            return new FloatTriple(unitCount, spacingTotal, lineCount);
        }

        /// <summary>
        /// A side reads as running text when it has at least 4 rows averaging at least 10 units per
        /// row. For example, 5 rows with 60 units average 12 and pass; 3 rows fail whatever their
        /// content.
        /// </summary>
        private bool IsTextColumn(FloatTriple stats)
        {
            if (stats.LineCount < 4)
            {
                return false;
            }
            if ((float)(stats.UnitCount / stats.LineCount) < 10)
            {
                return false;
            }
            return true;
        }

        private static bool IsNearlyEqual(float first, float second)
        {
            return BasePageImpl.isEqual(first, second, 0.5f);
        }

        /// <summary>
        /// A block is thin when its height and its average line thickness are both at most 1.5.
        /// </summary>
        private static bool IsThinBlock(BaseBlockImpl block)
        {
            return !(block.height() > 1.5f || block.getAvgLineThickness() > 1.5f);
        }

        internal static bool IsThinBlockCheck(BaseBlockImpl block)
        {
            return IsThinBlock(block);
        }

        internal static bool AreCoordinatesEqual(float first, float second)
        {
            return IsNearlyEqual(first, second);
        }

        internal static float GetLineSpaceFactor(BlockLayout layout)
        {
            return layout.lineSpaceFactor;
        }

        /// <summary>
        /// Each accessor from here through GetPageBorder returns the same mediaBox region.
        /// </summary>
        internal static Region GetPageBounds(BlockLayout layout)
        {
            return layout.mediaBox;
        }

        internal static Region GetPageArea(BlockLayout layout)
        {
            return layout.mediaBox;
        }

        internal static Region GetPageExtent(BlockLayout layout)
        {
            return layout.mediaBox;
        }

        internal static Region GetPageRegion(BlockLayout layout)
        {
            return layout.mediaBox;
        }

        internal static Region GetPageSize(BlockLayout layout)
        {
            return layout.mediaBox;
        }

        internal static Region GetPageFrame(BlockLayout layout)
        {
            return layout.mediaBox;
        }

        internal static Region GetPageLimits(BlockLayout layout)
        {
            return layout.mediaBox;
        }

        internal static Region GetPageOutline(BlockLayout layout)
        {
            return layout.mediaBox;
        }

        internal static Region GetPageSpan(BlockLayout layout)
        {
            return layout.mediaBox;
        }

        internal static Region GetPageBox(BlockLayout layout)
        {
            return layout.mediaBox;
        }

        internal static Region GetPageMargins(BlockLayout layout)
        {
            return layout.mediaBox;
        }

        internal static Region GetPageCanvas(BlockLayout layout)
        {
            return layout.mediaBox;
        }

        internal static Region GetPageSurface(BlockLayout layout)
        {
            return layout.mediaBox;
        }

        internal static Region GetPageRect(BlockLayout layout)
        {
            return layout.mediaBox;
        }

        internal static Region GetPageDimensions(BlockLayout layout)
        {
            return layout.mediaBox;
        }

        internal static Region GetPageCorners(BlockLayout layout)
        {
            return layout.mediaBox;
        }

        internal static Region GetPageTarget(BlockLayout layout)
        {
            return layout.mediaBox;
        }

        internal static Region GetPageFootprint(BlockLayout layout)
        {
            return layout.mediaBox;
        }

        internal static Region GetPageEnvelope(BlockLayout layout)
        {
            return layout.mediaBox;
        }

        internal static Region GetPageAperture(BlockLayout layout)
        {
            return layout.mediaBox;
        }

        internal static Region GetPageZone(BlockLayout layout)
        {
            return layout.mediaBox;
        }

        internal static Region GetPageBorder(BlockLayout layout)
        {
            return layout.mediaBox;
        }

        internal static float GetEstimatedLineSpacing(BlockLayout layout)
        {
            return layout.estimatedLineSpacing;
        }

        /// <summary>
        /// Builds blocks from vertical-text units. Units in list order join the current vertical
        /// line while BelongsToVerticalLine holds, and otherwise start a new one. Each line then
        /// joins the first existing TextLineBlock that accepts it, or starts its own block.
        /// </summary>
        private BlockList BuildVerticalBlocks(TextUnitList units)
        {
            if (units.Size() == 0)
            {
                return emptyBlocks;
            }
            LineList lines = new LineList();
            VerticalLine line = null;
            ResettableIterator it = units.GetIterator();
            while (it.hasNext())
            {
                TextUnitImpl unit = (TextUnitImpl)it.next();
                if (line != null && BelongsToVerticalLine(unit, line))
                {
                    line.add(unit);
                }
                else
                {
                    line = new VerticalLine(unit);
                    lines.add(line);
                }
            }
            // When tracing, each vertical line is recorded as a horizontal segment at its ypos.
            if (LAYOUT_TRACE)
            {
                java.util.Iterator traceIt = lines.iterator();
                while (traceIt.hasNext())
                {
                    line = (VerticalLine)traceIt.next();
                    GLine.InitializeStatics();
                    traceHorizLines.add(new GLine(line.xpos(), line.ypos(), line.endxpos(), line.ypos()));
                }
            }
            BlockList result = new BlockList();
            java.util.Iterator lineIt = lines.iterator();
            while (lineIt.hasNext())
            {
                line = (VerticalLine)lineIt.next();
                bool attached = false;
                for (int i = 0; i < result.getChildCnt(); i++)
                {
                    TextLineBlock block = (TextLineBlock)result.getChild(i);
                    if (BelongsToLineBlock(line, block))
                    {
                        block.add(line);
                        attached = true;
                        break;
                    }
                }
                if (attached)
                {
                    continue;
                }
                TextLineBlock.InitBaseBlock();
                TextLineBlock created = new TextLineBlock(xPosComparator);
                created.add(line);
                result.addChild(created);
            }
            return result;
        }

        /// <summary>
        /// Removes, bottom up and from the end, every leaf block without lines and every container
        /// left without children by the recursion. Table cells are kept even when empty.
        /// </summary>
        private void RemoveEmptyBlocks(BlockParent parent)
        {
            for (int i = parent.getChildCnt() - 1; i > -1; i += -1)
            {
                BaseBlockImpl block = (BaseBlockImpl)parent.getChild(i);
                if (block.getChildCnt() > 0)
                {
                    RemoveEmptyBlocks(block);
                    if (block.getChildCnt() == 0 && !block.isType(BaseBlockImpl.TYPE_TABLE_CELL))
                    {
                        parent.removeChild(i);
                    }
                }
                else if (block.getLineCnt() == 0 && !block.isType(BaseBlockImpl.TYPE_TABLE_CELL))
                {
                    parent.removeChild(i);
                }
            }
        }

        /// <summary>
        /// Repeatedly takes the last block in list and grows its group of border-sharing
        /// neighbours. A group too small for the configured cell count, or not densely packed,
        /// releases only that last block to result. A dense group without any lines is discarded. A
        /// dense group with content becomes one TableImpl. Every pass removes at least the last
        /// block, so the loop ends.
        /// </summary>
        private BlockList DetectTables(BlockList list)
        {
            BlockList result = new BlockList(list.size());
            IntList group = new IntList(list.size());
            IntMask visited = new IntMask(list.size());
            int[] lineCount = new int[1];
            int last;
            while ((last = list.size() - 1) > -1)
            {
                CollectAdjacentBlocks(last, list, group, visited, lineCount);
                if (group.size() < config.getMinTableCellCount() || !IsDenselyPacked(list, group))
                {
                    result.addChild(list.removeChild(last));
                    continue;
                }
                // Sorted ascending and removed from the highest index down, so the indexes still
                // to be removed stay valid.
                group.sort();
                if (lineCount[0] == 0)
                {
                    if (LOG_DEBUG)
                    {
                        log.debug("Ignoring " + group.size() + " bounded blocks that hold no content (" + pdfName + ", " + getPageNumber() + ")");
                    }
                    for (int i = group.size() - 1; i > -1; i += -1)
                    {
                        list.removeChild(group.get(i));
                    }
                    continue;
                }
                TableImpl.Initialize();
                TableImpl table = new TableImpl(tUnitEndYposComparator, tUnitEndYposComparator, xPosComparator);
                for (int i = group.size() - 1; i > -1; i += -1)
                {
                    table.addChild(list.removeChild(group.get(i)));
                }
                result.addChild(table);
            }
            return result;
        }

        private bool SpansPartitions(Region region)
        {
            for (int i = 0; i < this.columnPartitions.size(); i++)
            {
                // At least one partition must lie strictly inside the gap. For example, with a
                // partition at 306 the gap 290..320 passes and 310..340 does not. With no
                // partitions every gap passes.
                if (region.xpos() < this.columnPartitions.get(i) && this.columnPartitions.get(i) < region.endxpos())
                {
                    return true;
                }
            }
            return this.columnPartitions.size() == 0;
        }

        /// <summary>
        /// Moves from parent to target every block ending before the gap's midline that overlaps
        /// the gap vertically. Scanning from the end keeps the removals from shifting blocks that
        /// have not been visited yet.
        /// </summary>
        private void MoveBlocksLeftOf(BlockLayout.ColumnGapRect gap, BlockParent parent, BlockParent target)
        {
            for (int i = parent.getChildCnt() - 1; i > -1; i += -1)
            {
                BaseBlockImpl block = (BaseBlockImpl)parent.getChild(i);
                if (block.endxpos() < gap.midline() && AbstractPage.doesOverlap(block.ypos(), block.endypos(), gap.ypos(), gap.endypos()))
                {
                    target.addChild(block);
                    parent.removeChild(i);
                }
            }
        }

        /// <summary>
        /// Builds the vertical stretch between the two regions and their shared x range, shrunk by
        /// 0.001 at both ends so blocks that merely touch do not count. It then reports whether
        /// NeighborBlockFilter accepts any block in that window.
        /// </summary>
        private bool HasBlockAcross(IntervalTree tree, Region first, Region second)
        {
            float gapStart;
            float gapEnd;
            if (first.endypos() < second.endypos())
            {
                gapStart = second.ypos();
                gapEnd = first.endypos();
            }
            else
            {
                gapStart = first.ypos();
                gapEnd = second.endypos();
            }
            return !(null == tree.first_match((float)(Math.Max(first.xpos(), second.xpos()) + 0.001f), (float)(Math.Min(first.endxpos(), second.endxpos()) - 0.001f), new NeighborBlockFilter(this, first, second, gapStart, gapEnd)));
        }

        /// <summary>
        /// Runs the full layout once. Rule lines and rectangles are cleaned and indexed before
        /// blocks are built, because extraction, merging, region grouping and column search all
        /// look for rules. With no horizontal units, the result is an empty block list.
        /// </summary>
        private void BuildLayout()
        {
            if (horizontalUnits.Size() == 0)
            {
                blocks = new BlockList();
                return;
            }
            if (LAYOUT_TRACE)
            {
                traceRects.AddAll(horizontalUnits);
                if (verticalUnits != null)
                {
                    traceRects.AddAll(verticalUnits);
                }
            }
            // Collinear rule pieces are joined before they are indexed, so one drawn line counts
            // as one rule.
            MergeRuleLines();
            // Deduplicated before and after adding the rectangles from RectMerger, because merged
            // rectangles can coincide with rectangles already stored.
            rectStore = RemoveDuplicateRects(rectStore);
            rectStore.AddAll(new RectMerger(this).BuildRects());
            rectStore = RemoveDuplicateRects(rectStore);
            // Ascending area lets the smallest enclosing rectangle claim each unit in
            // ExtractBoundedBlocks.
            rectStore.Sort(new RectImpl.AreaComparator());
            // FindRule and FindGap depend on this tree from here on.
            BuildHorizontalRuleTree();
            blocks = BuildBlocks(horizontalUnits);
            if (verticalUnits != null)
            {
                blocks.addChildren(BuildVerticalBlocks(verticalUnits));
            }
            MergeOverlappingBlocks(blocks, new java.util.HashSet());
            JoinAllLines(blocks);
            if (this.buildRegions())
            {
                GroupRegions();
            }
            bool normalized = false;
            // Unless most text is rotated, rotation layers are denormalized now, before column
            // search; otherwise that happens after ordering.
            if (hasRotatedText && !mostlyRotated)
            {
                NormalizeRotations(blocks, false, (int)mediaBox.width(), (int)mediaBox.height());
                normalized = true;
            }
            if (this.detectColumns())
            {
                HorizontalTextBlock.InitializeStatics();
                // Page-edge blocks that FindColumns appends and removes around its gap search.
                leftEdge = new HorizontalTextBlock(tUnitEndYposComparator, new RectImpl(0, 0, 1, (int)mediaBox.height()));
                HorizontalTextBlock.InitializeStatics();
                rightEdge = new HorizontalTextBlock(tUnitEndYposComparator, new RectImpl((int)mediaBox.width() - 1, 0, (int)mediaBox.width(), (int)mediaBox.height()));
                FindColumns(blocks, new RectImpl());
            }
            RemoveEmptyBlocks(blocks);
            // Merging left the rule lists sorted along the other axis; they are re-sorted by y and
            // by x respectively.
            java.util.Collections.sort(glines_horiz, new GLine.GLineYPosComparator());
            java.util.Collections.sort(glines_vert, new GLine.GLineXPosComparator());
            // Scratch buffers shared by the whole OrderBlocks recursion.
            OrderBlocks(blocks, new BlockList(64), new IntMask(64));
            if (hasRotatedText && !normalized)
            {
                NormalizeRotations(blocks, false, (int)mediaBox.width(), (int)mediaBox.height());
            }
            // Layout blocks made by GroupRegions are flattened last, after their contents were
            // ordered as units.
            UnrollLayoutBlocks(blocks);
        }

        /// <summary>
        /// Inclusive comparison, so a unit that only touches the line's edge still overlaps it.
        /// </summary>
        private static bool OverlapsHorizontally(TextUnitImpl unit, VerticalLine line)
        {
            return unit.xpos() <= line.endxpos() && unit.endxpos() >= line.xpos();
        }

        /// <summary>
        /// Equal thicknesses are used as they are. Otherwise the thinner one is used unless the
        /// thicker is at least four times as large. For example, 10 and 12 give 10, and 2 and 12
        /// give 12.
        /// </summary>
        private static float EffectiveLineThickness(BaseLineImpl first, BaseLineImpl second)
        {
            float firstThickness = first.thickness();
            float secondThickness = second.thickness();
            if (firstThickness == secondThickness)
            {
                return firstThickness;
            }
            float thinner = Math.Min(firstThickness, secondThickness);
            float thicker = Math.Max(firstThickness, secondThickness);
            return !((float)(thinner * 4) > thicker) ? thicker : thinner;
        }

        /// <summary>
        /// Lets a subclass skip GroupRegions.
        /// </summary>
        protected internal virtual bool buildRegions()
        {
            return true;
        }

        /// <summary>
        /// Splits the top-level blocks into regions at ruled breaks. Blocks sorted by y are walked
        /// until a large vertical break of at least 4 line steps is found between neighbours. If a
        /// horizontal rule lies across that break, every block before it is split off into a region
        /// and the walk restarts from the first block. The first break without a rule ends
        /// grouping. The regions are appended after the remaining blocks.
        /// </summary>
        private void GroupRegions()
        {
            blocks.sortChildren(tUnitVertComparator);
            BaseBlockImpl current = null;
            BaseLineImpl lastLine = null;
            BlockList regions = new BlockList();
            for (int i = 0; i < blocks.getChildCnt(); i++)
            {
                BaseBlockImpl previous = current;
                current = (BaseBlockImpl)blocks.getChild(i);
                if (previous == null)
                {
                    continue;
                }
                BaseLineImpl line = previous.getLastLine();
                if (line != null)
                {
                    lastLine = line;
                }
                if (lastLine == null)
                {
                    continue;
                }
                // For example, last line y 600 with height 12 and current ending at 500 give toY
                // 488. With ascent 9 and thickness 12, the spacing is (112 - 9) / 12 + 1 ≈ 9.6,
                // which is enough.
                if (!AbstractPage.doesOverlap(previous.ypos(), previous.endypos(), current.ypos(), current.endypos()) && CalcLineSpacing(lastLine.ypos(), (float)(current.endypos() - lastLine.height()), lastLine, lastLine) >= 4)
                {
                    bool overlapped = false;
                    for (int j = i + 1; j < blocks.getChildCnt(); j++)
                    {
                        BaseBlockImpl other = (BaseBlockImpl)blocks.getChild(j);
                        // A later block overlapping current and starting before it means the break
                        // is not clean, so no split happens here.
                        if (AbstractPage.doesOverlap(other.ypos(), other.endypos(), current.ypos(), current.endypos()) && other.ypos() < current.ypos())
                        {
                            overlapped = true;
                            break;
                        }
                    }
                    if (overlapped)
                    {
                        continue;
                    }
                    float top = current.endypos();
                    float bottom = previous.ypos();
                    if (null == FindRule(Math.Max(current.xpos(), previous.xpos()), Math.Min(current.endxpos(), previous.endxpos()), top, bottom, false))
                    {
                        break;
                    }
                    // A single block before the break is moved as it is; several are wrapped in
                    // one LayoutBlock, which UnrollLayoutBlocks later flattens.
                    if (i == 1)
                    {
                        regions.addChild(previous);
                        blocks.removeChild(0);
                    }
                    else
                    {
                        LayoutBlock region = new LayoutBlock(this);
                        for (int j = i - 1; j > -1; j += -1)
                        {
                            region.addChild(blocks.removeChild(j));
                        }
                        regions.addChild(region);
                    }
                    // Resetting i to -1 and current to null restarts the walk at index 0 on the
                    // shortened list.
                    i = -1;
                    lastLine = null;
                    current = null;
                }
            }
            blocks.addChildren(regions);
        }

        /// <summary>
        /// Without rotated text, units are sorted by arrival order and built in one pass. Otherwise
        /// they are sorted with the rotation comparator and cut into runs, and each run is sorted
        /// by arrival order and built at its own angle. A new run starts when a unit's theta
        /// exceeds the current run's first theta by more than 5; for example, 0, 0, 3, 90, 92 gives
        /// two runs, 0..3 and 90..92.
        /// </summary>
        private BlockList BuildTextBlocks(TextUnitList units)
        {
            if (units.Size() == 0)
            {
                return emptyBlocks;
            }
            if (!hasRotatedText)
            {
                units.Sort(outputOrderComparator);
                return BuildBlocksFromUnits(units.GetIterator(), lineAttachRule, 0);
            }
            java.util.ArrayList groups = new java.util.ArrayList();
            units.Sort(rotationComparator);
            float nextTheta = -2147483647;
            int start = -1;
            for (int i = 0; i < units.Size(); i++)
            {
                TextUnitImpl unit = units.ItemAt(i);
                if (unit.getTheta() > nextTheta)
                {
                    if (start > -1)
                    {
                        // A group is recorded with its start index, its end index and the theta of
                        // its first unit.
                        groups.add(new ColumnGapRect2(this, start, i, units.ItemAt(start).getTheta()));
                    }
                    start = i;
                    nextTheta = (float)(unit.getTheta() + 5f);
                }
            }
            groups.add(new ColumnGapRect2(this, start, units.Size(), units.ItemAt(start).getTheta()));
            BlockList result = new BlockList();
            // Groups are built from the last one to the first, and their blocks are added in that
            // order.
            for (int i = groups.size() - 1; i > -1; i += -1)
            {
                ColumnGapRect2 group = (ColumnGapRect2)groups.get(i);
                // mostlyRotated becomes true, and then stays true, when a group whose Gap
                // magnitude exceeds 2.5 spans more than three quarters of all units.
                if (!mostlyRotated && Math.Abs(group.Gap) > 2.5f)
                {
                    mostlyRotated = group.Count - group.Start > (float)(0.75f * units.Size());
                }
                units.SortRange(group.Start, group.Count, outputOrderComparator);
                float theta = units.ItemAt(group.Start).getTheta();
                // The run's theta is truncated to an int for the rotation layer.
                result.addChildren(BuildBlocksFromUnits(units.GetRangeIterator(group.Start, group.Count), lineAttachRule, (int)theta));
            }
            return result;
        }

        /// <summary>
        /// Bounded blocks and tables are measured from their end; other blocks from their first
        /// line's ypos, or from their end when they have no lines.
        /// </summary>
        private static float GetSeparatorY(BaseBlockImpl block)
        {
            if (block.isBounded() || block is Table)
            {
                return block.endypos();
            }
            BaseLineImpl firstLine = block.getFirstLine();
            return firstLine != null ? ((Region)firstLine).ypos() : block.endypos();
        }

        /// <summary>
        /// Sums the total line count of every block in the list, including nested blocks.
        /// </summary>
        private int CountLines(BlockList list)
        {
            int total = 0;
            for (int i = 0; i < list.size(); i++)
            {
                total += ((BaseBlockImpl)list.getChild(i)).getTotalLineCnt();
            }
            return total;
        }

        /// <summary>
        /// Joins rule pieces that continue each other. Horizontal lines are sorted by x; each line
        /// absorbs later lines that start within 2 of its end and lie within 2 of its y, and its x2
        /// grows to theirs. The inner scan stops at the first line starting more than 2 past the
        /// end. For example, 10..100 at y 50 and 101..200 at y 51 become 10..200. Vertical lines
        /// are handled the same way along y.
        /// </summary>
        private void MergeRuleLines()
        {
            int count = glines_horiz.size();
            if (count > 1)
            {
                java.util.Collections.sort(glines_horiz, new GLine.GLineXPosComparator());
                for (int i = 0; i < count; i++)
                {
                    GLine line = (GLine)glines_horiz.get(i);
                    for (int j = i + 1; j < count; )
                    {
                        GLine other = (GLine)glines_horiz.get(j);
                        if ((float)(other.x1() - line.x2()) > 2)
                        {
                            break;
                        }
                        if (Math.Abs((float)(line.ypos() - other.ypos())) <= 2)
                        {
                            if (other.x2() > line.x2())
                            {
                                line.setx2(other.x2());
                            }
                            // The absorbed line is removed and j stays put, so the next line
                            // slides into position j.
                            glines_horiz.remove(j);
                            count += -1;
                        }
                        else
                        {
                            j++;
                        }
                    }
                }
            }
            count = glines_vert.size();
            if (count > 1)
            {
                java.util.Collections.sort(glines_vert, new GLine.GLineYPosComparator());
                for (int i = 0; i < count; i++)
                {
                    GLine line = (GLine)glines_vert.get(i);
                    for (int j = i + 1; j < count; )
                    {
                        GLine other = (GLine)glines_vert.get(j);
                        if ((float)(other.ypos() - line.endypos()) > 2)
                        {
                            break;
                        }
                        if (Math.Abs((float)(line.xpos() - other.xpos())) <= 2)
                        {
                            if (other.endypos() > line.endypos())
                            {
                                line.sety1(other.y1());
                            }
                            glines_vert.remove(j);
                            count += -1;
                        }
                        else
                        {
                            j++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lets a subclass override whether FindColumns runs.
        /// </summary>
        protected internal virtual bool detectColumns()
        {
            return columnDetection;
        }

        /// <summary>
        /// Rebuilt from scratch on every call. It holds every stored rectangle and every horizontal
        /// rule line, keyed by x range.
        /// </summary>
        private void BuildHorizontalRuleTree()
        {
            horizontalRuleTree = new IntervalTree();
            int count = rectStore.Count();
            for (int i = 0; i < count; i++)
            {
                RectImpl rect = rectStore.Get(i);
                horizontalRuleTree.Add(((Region)rect).xpos(), ((Region)rect).endxpos(), rect);
            }
            count = glines_horiz.size();
            for (int i = 0; i < count; i++)
            {
                Region line = (Region)glines_horiz.get(i);
                horizontalRuleTree.Add(line.xpos(), line.endxpos(), line);
            }
        }

        /// <summary>
        /// Same content as the horizontal tree but keyed by y range, using vertical rule lines. It
        /// is built on demand by FindGapBetween.
        /// </summary>
        private void BuildVerticalRuleTree()
        {
            verticalRuleTree = new IntervalTree();
            int count = rectStore.Count();
            for (int i = 0; i < count; i++)
            {
                RectImpl rect = rectStore.Get(i);
                verticalRuleTree.Add(((Region)rect).ypos(), ((Region)rect).endypos(), rect);
            }
            count = glines_vert.size();
            for (int i = 0; i < count; i++)
            {
                Region line = (Region)glines_vert.get(i);
                verticalRuleTree.Add(line.ypos(), line.endypos(), line);
            }
        }

        /// <summary>
        /// Untyped access to the horizontal unit list. The setter casts, so any value other than a
        /// TextUnitList or null throws.
        /// </summary>
        protected internal object outputs
        {
            get
            {
                return horizontalUnits;
            }
            set
            {
                horizontalUnits = (TextUnitList)value;
            }
        }

        /// <summary>
        /// Untyped access to the rectangle store, with the same casting setter.
        /// </summary>
        protected internal object rects
        {
            get
            {
                return rectStore;
            }
            set
            {
                rectStore = (RectList)value;
            }
        }

        internal static java.util.Comparator GetXPosComparator(BlockLayout layout)
        {
            return layout.xPosComparator;
        }

        /// <summary>
        /// Merges overlapping horizontal blocks directly, without the usual merge order. Each block
        /// with a nonzero merge kind absorbs the lines of every other child that canMerge with it,
        /// overlaps it vertically and has no vertical rule between them; the absorbed child is then
        /// removed. A rotation layer that is not normalized is normalized for the duration, then
        /// denormalized again.
        /// </summary>
        public virtual void forceMergeHorizBlocks(BlockParent bp)
        {
            bool normalize = bp is RotationLayer && !((RotationLayer)bp).isNormalized();
            if (normalize)
            {
                SetRotationNormalized((RotationLayer)bp, (RotationLayer)bp, true, (int)mediaBox.width(), (int)mediaBox.height());
            }
            int count = bp.getChildCnt();
            for (int i = 0; i < count; i++)
            {
                BaseBlockImpl block = (BaseBlockImpl)bp.getChild(i);
                if (block.GetMergeKind() == 0)
                {
                    continue;
                }
                for (int j = 0; j < count; j++)
                {
                    if (j == i)
                    {
                        continue;
                    }
                    BaseBlockImpl other = (BaseBlockImpl)bp.getChild(j);
                    if (!other.canMerge(block))
                    {
                        continue;
                    }
                    if (AbstractPage.doesOverlap(block.ypos(), block.endypos(), other.ypos(), other.endypos()) && FindGapBetween(block, other) == null)
                    {
                        // The lines are joined right away, so the merged block's line structure is
                        // complete before the next comparison.
                        block.AddLinesFrom(other);
                        block.joinLines();
                        bp.removeChild(j);
                        count += -1;
                        // Removing a child before i shifts block down one place. For example, with
                        // i 3 and j 1, block moves to index 2, i becomes 2, and j repeats index 1.
                        if (j < i)
                        {
                            i += -1;
                        }
                        j += -1;
                    }
                }
            }
            if (normalize)
            {
                SetRotationNormalized((RotationLayer)bp, (RotationLayer)bp, false, (int)mediaBox.width(), (int)mediaBox.height());
            }
        }

        /// <summary>
        /// Lazily built on the first underline or strike-through query. Later changes to rectStore
        /// are not reflected.
        /// </summary>
        private java.util.Set GetBoundaryLines()
        {
            if (boundaryLines == null)
            {
                boundaryLines = new java.util.HashSet();
                for (int i = 0; i < rectStore.Count(); i++)
                {
                    if (rectStore.Get(i) is LineBoundedRect)
                    {
                        LineBoundedRect rect = (LineBoundedRect)rectStore.Get(i);
                        boundaryLines.add(rect.Bottom());
                        boundaryLines.add(rect.Top());
                        boundaryLines.add(rect.Left());
                        boundaryLines.add(rect.Right());
                    }
                }
            }
            return boundaryLines;
        }

        /// <summary>
        /// A subclass can change how far, in line thicknesses, vertical text may be spaced and
        /// still form one line.
        /// </summary>
        protected internal virtual float getCharLineSpaceFactor()
        {
            return 1.75f;
        }

        /// <summary>
        /// A gap separates columns only when both sides have lines and the gap is at least a
        /// quarter of the median line thickness on both sides. A vertical rule inside the gap
        /// confirms it outright. Otherwise every side with measurable lines must read as running
        /// text. Tables or vertical text on both sides also pass, as long as the left side's text,
        /// if any, already qualified.
        /// </summary>
        public virtual bool isColumnValid(BlockLayout.ColumnGapRect gap, BlockList leftBlocks, BlockList rightBlocks)
        {
            if (CountLines(leftBlocks) == 0 || CountLines(rightBlocks) == 0)
            {
                return false;
            }
            if (gap.width() < (float)(MedianLineThickness(leftBlocks, rightBlocks) / 4f))
            {
                return false;
            }
            if (FindEdgeGap(gap) != null)
            {
                return true;
            }
            java.util.ArrayList leftLines = new java.util.ArrayList(32);
            java.util.ArrayList rightLines = new java.util.ArrayList(32);
            java.util.ArrayList rowBuffer = new java.util.ArrayList(16);
            // ContainsTableBlocks also fills leftLines, so it must run before those lines are
            // measured.
            bool leftHasTables = ContainsTableBlocks(leftBlocks, leftLines);
            FloatTriple stats;
            if (leftLines.size() > 0)
            {
                java.util.Collections.sort(leftLines, tUnitVertComparator);
                stats = MeasureLines(leftLines, rowBuffer, gap, true);
                if (!IsTextColumn(stats))
                {
                    return false;
                }
            }
            if (ContainsTableBlocks(rightBlocks, rightLines) && leftHasTables)
            {
                return true;
            }
            if (rightLines.size() > 0)
            {
                java.util.Collections.sort(rightLines, tUnitVertComparator);
                stats = MeasureLines(rightLines, rowBuffer, gap, false);
                if (!IsTextColumn(stats))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Two spans are on the same line when their overlap percentage exceeds 50%.
        /// </summary>
        public static bool isOnSameLine(float f1, float f2, float f3, float f4)
        {
            return AbstractPage.calcOverlapPct(f1, f2, f3, f4) > 0.5f;
        }

        public static bool isOnSameLine(Line l1, Line l2)
        {
            return isOnSameLine(l1.ypos(), l1.endypos(), l2.ypos(), l2.endypos());
        }

        /// <summary>
        /// Keeps rule lines longer than 4 that the bucketer admits, filed by direction. Diagonal
        /// lines are dropped.
        /// </summary>
        public override void line(GLine gl)
        {
            if (gl.length() <= 4)
            {
                return;
            }
            int type = gl.type();
            if (type == GLine.TYPE_HORIZ)
            {
                if (lineBucketer.Admit(gl, this))
                {
                    glines_horiz.add(gl);
                    return;
                }
                if (LOG_DEBUG)
                {
                    log.debug("Skipping line; could not be bucketed: " + gl + " (" + pdfName + ')');
                }
                return;
            }
            if (type == GLine.TYPE_VERT)
            {
                if (lineBucketer.Admit(gl, this))
                {
                    glines_vert.add(gl);
                    return;
                }
                if (LOG_DEBUG)
                {
                    log.debug("Skipping line; could not be bucketed: " + gl + " (" + pdfName + ')');
                }
                return;
            }
            if (LOG_DEBUG)
            {
                log.debug("Skipping line, diagonal: " + gl + " (" + pdfName + ')');
            }
        }

        /// <summary>
        /// Returns this page when every block lies inside the region. Otherwise it returns a new
        /// layout holding the rectangles inside the region, the rule lines crossing it and cropped
        /// copies of the intersecting blocks. The rectangles and lines are shared by reference, and
        /// blocks whose crop returns null are dropped.
        /// </summary>
        public override Page crop(Region r)
        {
            bool contained = true;
            for (int i = 0; i < blocks.size(); i++)
            {
                if (!RTree.contains(r, blocks.getChild(i)))
                {
                    contained = false;
                    break;
                }
            }
            if (contained)
            {
                return this;
            }
            BlockLayout cropped = new BlockLayout();
            cropped.blocks = new BlockList();
            for (int i = 0; i < rectStore.Count(); i++)
            {
                if (RTree.contains(r, rectStore.Get(i)))
                {
                    cropped.rectStore.Add(rectStore.Get(i));
                }
            }
            for (int i = 0; i < glines_vert.size(); i++)
            {
                GLine gline = (GLine)glines_vert.get(i);
                if (RTree.intersects(r, gline))
                {
                    cropped.glines_vert.add(gline);
                }
            }
            for (int i = 0; i < glines_horiz.size(); i++)
            {
                GLine gline = (GLine)glines_horiz.get(i);
                if (RTree.intersects(r, gline))
                {
                    cropped.glines_horiz.add(gline);
                }
            }
            for (int i = 0; i < blocks.size(); i++)
            {
                BaseBlockImpl block = (BaseBlockImpl)blocks.getChild(i);
                if (RTree.intersects(r, block))
                {
                    block = (BaseBlockImpl)block.crop(r);
                    if (block != null)
                    {
                        cropped.blocks.addChild(block);
                    }
                }
            }
            return cropped;
        }

        /// <summary>
        /// The named constants add evenly spaced positions, using integer division of the page
        /// width; any other value is taken as a position itself. For example, width 612 gives 306
        /// for halves, 204 and 408 for thirds, and 153, 306 and 459 for quarters.
        /// </summary>
        public override void addColumnPartition(int i)
        {
            switch (i)
            {
                case Page.COLUMN_POSITION_HALVES:
                    this.columnPartitions.add(getPageWidth() / 2);
                    break;
                case Page.COLUMN_POSITION_QUARTERS:
                    this.columnPartitions.add(getPageWidth() / 4);
                    this.columnPartitions.add(2 * getPageWidth() / 4);
                    this.columnPartitions.add(3 * getPageWidth() / 4);
                    break;
                case Page.COLUMN_POSITION_THIRDS:
                    this.columnPartitions.add(getPageWidth() / 3);
                    this.columnPartitions.add(2 * getPageWidth() / 3);
                    break;
                default:
                    this.columnPartitions.add(i);
                    break;
            }
        }

        /// <summary>
        /// Rectangles thin in one direction become rule lines through their middle, and those at
        /// most 4 in both directions are dropped. Rectangles larger than the page are stored
        /// without asking the bucketer. Others must be admitted and may be absorbed into the
        /// previously stored rectangle. For example, x 100..300, y 50..52 becomes a horizontal line
        /// at y 51.
        /// </summary>
        public override void rect(RectImpl ri)
        {
            ri.normalize();
            float height = Math.Abs(ri.height());
            float width = Math.Abs(ri.width());
            if (height <= 4)
            {
                if (width <= 4)
                {
                    return;
                }
                float middleY = (float)(Math.Min(ri.y, ri.y2) + (float)(height / 2));
                GLine.InitializeStatics();
                this.line(new GLine(ri.x, middleY, ri.x2, middleY));
                return;
            }
            if (width <= 4)
            {
                float middleX = (float)(Math.Min(ri.x, ri.x2) + (float)(width / 2));
                GLine.InitializeStatics();
                this.line(new GLine(middleX, ri.y, middleX, ri.y2));
                return;
            }
            if (ri.width() > getPageWidth() || ri.height() > getPageHeight())
            {
                rectStore.Add(ri);
                return;
            }
            if (lineBucketer.Admit(ri, this))
            {
                // Only the most recently stored rectangle is offered the chance to expand over the
                // new one.
                if (rectStore.Count() > 0 && rectStore.Get(rectStore.Count() - 1).expandOn(ri))
                {
                    return;
                }
                rectStore.Add(ri);
                return;
            }
            if (LOG_DEBUG)
            {
                log.debug("Skipping rect; could not be bucketed: " + ri + " (" + pdfName + ')');
            }
        }

        /// <summary>
        /// Stored as given.
        /// </summary>
        public override void path(java.awt.geom.GeneralPath gp)
        {
            paths.add(gp);
        }

        /// <summary>
        /// Every unit gets its arrival number before being filed, so the two lists can be merged
        /// back into arrival order. A nonzero theta sets hasRotatedText for good.
        /// </summary>
        public override void add(TextUnitImpl tui)
        {
            tui.outputOrder = outputCounter.nextInt();
            if (!hasRotatedText)
            {
                hasRotatedText = !(tui.getTheta() == 0.0f);
            }
            if (tui.GetFontMapping().isHorizontal())
            {
                horizontalUnits.Add(tui);
            }
            else
            {
                if (verticalUnits == null)
                {
                    verticalUnits = new TextUnitList(128);
                }
                verticalUnits.Add(tui);
            }
        }

        /// <summary>
        /// Removes each given rule line from the list for its direction and each rectangle from
        /// rectStore. Diagonal lines and other shapes are ignored. The rule trees and boundary set
        /// are not rebuilt.
        /// </summary>
        internal virtual void RemoveShapes(java.util.List shapes)
        {
            java.util.Iterator it = shapes.iterator();
            while (it.hasNext())
            {
                object shape = it.next();
                if (shape is GLine)
                {
                    GLine gline = (GLine)shape;
                    int type = gline.type();
                    if (type == GLine.TYPE_HORIZ)
                    {
                        glines_horiz.remove(shape);
                        continue;
                    }
                    if (type == GLine.TYPE_VERT)
                    {
                        glines_vert.remove(shape);
                    }
                }
                else if (shape is Rectangle)
                {
                    rectStore.Remove((RectImpl)shape);
                }
            }
        }

        /// <summary>
        /// Null until a layout has been built.
        /// </summary>
        public virtual BlockList getBlockList()
        {
            return blocks;
        }

        public virtual java.util.List getBlocks()
        {
            return blocks.asList();
        }

        /// <summary>
        /// Builds the layout on first use, under the page lock, so concurrent callers build it
        /// once; the page itself serves as the block parent.
        /// </summary>
        public override BlockParent getTextContent()
        {
            lock (this)
            {
                if (blocks == null)
                {
                    BuildLayout();
                }
                return this;
            }
        }

        /// <summary>
        /// Returns a new rectangle bounding both regions.
        /// </summary>
        internal virtual Region UnionRegions(Region first, Region second)
        {
            return new RectImpl(Math.Min(first.xpos(), second.xpos()), Math.Min(first.ypos(), second.ypos()), Math.Max(first.endxpos(), second.endxpos()), Math.Max(first.endypos(), second.endypos()));
        }

        /// <summary>
        /// Builds a layout on the first call: the light one for visual output targets, the full one
        /// otherwise. Whichever runs first is kept, and later calls reuse it.
        /// </summary>
        public sealed override void pipe(OutputHandler oh)
        {
            lock (this)
            {
                if (blocks == null)
                {
                    if (oh is VisualOutputTarget)
                    {
                        LayoutForVisualOutput();
                    }
                    else
                    {
                        BuildLayout();
                    }
                }
                WritePage(oh, LayoutParameters.DEFAULT_PARAMETERS);
            }
        }

        /// <summary>
        /// Writes bbi's child blocks, then bbi's own lines with breaks between them. Horizontal
        /// lines are spaced by y, or by line-break origin inside a rotation layer. Vertical lines
        /// are spaced by x. Unrotated horizontal lines are also indented by their offset from the
        /// block's left edge.
        /// </summary>
        public static void writeBlock(BaseBlockImpl bbi, OutputHandler oh, LayoutParameters lp)
        {
            WriteBlocks(bbi, oh, lp);
            BaseLineImpl current = null;
            bool horizontal = bbi is HorizontalTextBlock;
            for (int i = 0; i < bbi.getLineCnt(); i++)
            {
                BaseLineImpl previous = current;
                current = (BaseLineImpl)bbi.getLine(i);
                if (previous != null)
                {
                    if (horizontal)
                    {
                        if (bbi is RotationLayer)
                        {
                            WriteLinebreaksBetween(previous.head().getLinebreakOrigin((RotationLayer)bbi), current.head().getLinebreakOrigin((RotationLayer)bbi), previous, current, oh, lp, true);
                        }
                        else
                        {
                            WriteLinebreaksBetween(previous.ypos(), current.ypos(), previous, current, oh, lp, true);
                        }
                    }
                    else
                    {
                        // Vertical text is spaced by x, measured from the current line to the
                        // previous one.
                        WriteLinebreaksBetween(current.xpos(), previous.xpos(), previous, current, oh, lp, true);
                    }
                }
                if (horizontal && !(bbi is RotationLayer))
                {
                    BasePageImpl.writeWhitespace((float)(current.xpos() - bbi.xpos()), ((HorizontalLine)current).GetSpaceThreshold(), ((HorizontalLine)current).GetSpaceThreshold(), 50, oh);
                }
                current.pipe(oh, lp);
            }
        }

        public static int writeLineBreaks(BaseBlockImpl bbi1, BaseBlockImpl bbi2, OutputHandler oh)
        {
            return WriteBlockSeparator(bbi1, bbi2, oh, LayoutParameters.DEFAULT_PARAMETERS);
        }

        /// <summary>
        /// Copies or moves the blocks lying between the midlines of two gaps that overlap both gaps
        /// vertically. Iterating from the end keeps the removals safe when remove is set.
        /// </summary>
        internal static void CollectBlocksBetween(BlockLayout.ColumnGapRect leftGap, BlockLayout.ColumnGapRect rightGap, BlockParent parent, BlockParent target, bool remove)
        {
            for (int i = parent.getChildCnt() - 1; i > -1; i += -1)
            {
                BaseBlockImpl block = (BaseBlockImpl)parent.getChild(i);
                if (block.xpos() >= leftGap.midline() && block.endxpos() <= rightGap.midline() && AbstractPage.doesOverlap(block.ypos(), block.endypos(), leftGap.ypos(), leftGap.endypos()) && AbstractPage.doesOverlap(block.ypos(), block.endypos(), rightGap.ypos(), rightGap.endypos()))
                {
                    target.addChild(block);
                    if (remove)
                    {
                        parent.removeChild(i);
                    }
                }
            }
        }

        /// <summary>
        /// The page exposes its root block list as a BlockParent. Reading and removing go through
        /// to it, while adding and sorting are refused.
        /// </summary>
        public virtual int getChildCnt()
        {
            return blocks.getChildCnt();
        }

        public virtual Block getChild(int i)
        {
            return blocks.getChild(i);
        }

        public virtual Block removeChild(int i)
        {
            return blocks.removeChild(i);
        }

        public virtual void addChild(Block b)
        {
            throw new java.lang.UnsupportedOperationException("Page implementation does not support addition to block hierarchy.");
        }

        public virtual void sortChildren(java.util.Comparator c)
        {
            throw new java.lang.UnsupportedOperationException("Page implementation does not support sorting of member blocks.");
        }

        public virtual void removeAllChildren()
        {
            blocks.removeAllChildren();
        }

        /// <summary>
        /// Underline and strike-through are decided by the unit against both rule trees and the
        /// rectangle boundary lines.
        /// </summary>
        public override bool isUnderlined(TextUnitImpl tui)
        {
            return tui.isUnderlined(horizontalRuleTree, verticalRuleTree, GetBoundaryLines());
        }

        public override bool isStruckThrough(TextUnitImpl tui)
        {
            return tui.isStruckThrough(horizontalRuleTree, verticalRuleTree, GetBoundaryLines());
        }

        public partial class ColumnGapRect : RectImpl
        {
            /// <summary>
            /// Layout that created the gap.
            /// </summary>
            internal BlockLayout layout;

            /// <summary>
            /// The distinct blocks seen left and right of this gap across all extensions. Their
            /// sizes divide the thickness sums in getAvgLineThickness.
            /// </summary>
            private java.util.HashSet leftBlocks;
            private java.util.HashSet rightBlocks;
            private float leftHeight;
            private float rightHeight;
            /// <summary>
            /// Lowest ypos among the neighbouring blocks; CollectColumnGap compares it with new
            /// blocks to decide whether a gap can be extended.
            /// </summary>
            private float bottomPos;
            private float leftThickness;
            private float rightThickness;
            /// <summary>
            /// Cached average line thickness; -1 means it must be recomputed. Every extension
            /// resets it.
            /// </summary>
            private float avgThickness;

            /// <summary>
            /// Starts a gap with one block on each side, recording their heights, the lower of
            /// their ypos values and their average line thicknesses.
            /// </summary>
            public ColumnGapRect(BlockLayout bl, float f1, float f2, float f3, float f4, BaseBlockImpl bbi1, BaseBlockImpl bbi2) : base(f1, f2, f3, f4)
            {
                layout = bl;
                this.leftBlocks = new java.util.HashSet();
                this.rightBlocks = new java.util.HashSet();
                this.leftThickness = 0;
                this.rightThickness = 0;
                this.avgThickness = -1;
                this.leftBlocks.add(bbi1);
                this.rightBlocks.add(bbi2);
                this.leftHeight = bbi1.height();
                this.rightHeight = bbi2.height();
                this.bottomPos = Math.Min(bbi1.ypos(), bbi2.ypos());
                this.leftThickness = this.leftThickness + bbi1.getAvgLineThickness();
                this.rightThickness = this.rightThickness + bbi2.getAvgLineThickness();
            }

            /// <summary>
            /// Copies the other gap's bounds and statistics, with new sets, so the copy keeps its
            /// state when the original is narrowed.
            /// </summary>
            public ColumnGapRect(BlockLayout bl, BlockLayout.ColumnGapRect other) : base(other.x, other.y, other.x2, other.y2)
            {
                layout = bl;
                this.leftBlocks = new java.util.HashSet(other.leftBlocks);
                this.rightBlocks = new java.util.HashSet(other.rightBlocks);
                this.leftHeight = other.leftHeight;
                this.rightHeight = other.rightHeight;
                this.bottomPos = other.bottomPos;
                this.leftThickness = other.leftThickness;
                this.rightThickness = other.rightThickness;
                this.avgThickness = other.avgThickness;
            }

            /// <summary>
            /// Narrows x to the two gaps' intersection and widens y to their union. Block sets are
            /// joined, heights and thickness sums added, and the lower bottom position kept.
            /// </summary>
            public virtual bool extend(BlockLayout.ColumnGapRect other)
            {
                if (!SetBounds(xpos(), ypos(), width(), height(), other.x, other.y, other.width(), other.height()))
                {
                    return false;
                }
                this.leftBlocks.addAll(other.leftBlocks);
                this.rightBlocks.addAll(other.rightBlocks);
                this.leftHeight = this.leftHeight + other.leftHeight;
                this.rightHeight = this.rightHeight + other.rightHeight;
                this.bottomPos = Math.Min(this.bottomPos, other.bottomPos);
                this.avgThickness = -1;
                this.leftThickness = this.leftThickness + other.leftThickness;
                this.rightThickness = this.rightThickness + other.rightThickness;
                return true;
            }

            /// <summary>
            /// Applies the same bounds rule with a new pair of blocks. The pair is added to the
            /// sets and the thickness sums grow, while the recorded heights become the new pair's
            /// heights.
            /// </summary>
            public virtual bool extend(float f1, float f2, float f3, float f4, BaseBlockImpl bbi1, BaseBlockImpl bbi2)
            {
                if (!SetBounds(xpos(), ypos(), width(), height(), f1, f2, f3, f4))
                {
                    return false;
                }
                this.leftBlocks.add(bbi1);
                this.rightBlocks.add(bbi2);
                this.leftHeight = bbi1.height();
                this.rightHeight = bbi2.height();
                this.bottomPos = Math.Min(this.bottomPos, Math.Min(bbi1.ypos(), bbi2.ypos()));
                this.avgThickness = -1;
                this.leftThickness = this.leftThickness + bbi1.getAvgLineThickness();
                this.rightThickness = this.rightThickness + bbi2.getAvgLineThickness();
                return true;
            }

            /// <summary>
            /// Total thickness divided by the sizes of both sets. For example, left sum 20 over 2
            /// blocks and right sum 12 over 1 block give 32 / 3 ≈ 10.67.
            /// </summary>
            public virtual float getAvgLineThickness()
            {
                if (this.avgThickness == -1)
                {
                    this.avgThickness = (float)(this.leftThickness + this.rightThickness) / (this.leftBlocks.size() + this.rightBlocks.size());
                }
                return this.avgThickness;
            }

            public virtual float getBlockBottomPos()
            {
                return this.bottomPos;
            }

            /// <summary>
            /// Width of the overlap between f1..f1 + f2 and this gap's x range; it is negative when
            /// they do not meet. For example, gap 200..220 and 210 plus 30 give 220 - 210 = 10.
            /// </summary>
            public virtual float getExtendedWidth(float f1, float f2)
            {
                return (float)(Math.Min((float)(f1 + f2), x2) - Math.Max(f1, this.x));
            }

            /// <summary>
            /// True when the gap's only left neighbour is bbi1 and the gap starts at its end, or
            /// its only right neighbour is bbi2 and the gap ends at its start. Called with the
            /// page-edge blocks, it flags gaps against a page margin.
            /// </summary>
            public virtual bool isEdgeColumn(BaseBlockImpl bbi1, BaseBlockImpl bbi2)
            {
                return !((this.x != bbi1.endX || this.leftBlocks.size() != 1 || !this.leftBlocks.contains(bbi1)) && (endxpos() != bbi2.startX || this.rightBlocks.size() != 1 || !this.rightBlocks.contains(bbi2)));
            }

            /// <summary>
            /// Horizontal centre of the gap; blocks are assigned to one side or the other by
            /// comparing with it.
            /// </summary>
            public virtual float midline()
            {
                return (float)(this.x + (float)(width() / 2));
            }

            /// <summary>
            /// Sets x to the intersection and y to the union of the two boxes given as position and
            /// size. For example, 200..220 and 205..230 give x 205..220.
            /// </summary>
            private bool SetBounds(float x1, float y1, float width1, float height1, float xOther, float yOther, float widthOther, float heightOther)
            {
                this.x = Math.Max(x1, xOther);
                this.y = Math.Min(y1, yOther);
                x2 = Math.Min((float)(x1 + width1), (float)(xOther + widthOther));
                y2 = Math.Max((float)(y1 + height1), (float)(yOther + heightOther));
                return true;
            }

            public virtual float getExtendedWidth(BlockLayout.ColumnGapRect other)
            {
                return this.getExtendedWidth(other.xpos(), other.width());
            }

            /// <summary>
            /// The larger number of distinct blocks on either side.
            /// </summary>
            public virtual int getGapCnt()
            {
                return Math.Max(this.leftBlocks.size(), this.rightBlocks.size());
            }

            /// <summary>
            /// The same count with the given pair left out; each membership found lowers both
            /// counts by one. For example, 3 left and 2 right blocks, containing only bbi1, give
            /// max(2, 1) = 2.
            /// </summary>
            public virtual int getGapCnt(BaseBlockImpl bbi1, BaseBlockImpl bbi2)
            {
                int leftCount = this.leftBlocks.size();
                int rightCount = this.rightBlocks.size();
                if (this.leftBlocks.contains(bbi1))
                {
                    leftCount += -1;
                    rightCount += -1;
                }
                if (this.rightBlocks.contains(bbi2))
                {
                    leftCount += -1;
                    rightCount += -1;
                }
                return Math.Max(leftCount, rightCount);
            }
        }

        /// <summary>
        /// Base statics are initialized before the logger is fetched, and LOG_DEBUG is read from
        /// that logger, so this order must stay.
        /// </summary>
        static BlockLayout()
        {
            BasePageImpl.InitializeStatics();
            log = com.fenbebex.util.logging.LoggingRegistry.getLog(typeof(BlockLayout));
            LOG_DEBUG = log.isDebugEnabled();
            LAYOUT_TRACE = false;
            emptyBlocks = new BlockList(0);
        }
    }
}
