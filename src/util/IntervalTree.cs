/*
 * Keeps float intervals with attached values in a red-black tree ordered by Start, where each
 * node's MaxEnd lets range queries skip subtrees that cannot overlap. Insertion first descends as
 * in a plain binary search tree, raising MaxEnd along the path, and then recolours and rotates,
 * with each rotation recomputing MaxEnd for the two nodes it moves. Removal copies a successor's
 * data into a node with two children and then unlinks a node with at most one child, so the same
 * Node object can afterwards hold different data. Queries return the first or last overlapping
 * node, collect every overlapping value in Start order, or step lazily through successors or
 * predecessors. Every add and remove changes count and ModCount together, and clear resets count
 * and bumps ModCount.
 */
using Float = java.lang.Float;
using Object = java.lang.Object;

namespace com.fenbebex.util
{
    /// <summary>
    /// Red-black interval tree ordered by Start. Each node also keeps MaxEnd, the largest End in
    /// its subtree, which lets searches skip whole subtrees. Intervals are closed: [a,b] overlaps a
    /// query [start,end] when start &lt;= b and a &lt;= end, so touching ends count.
    /// </summary>
    public class IntervalTree : java.util.AbstractCollection
    {
        /// <summary>
        /// Static entry point for the nested iterator. It returns the LastMatch result, which is
        /// the overlapping node with the largest Start, and the descending LazySearchIterator
        /// starts from it.
        /// </summary>
        internal static IntervalTree.Node FindFirstMatch(IntervalTree thisInstance, float f1, float f2)
        {
            return thisInstance.LastMatch(f1, f2);
        }

        /// <summary>
        /// Static bridge so Node.equals can use the null-aware comparison in AreEqual.
        /// </summary>
        internal static bool ValuesEqual(object obj1, object obj2)
        {
            return AreEqual(obj1, obj2);
        }

        /// <summary>
        /// Incremented by every add, remove and clear. The plain NodeIterator shown here never
        /// reads it.
        /// </summary>
        internal int ModCount;

        private IntervalTree.Node root;

        /// <summary>
        /// Number of intervals stored. Add, remove and clear keep it in step with the nodes, and
        /// size returns it directly.
        /// </summary>
        private int count;

        public IntervalTree()
        {
            this.count = 0;
            this.ModCount = 0;
        }

        /// <summary>
        /// Deep-copies the other tree's node structure, colours and MaxEnd values, so the two trees
        /// share no nodes. Both trees still reference the same Value objects. ModCount starts at 0
        /// whatever the other tree's value was.
        /// </summary>
        public IntervalTree(IntervalTree it)
        {
            this.count = 0;
            this.ModCount = 0;
            this.count = it.count;
            if (it.root != null)
                this.root = new IntervalTree.Node(it.root);
        }

        public virtual void addAll(IntervalTree it)
        {
            // When this tree is empty, the other tree's shape is copied in one pass, and its
            // colours and balance carry over. Otherwise each interval is inserted separately, in
            // ascending Start order, through Add.
            if (this.count == 0)
            {
                this.root = it.root != null ? new IntervalTree.Node(it.root) : null;
                this.count = it.count;
            }
            else
            {
                IntervalTree.NodeIterator nodeIterator = it.nodeiterator();
                while (nodeIterator.hasNext())
                {
                    IntervalTree.Node node = nodeIterator.nextNode();
                    this.Add(node.Start, node.End, node.Value);
                }
            }
        }

        /// <summary>
        /// RebalanceAfterInsert performs the insertion itself before repairing colours. NoteAdded
        /// then bumps count and ModCount. Equal intervals are not merged: adding [1,2] twice stores
        /// two nodes.
        /// </summary>
        public virtual void Add(float start, float end, object value)
        {
            this.RebalanceAfterInsert(new IntervalTree.Node(start, end, value));
            this.NoteAdded();
        }

        public override void clear()
        {
            this.count = 0;
            // The old nodes are not unlinked from each other. An iterator still holding one of
            // them can keep walking the detached structure.
            this.ModCount++;
            this.root = null;
        }

        /// <summary>
        /// Uses the Default condition, so the result is the overlapping node with the smallest
        /// Start. An empty tree returns null without searching.
        /// </summary>
        public virtual IntervalTree.Node first_match(float f1, float f2)
        {
            return this.root != null ? this.FirstMatch(this.root, f1, f2, IntervalTree.Conditional.Default) : null;
        }

        /// <summary>
        /// Only values for which itc.isTrueFor holds can match. The pruning still uses MaxEnd
        /// alone, so a subtree is entered even if none of its values pass.
        /// </summary>
        public virtual IntervalTree.Node first_match(float f1, float f2, IntervalTree.Conditional itc)
        {
            return this.root != null ? this.FirstMatch(this.root, f1, f2, itc) : null;
        }

        public virtual java.util.List search(float f1, float f2)
        {
            // The 32 is only the initial capacity of the list. Results are appended in ascending
            // Start order.
            java.util.ArrayList arrayList = new java.util.ArrayList(32);
            this.search(f1, f2, arrayList);
            return arrayList;
        }

        /// <summary>
        /// The return value reports whether c grew, not whether anything matched. If c had 3
        /// elements and two matches are added, it has 5 and the result is true. A set that already
        /// held every matching value stays the same size, so the result is false.
        /// </summary>
        public virtual bool search(float f1, float f2, java.util.Collection c)
        {
            int num = c.size();
            this.Collect(this.root, f1, f2, c, IntervalTree.Conditional.Default);
            return c.size() > num;
        }

        public virtual bool search(float f1, float f2, java.util.Collection c, IntervalTree.Conditional itc)
        {
            int num = c.size();
            this.Collect(this.root, f1, f2, c, itc);
            return c.size() > num;
        }

        public virtual IntervalTree.LazySearchIterator lazy_search(float f1, float f2)
        {
            // Positions the iterator on the first overlapping node at once, in ascending order.
            return new IntervalTree.LazySearchIterator(this, f1, f2);
        }

        public virtual IntervalTree.LazySearchIterator lazy_search()
        {
            // This constructor runs no search, so upcoming stays null and hasNext is false until
            // reset is called with a range.
            return new IntervalTree.LazySearchIterator(this, true);
        }

        public virtual IntervalTree.LazySearchIterator lazy_search(bool ascending)
        {
            return new IntervalTree.LazySearchIterator(this, ascending);
        }

        public virtual IntervalTree.NodeIterator nodeiterator()
        {
            // Returns an in-order walk from the smallest Start.
            return new CheckedNodeIterator(this, null);
        }

        public override java.util.Iterator iterator()
        {
            return new CheckedNodeIterator(this, null);
        }

        /// <summary>
        /// Returns the plain NodeIterator, which never looks at ModCount, so a caller can keep
        /// walking while the tree changes.
        /// </summary>
        public virtual IntervalTree.NodeIterator concurrentIterator()
        {
            return new IntervalTree.NodeIterator(this);
        }

        public override int size()
        {
            return this.count;
        }

        private static bool AreEqual(object obj1, object obj2)
        {
            // Two nulls are equal. A null first value never calls equals.
            return obj1 != null ? java.lang.Object.instancehelper_equals(obj1, obj2) : obj2 == null;
        }

        private void NoteAdded()
        {
            this.ModCount++;
            this.count++;
        }

        private void NoteRemoved()
        {
            this.ModCount++;
            this.count--;
        }

        /// <summary>
        /// An empty tree returns null.
        /// </summary>
        private IntervalTree.Node LastMatch(float start, float end)
        {
            return this.root != null ? this.LastMatch(this.root, start, end) : null;
        }

        /// <summary>
        /// In-order walk with the left subtree first, so the result has the smallest Start among
        /// matches that pass the condition. A subtree is entered only if its MaxEnd reaches the
        /// query start. For example, with start = 5 a subtree with MaxEnd 4 cannot overlap and is
        /// skipped.
        /// </summary>
        private IntervalTree.Node FirstMatch(IntervalTree.Node subtree, float start, float end, IntervalTree.Conditional condition)
        {
            // The left subtree is tried first and its result wins. The node itself and the right
            // side are only examined when the left subtree yields nothing.
            if (subtree.Left != null && start <= subtree.Left.MaxEnd)
            {
                IntervalTree.Node node = this.FirstMatch(subtree.Left, start, end, condition);
                if (node != null)
                    return node;
            }
            if (start <= subtree.End && subtree.Start <= end && condition.isTrueFor(subtree.Value))
                return subtree;
            // The right subtree holds Starts at least as large as this node's, so its first match
            // is also the overall answer. This is why its result is returned directly.
            if (subtree.Right != null && start <= subtree.Right.MaxEnd)
                return this.FirstMatch(subtree.Right, start, end, condition);
            return null;
        }

        /// <summary>
        /// Mirror of FirstMatch that visits the right subtree first, so it returns the overlapping
        /// node with the largest Start. It takes no condition, so every overlapping value
        /// qualifies.
        /// </summary>
        private IntervalTree.Node LastMatch(IntervalTree.Node subtree, float start, float end)
        {
            if (subtree.Right != null && start <= subtree.Right.MaxEnd)
            {
                IntervalTree.Node node = this.LastMatch(subtree.Right, start, end);
                if (node != null)
                    return node;
            }
            if (start <= subtree.End && subtree.Start <= end)
                return subtree;
            if (subtree.Left != null && start <= subtree.Left.MaxEnd)
                return this.LastMatch(subtree.Left, start, end);
            return null;
        }

        /// <summary>
        /// Applies the same MaxEnd pruning as FirstMatch but visits every qualifying subtree
        /// instead of stopping at the first hit. Values are therefore added in ascending Start
        /// order. For query [3,4], node [1,2] is rejected because 3 &gt; 2, while [2,5] is added.
        /// </summary>
        private void Collect(IntervalTree.Node node, float start, float end, java.util.Collection results, IntervalTree.Conditional condition)
        {
            if (node == null)
                return;
            if (node.Left != null && start <= node.Left.MaxEnd)
                this.Collect(node.Left, start, end, results, condition);
            if (start <= node.End && node.Start <= end && condition.isTrueFor(node.Value))
                results.@add(node.Value);
            if (node.Right != null && start <= node.Right.MaxEnd)
                this.Collect(node.Right, start, end, results, condition);
        }

        /// <summary>
        /// Returns the in-order next node. This is the leftmost node of the right subtree if there
        /// is one. Otherwise it is the first ancestor reached by climbing up from a left child. The
        /// largest node has no such ancestor and yields null.
        /// </summary>
        internal virtual IntervalTree.Node SuccessorOf(IntervalTree.Node node)
        {
            if (node == null)
                return null;
            if (node.Right != null)
            {
                IntervalTree.Node node1;
                for (node1 = node.Right; node1.Left != null; node1 = node1.Left)
                {
                }
                return node1;
            }
            IntervalTree.Node node2 = node.Parent;
            IntervalTree.Node node3 = node;
            // Climbing continues while the current node is a right child, because every ancestor
            // passed this way has a smaller or equal Start.
            while (node2 != null && node3 == node2.Right)
            {
                node3 = node2;
                node2 = node2.Parent;
            }
            return node2;
        }

        /// <summary>
        /// Plain BST insert. Equal Starts go right, so duplicates are allowed and keep insertion
        /// order in an in-order walk. Every node on the descent path will be an ancestor of node, so
        /// its MaxEnd is raised on the way down. For example, inserting [2,9] under a root with
        /// MaxEnd 7 raises the root to 9.
        /// </summary>
        internal virtual void InsertNode(IntervalTree.Node node)
        {
            IntervalTree.Node node1 = this.root;
            IntervalTree.Node node2 = null;
            // A new node starts as its own subtree, so its MaxEnd is its End.
            node.MaxEnd = node.End;
            while (node1 != null)
            {
                node2 = node1;
                if (node1.MaxEnd < node.MaxEnd)
                    node1.MaxEnd = node.MaxEnd;
                if (node.Start < node1.Start)
                    node1 = node1.Left;
                else
                    node1 = node1.Right;
            }
            node.Parent = node2;
            // The final branch repeats the descent comparison, so an equal Start is again attached
            // on the right.
            if (node2 == null)
                this.root = node;
            else if (node.Start < node2.Start)
                node2.Left = node;
            else
                node2.Right = node;
        }

        /// <summary>
        /// Colour 1 is red and -1 is black. node starts red. The loop runs only while its parent is
        /// red. A red parent is never the root, because the root is forced black at the end, so the
        /// grandparent always exists. A red uncle is recoloured and the loop moves up two levels.
        /// Otherwise one or two rotations finish the repair.
        /// </summary>
        internal virtual void RebalanceAfterInsert(IntervalTree.Node node)
        {
            // The node is attached as a leaf by InsertNode before it is coloured red, because the
            // constructor leaves it black.
            this.InsertNode(node);
            node.Color = 1;
            while (node != this.root && node.Parent.Color == 1)
            {
                if (node.Parent == node.Parent.Parent.Left)
                {
                    IntervalTree.Node node1 = node.Parent.Parent.Right;
                    if (node1 != null && node1.Color == 1)
                    {
                        node.Parent.Color = -1;
                        node1.Color = -1;
                        node.Parent.Parent.Color = 1;
                        node = node.Parent.Parent;
                    }
                    else
                    {
                        // Inner-child case. Rotating the parent first turns node into an outer
                        // child, so one right rotation at the grandparent then finishes the
                        // repair.
                        if (node == node.Parent.Right)
                        {
                            node = node.Parent;
                            this.RotateLeft(node);
                        }
                        node.Parent.Color = -1;
                        node.Parent.Parent.Color = 1;
                        this.RotateRight(node.Parent.Parent);
                    }
                }
                else
                {
                    IntervalTree.Node node2 = node.Parent.Parent.Left;
                    if (node2 != null && node2.Color == 1)
                    {
                        node.Parent.Color = -1;
                        node2.Color = -1;
                        node.Parent.Parent.Color = 1;
                        node = node.Parent.Parent;
                    }
                    else
                    {
                        // Mirror of the inner-child case for a parent that is a right child.
                        if (node == node.Parent.Left)
                        {
                            node = node.Parent;
                            this.RotateRight(node);
                        }
                        node.Parent.Color = -1;
                        node.Parent.Parent.Color = 1;
                        this.RotateLeft(node.Parent.Parent);
                    }
                }
            }
            // The root is painted black after every insert, which keeps the loop's grandparent
            // assumption true on the next insert.
            this.root.Color = -1;
        }

        /// <summary>
        /// Unlinks one interval and bumps count and ModCount first. A node with two children keeps
        /// its place in the tree: it takes the Start, End and Value of its in-order successor, and
        /// the successor node, which has no left child, is unlinked instead. Callers holding the
        /// passed Node or the successor may therefore find different data or a detached node.
        /// </summary>
        public virtual void @remove(IntervalTree.Node itn)
        {
            this.NoteRemoved();
            IntervalTree.Node node1;
            if (itn.Left != null && itn.Right != null)
            {
                node1 = this.SuccessorOf(itn);
                itn.Start = node1.Start;
                itn.End = node1.End;
                itn.Value = node1.Value;
                // MaxEnd is rebuilt here from the copied End and the children. A missing child
                // contributes the large negative constant, so End or the other child decides.
                itn.MaxEnd = java.lang.Math.max(itn.End, java.lang.Math.max(itn.Left != null ? itn.Left.MaxEnd : -2.1474836E+09f, itn.Right != null ? itn.Right.MaxEnd : -2.1474836E+09f));
                itn = node1;
            }
            // At this point itn has at most one child, which takes itn's place.
            IntervalTree.Node node2 = itn.Left != null ? itn.Left : itn.Right;
            if (node2 != null)
            {
                node2.Parent = itn.Parent;
                if (itn.Parent == null)
                    this.root = node2;
                else if (itn == itn.Parent.Left)
                    itn.Parent.Left = node2;
                else
                    itn.Parent.Right = node2;
                // Clears the removed node's links so it no longer points into the tree.
                itn.Left = (itn.Right = (itn.Parent = null));
                // Removing a red node leaves black heights unchanged. Removing a black one needs
                // the fix-up. If the child is red, the loop is skipped and the child is simply
                // painted black.
                if (itn.Color == -1)
                    this.RebalanceAfterRemove(node2);
            }
            else if (itn.Parent == null)
            {
                this.root = null;
            }
            else
            {
                // A black leaf is repaired while it is still attached, because the fix-up reads
                // its parent and sibling. It is unlinked only afterwards.
                if (itn.Color == -1)
                    this.RebalanceAfterRemove(itn);
                // Rotations during the fix-up can give itn a different parent, so the parent link
                // is read again before detaching.
                if (itn.Parent != null)
                {
                    if (itn == itn.Parent.Left)
                    {
                        itn.Parent.Left = null;
                    }
                    else if (itn == itn.Parent.Right)
                    {
                        itn.Parent.Right = null;
                    }
                    itn.Parent = null;
                }
            }
        }

        /// <summary>
        /// MaxEnd is recomputed bottom-up: first for pivot, now the child, then for node, which
        /// depends on pivot. For example, if pivot=[1,3] gets a right subtree with MaxEnd 8, pivot
        /// becomes 8, and node=[4,5] then takes max(5, 8) = 8.
        /// </summary>
        internal virtual void RotateLeft(IntervalTree.Node pivot)
        {
            // The pointer rewiring runs before the MaxEnd updates, because both recomputations
            // read the new child links.
            IntervalTree.Node node = pivot.Right;
            pivot.Right = node.Left;
            if (node.Left != null)
                node.Left.Parent = pivot;
            node.Parent = pivot.Parent;
            if (pivot.Parent == null)
                this.root = node;
            else if (pivot == pivot.Parent.Left)
                pivot.Parent.Left = node;
            else
                pivot.Parent.Right = node;
            node.Left = pivot;
            pivot.Parent = node;
            pivot.MaxEnd = pivot.End;
            if (pivot.Left != null && pivot.Left.MaxEnd > pivot.MaxEnd)
                pivot.MaxEnd = pivot.Left.MaxEnd;
            if (pivot.Right != null && pivot.Right.MaxEnd > pivot.MaxEnd)
                pivot.MaxEnd = pivot.Right.MaxEnd;
            node.MaxEnd = node.End;
            if (node.Left != null && node.Left.MaxEnd > node.MaxEnd)
                node.MaxEnd = node.Left.MaxEnd;
            if (node.Right != null && node.Right.MaxEnd > node.MaxEnd)
                node.MaxEnd = node.Right.MaxEnd;
        }

        /// <summary>
        /// Unlike RotateLeft, node, the new top, is recomputed before pivot here, so node's MaxEnd is
        /// taken from pivot's old value.
        /// </summary>
        internal virtual void RotateRight(IntervalTree.Node pivot)
        {
            // Same rewiring as RotateLeft with the sides swapped.
            IntervalTree.Node node = pivot.Left;
            pivot.Left = node.Right;
            if (node.Right != null)
                node.Right.Parent = pivot;
            node.Parent = pivot.Parent;
            if (pivot.Parent == null)
                this.root = node;
            else if (pivot == pivot.Parent.Left)
                pivot.Parent.Left = node;
            else
                pivot.Parent.Right = node;
            node.Right = pivot;
            pivot.Parent = node;
            node.MaxEnd = node.End;
            if (node.Left != null && node.Left.MaxEnd > node.MaxEnd)
                node.MaxEnd = node.Left.MaxEnd;
            if (node.Right != null && node.Right.MaxEnd > node.MaxEnd)
                node.MaxEnd = node.Right.MaxEnd;
            pivot.MaxEnd = pivot.End;
            if (pivot.Left != null && pivot.Left.MaxEnd > pivot.MaxEnd)
                pivot.MaxEnd = pivot.Left.MaxEnd;
            if (pivot.Right != null && pivot.Right.MaxEnd > pivot.MaxEnd)
                pivot.MaxEnd = pivot.Right.MaxEnd;
        }

        /// <summary>
        /// Standard red-black delete fix-up, where node carries an extra black. The sibling node1 is
        /// dereferenced without a null check. A red sibling is first rotated so the new sibling is
        /// black. Two black nephews push the extra black up a level. Otherwise at most two
        /// rotations end the loop by setting node to the root.
        /// </summary>
        private void RebalanceAfterRemove(IntervalTree.Node node)
        {
            while (node != this.root && node.Color == -1)
            {
                IntervalTree.Node node1;
                if (node == node.Parent.Left)
                {
                    node1 = node.Parent.Right;
                    // A red sibling is coloured black and rotated up. The new sibling is then one
                    // of its former children.
                    if (node1.Color == 1)
                    {
                        node1.Color = -1;
                        node.Parent.Color = 1;
                        this.RotateLeft(node.Parent);
                        node1 = node.Parent.Right;
                    }
                    if ((node1.Left == null || node1.Left.Color == -1) && (node1.Right == null || node1.Right.Color == -1))
                    {
                        node1.Color = 1;
                        node = node.Parent;
                        continue;
                    }
                    // Near nephew red and far nephew black. Rotating the sibling makes the far
                    // nephew red, which the final rotation needs.
                    if (node1.Right == null || node1.Right.Color == -1)
                    {
                        node1.Left.Color = -1;
                        node1.Color = 1;
                        this.RotateRight(node1);
                        node1 = node.Parent.Right;
                    }
                    // The sibling takes the parent's colour and the far nephew turns black. The
                    // left rotation then removes the extra black for good.
                    node1.Color = node.Parent.Color;
                    node.Parent.Color = -1;
                    node1.Right.Color = -1;
                    this.RotateLeft(node.Parent);
                    node = this.root;
                }
                else
                {
                    node1 = node.Parent.Left;
                    if (node1.Color == 1)
                    {
                        node1.Color = -1;
                        node.Parent.Color = 1;
                        this.RotateRight(node.Parent);
                        node1 = node.Parent.Left;
                    }
                    if ((node1.Left == null || node1.Left.Color == -1) && (node1.Right == null || node1.Right.Color == -1))
                    {
                        node1.Color = 1;
                        node = node.Parent;
                        continue;
                    }
                    // Mirror of the near-nephew case for a node that is a right child.
                    if (node1.Left == null || node1.Left.Color == -1)
                    {
                        node1.Right.Color = -1;
                        node1.Color = 1;
                        this.RotateLeft(node1);
                        node1 = node.Parent.Left;
                    }
                    node1.Color = node.Parent.Color;
                    node.Parent.Color = -1;
                    node1.Left.Color = -1;
                    this.RotateRight(node.Parent);
                    node = this.root;
                }
            }
            // A red node reached by the loop, or the root, absorbs the extra black by turning
            // black.
            node.Color = -1;
        }

        /// <summary>
        /// Returns the node with the smallest Start, taking the earliest inserted if Starts are
        /// equal. On an empty tree it returns null.
        /// </summary>
        internal virtual IntervalTree.Node LeftmostNode()
        {
            IntervalTree.Node node = this.root;
            if (node != null)
            {
                while (node.Left != null)
                {
                    node = node.Left;
                }
            }
            return node;
        }

        /// <summary>
        /// Mirror of SuccessorOf. It returns the rightmost node of the left subtree, or the first
        /// ancestor reached by climbing up from a right child, and null for the smallest node.
        /// </summary>
        internal virtual IntervalTree.Node PredecessorOf(IntervalTree.Node node)
        {
            if (node == null)
                return null;
            if (node.Left != null)
            {
                IntervalTree.Node node1;
                for (node1 = node.Left; node1.Right != null; node1 = node1.Right)
                {
                }
                return node1;
            }
            IntervalTree.Node node2 = node.Parent;
            IntervalTree.Node node3 = node;
            while (node2 != null && node3 == node2.Left)
            {
                node3 = node2;
                node2 = node2.Parent;
            }
            return node2;
        }

        /// <summary>
        /// isTrueFor filters values in FirstMatch and Collect. LastMatch and LazySearchIterator
        /// ignore it and test overlap only.
        /// </summary>
        public abstract class Conditional : Object
        {
            internal static IntervalTree.Conditional Default;

            protected internal static void Initialize()
            {
            }

            public abstract bool isTrueFor(object @object);

            public Conditional()
            {
            }

            static Conditional()
            {
                // Default is created once in the static constructor and shared by every query that
                // passes no condition.
                IntervalTree.Conditional.Default = new DefaultConditional();
            }
        }

        /// <summary>
        /// Walks overlapping intervals one step at a time in ascending or descending Start order.
        /// upcoming always holds the next node to return, already checked against the range, or
        /// null when the walk is done. lastReturned is what remove acts on.
        /// </summary>
        public class LazySearchIterator : Object, java.util.Iterator
        {
            internal IntervalTree Tree;

            private bool ascending;

            /// <summary>
            /// The next node to return. null means the walk is exhausted or has not started.
            /// </summary>
            private IntervalTree.Node upcoming;

            /// <summary>
            /// Set by nextNode and cleared by remove and reset, so at most one remove follows each
            /// nextNode.
            /// </summary>
            private IntervalTree.Node lastReturned;

            private float searchStart;

            private float searchEnd;

            internal LazySearchIterator(IntervalTree tree, float start, float end) : this(tree, true)
            {
                this.reset(start, end);
            }

            /// <summary>
            /// The node to return is fixed before advancing. The loop then moves to the next node
            /// in the chosen direction that overlaps the range.
            /// </summary>
            public virtual IntervalTree.Node nextNode()
            {
                if (this.upcoming == null)
                {
                    throw new java.util.NoSuchElementException();
                }
                this.lastReturned = this.upcoming;
                IntervalTree.Node node;
                do
                {
                    // Stepping uses plain successor or predecessor links without MaxEnd pruning,
                    // so every non-overlapping node in between is visited one at a time. With
                    // range [5,6], a node [1,2] is passed over because 5 > 2.
                    IntervalTree.Node node2 = ((!this.ascending) ? this.Tree.PredecessorOf(this.upcoming) : this.Tree.SuccessorOf(this.upcoming));
                    node = node2;
                    this.upcoming = node2;
                }
                while (node != null && (this.searchStart > this.upcoming.End || this.upcoming.Start > this.searchEnd));
                return this.lastReturned;
            }

            public virtual object next()
            {
                return this.nextNode().Value;
            }

            internal LazySearchIterator(IntervalTree enclosing, bool ascending)
            {
                this.Tree = enclosing;
                this.ascending = ascending;
            }

            public virtual void reset(float f1, float f2)
            {
                IntervalTree.LazySearchIterator lazySearchIterator = this;
                this.lastReturned = null;
                lazySearchIterator.upcoming = null;
                this.searchStart = f1;
                this.searchEnd = f2;
                // In ascending order the walk starts at the overlapping node with the smallest
                // Start, found with the Default condition. In descending order it starts at the
                // one with the largest Start.
                this.upcoming = (!this.ascending ? IntervalTree.FindFirstMatch(this.Tree, f1, f2) : this.Tree.first_match(f1, f2));
            }

            public virtual bool hasNext()
            {
                return this.upcoming != null;
            }

            public virtual void remove()
            {
                if (this.lastReturned == null)
                {
                    throw new java.lang.IllegalStateException("No previous node to remove");
                }
                // In ascending order, a node with two children stays in the tree holding its
                // successor's data after remove, so the walk resumes from that same node. The loop
                // then moves in the iterator's direction past entries outside the range, and may
                // stop at null.
                if (this.ascending && this.lastReturned.Left != null && this.lastReturned.Right != null)
                {
                    this.upcoming = this.lastReturned;
                    this.Tree.@remove(this.lastReturned);
                    while (this.searchStart > this.upcoming.End || this.upcoming.Start > this.searchEnd)
                    {
                        IntervalTree.Node node2 = ((!this.ascending) ? this.Tree.PredecessorOf(this.upcoming) : this.Tree.SuccessorOf(this.upcoming));
                        IntervalTree.Node node = node2;
                        this.upcoming = node2;
                        if (node == null)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    // With fewer than two children, or in descending order, the saved upcoming node
                    // is not the one unlinked and remains in the tree.
                    this.Tree.@remove(this.lastReturned);
                }
                this.lastReturned = null;
            }
        }

        public class Node : Object, java.lang.Comparable
        {
            public virtual object getValue()
            {
                return this.Value;
            }

            /// <summary>
            /// Changes End in place and raises MaxEnd on this node and its ancestors until one
            /// already has a MaxEnd of at least f. Ancestors above that point already cover f as
            /// well. MaxEnd values are only ever raised here, never lowered. Start is untouched, so
            /// the node's position stays valid.
            /// </summary>
            public virtual void setHigh(float f)
            {
                this.End = f;
                IntervalTree.Node node = this;
                while (node != null && node.MaxEnd < f)
                {
                    node.MaxEnd = f;
                    node = node.Parent;
                }
            }

            /// <summary>
            /// Recursively copies the whole subtree below other and links each copied child back to
            /// its new parent. The Parent of the top copy is left unset for the caller to handle.
            /// </summary>
            internal Node(IntervalTree.Node other)
            {
                this.Start = other.Start;
                this.End = other.End;
                this.MaxEnd = other.MaxEnd;
                this.Value = other.Value;
                if (other.Left != null)
                {
                    this.Left = new IntervalTree.Node(other.Left);
                    this.Left.Parent = this;
                }
                if (other.Right != null)
                {
                    this.Right = new IntervalTree.Node(other.Right);
                    this.Right.Parent = this;
                }
                this.Color = other.Color;
            }

            internal Node(float start, float end, object value)
            {
                this.Start = start;
                this.End = end;
                this.Value = value;
                // New nodes begin black. RebalanceAfterInsert recolours them red after linking.
                this.Color = -1;
            }

            public virtual float GetStart()
            {
                return this.Start;
            }

            public virtual float GetEnd()
            {
                return this.End;
            }

            /// <summary>
            /// Equality depends on Start, End and Value, not on position in the tree. So two
            /// separately added copies of [1,2] with equal values are equal.
            /// </summary>
            public override bool equals(object obj)
            {
                if (!(obj is IntervalTree.Node))
                    return false;
                IntervalTree.Node node = (IntervalTree.Node)obj;
                return IntervalTree.ValuesEqual(this.Value, node.Value) && this.Start == node.Start && this.End == node.End;
            }

            public override int hashCode()
            {
                // Combines the same three fields that equals compares. A null Value contributes 0.
                return Float.floatToIntBits(this.Start) ^ Float.floatToIntBits(this.End) ^ ((this.Value != null) ? java.lang.Object.instancehelper_hashCode(this.Value) : 0);
            }

            public override string toString()
            {
                return new java.lang.StringBuilder()
                    .append("(")
                    .append(Start)
                    .append(", ")
                    .append(End)
                    .append(")=")
                    .append(Value)
                    .toString();
            }

            /// <summary>
            /// Orders by Start alone, so [1,2] and [1,9] compare as 0 even though equals is false
            /// for them.
            /// </summary>
            public virtual int compareTo(object obj)
            {
                float num = ((IntervalTree.Node)obj).Start;
                if (this.Start < num)
                    return -1;
                if (this.Start > num)
                    return 1;
                return 0;
            }

            int System.IComparable.CompareTo(object obj)
            {
                return compareTo(obj);
            }

            internal float Start;

            internal float End;

            internal float MaxEnd;

            internal IntervalTree.Node Left;

            internal IntervalTree.Node Right;

            internal IntervalTree.Node Parent;

            internal object Value;

            internal int Color;
        }

        /// <summary>
        /// Plain in-order walk over every node from the smallest Start. It advances only through
        /// SuccessorOf.
        /// </summary>
        public class NodeIterator : Object, java.util.Iterator
        {
            internal NodeIterator(IntervalTree tree)
            {
                this.Tree = tree;
                this.upcoming = tree.LeftmostNode();
            }

            public virtual bool hasNext()
            {
                return this.upcoming != null;
            }

            /// <summary>
            /// The successor is computed before returning, so upcoming is already the following
            /// node when the caller sees this one.
            /// </summary>
            public virtual IntervalTree.Node nextNode()
            {
                if (this.upcoming == null)
                {
                    throw new java.util.NoSuchElementException();
                }
                this.lastReturned = this.upcoming;
                this.upcoming = this.Tree.SuccessorOf(this.upcoming);
                return this.lastReturned;
            }

            public virtual void reset(IntervalTree.Node itn)
            {
                this.upcoming = itn;
                this.lastReturned = null;
            }

            /// <summary>
            /// When another party is about to remove the node this iterator will return next, the
            /// iterator first advances past it to its successor.
            /// </summary>
            public virtual void checkRemove(IntervalTree.Node itn)
            {
                if (itn == this.upcoming)
                    this.reset(this.Tree.SuccessorOf(itn));
            }

            public virtual object next()
            {
                return this.nextNode().Value;
            }

            public virtual void remove()
            {
                if (this.lastReturned == null)
                {
                    throw new java.lang.IllegalStateException();
                }
                // Removing a node with two children moves its successor's data into the same Node
                // object, so the walk resumes from that object. Otherwise the saved upcoming node
                // is unaffected and remains in the tree.
                if (this.lastReturned.Left != null && this.lastReturned.Right != null)
                    this.upcoming = this.lastReturned;
                this.Tree.@remove(this.lastReturned);
                this.lastReturned = null;
            }

            private IntervalTree.Node lastReturned;

            private IntervalTree.Node upcoming;

            internal IntervalTree Tree;
        }
    }
}
