/*
 * Stores page layout regions in an R-tree. Leaf nodes hold the regions, inner nodes hold child
 * nodes, and every node is itself a rectangle that is kept large enough to enclose its children.
 * Insertion goes down to the leaf that needs the least area growth, splits any node that reaches
 * MaxEntries using the split strategy, and pushes bounds and new siblings upward through
 * AdjustTree, growing a new root when the root splits. Removal finds the entry by reference,
 * detaches underfull nodes on the way up and reinserts their regions. Queries run through
 * RegionIterator, which prunes subtrees with a Conditional's spatialMatch and walks the leaves
 * depth first.
 */
namespace com.fenbebex.util
{
	public class RTree : java.lang.Object
	{
		/// <summary>
		/// A node is split as soon as its child count reaches this value, not when it exceeds it;
		/// the constructor keeps it at least twice MinEntries.
		/// </summary>
		public int MaxEntries;
		private static readonly global::com.fenbebex.util.logging.Log log;
		private static readonly global::com.fenbebex.util.SplitStrategy perimeterSplit;
		private static readonly global::com.fenbebex.util.SplitStrategy linearSplit;
		/// <summary>
		/// Picked once in the constructor from the two static instances, so every tree with the
		/// same flag uses the same strategy object.
		/// </summary>
		private readonly global::com.fenbebex.util.SplitStrategy splitStrategy;
		/// <summary>
		/// Number of regions added and not yet removed; regions reinserted while condensing the
		/// tree do not change it.
		/// </summary>
		private int count;
		[global::System.NonSerialized]
		private global::com.fenbebex.util.RegionList splitBuffer;
		/// <summary>
		/// Smallest child count allowed for any node except the root; the constructor raises
		/// anything below 2 to 2.
		/// </summary>
		public int MinEntries;
		/// <summary>
		/// Null while the tree is empty, that is before the first add and after clear.
		/// </summary>
		protected internal global::com.fenbebex.util.RTree.Node rootNode;
		/// <summary>
		/// Gap used by leftOf, rightOf, above and below to shift their query bands off the edges of
		/// the reference region.
		/// </summary>
		public const float ADJACENCY_MARGIN = 0.001f;

		public static void EnsureInitialized()
		{
		}
		
		public RTree(global::java.util.Iterator i) : this()
		{
			this.addAll(i);
		}
		
		/// <summary>
		/// Edges are inclusive, so a region contains itself and any region that lies flush against
		/// its border from inside.
		/// </summary>
		public static bool contains(global::com.fenbebex.pdf.layout.Region r1, global::com.fenbebex.pdf.layout.Region r2)
		{
			return r2.xpos() >= r1.xpos() && r2.endxpos() <= r1.endxpos() && r2.ypos() >= r1.ypos() && r2.endypos() <= r1.endypos();
		}
		
		/// <summary>
		/// Inclusive as well: two regions that only share an edge or a corner count as
		/// intersecting.
		/// </summary>
		public static bool intersects(global::com.fenbebex.pdf.layout.Region r1, global::com.fenbebex.pdf.layout.Region r2)
		{
			return r1.xpos() <= r2.endxpos() && r1.endxpos() >= r2.xpos() && r1.ypos() <= r2.endypos() && r1.endypos() >= r2.ypos();
		}
		
		public virtual global::com.fenbebex.util.RTree.RegionIterator iterator(global::com.fenbebex.util.RTree.Conditional rtc)
		{
			return new global::com.fenbebex.util.RTree.RegionIterator(this, rtc);
		}
		
		/// <summary>
		/// Matches by reference, not by coordinates, so an equal-looking but distinct Region
		/// instance is not removed. FindLeaf writes the entry's position into the one-element
		/// array.
		/// </summary>
		public virtual bool @remove(global::com.fenbebex.pdf.layout.Region r)
		{
			int[] index = new int[1];
			global::com.fenbebex.util.RTree.Node leaf = this.FindLeaf(r, index);
			if (leaf == null)
			{
				return false;
			}
			this.RemoveEntry(leaf, index[0], r);
			return true;
		}
		
		/// <summary>
		/// Out-of-range values are corrected and logged rather than rejected. Example: (3, 4,
		/// false) gives MinEntries 3 and MaxEntries 6, because 4 is below 2 * 3.
		/// </summary>
		public RTree(int minEntries, int maxEntries, bool usePerimeterSplit)
		{
			this.count = 0;
			this.splitBuffer = new global::com.fenbebex.util.RegionList();
			if (minEntries < 2)
			{
				log.warn(new global::java.lang.StringBuilder().append("Invalid m value provided to RTree constructor [").append(minEntries).append("], defaulting to 2").toString());
				this.MinEntries = 2;
			}
			else
			{
				this.MinEntries = minEntries;
			}
			if (maxEntries < 2 * this.MinEntries)
			{
				this.MaxEntries = 2 * this.MinEntries;
				log.warn(new global::java.lang.StringBuilder().append("Invalid M value provided to RTree constructor [").append(maxEntries).append("], defaulting to ").append(this.MaxEntries).toString());
			}
			else
			{
				this.MaxEntries = maxEntries;
			}
			this.splitStrategy = usePerimeterSplit ? perimeterSplit : linearSplit;
		}
		
		/// <summary>
		/// Defaults to MinEntries 2, MaxEntries 8 and the linear split.
		/// </summary>
		public RTree() : this(2, 8, false)
		{
		}
		
		/// <summary>
		/// Detaches the entry, fixes the tree upward, then removes one level when an inner root is
		/// left with a single child, so the tree height shrinks after deletions. The child becomes
		/// the root with its parent link cleared. wasRemoved is called last, after the tree is
		/// consistent again.
		/// </summary>
		private void RemoveEntry(global::com.fenbebex.util.RTree.Node node, int index, global::com.fenbebex.pdf.layout.Region region)
		{
			node.removeChild(index);
			this.count--;
			this.CondenseTree(node, region);
			if (!this.rootNode.isLeaf() && this.rootNode.size() == 1)
			{
				this.rootNode = (global::com.fenbebex.util.RTree.Node)this.rootNode.@get(0);
				this.rootNode.parentNode = null;
			}
			this.wasRemoved(region);
		}
		
		/// <summary>
		/// Walks from the root to a leaf, choosing at each level the child whose box would grow
		/// least by taking in the region. Example: a child spanning x 0..4 and y 0..5 has area 20;
		/// a region at x 4..6, y 0..5 makes the combined box 6 by 5 = 30, a growth of 10. Ties keep
		/// the earlier child because the comparison is strict.
		/// </summary>
		private global::com.fenbebex.util.RTree.Node ChooseLeaf(global::com.fenbebex.pdf.layout.Region region)
		{
			global::com.fenbebex.util.RTree.Node node = this.rootNode;
			while (!node.isLeaf())
			{
				// Starting value larger than any expected growth, so the first child always sets
				// bestIndex.
				float bestDifference = 2.1474836E+09f;
				int bestIndex = -1;
				int childCount = node.size();
				for (int i = 0; i < childCount; i++)
				{
					global::com.fenbebex.util.RTree.Node child = (global::com.fenbebex.util.RTree.Node)node.@get(i);
					float enlarged = CombinedArea(child, region);
					float difference = global::java.lang.Math.abs(child.area() - enlarged);
					if (difference < bestDifference)
					{
						bestDifference = difference;
						bestIndex = i;
					}
				}
				node = (global::com.fenbebex.util.RTree.Node)node.@get(bestIndex);
			}
			return node;
		}
		
		/// <summary>
		/// Called when the root has split; AddChild sets both nodes' parent links to the new inner
		/// root, which adds one level of height.
		/// </summary>
		private void GrowRoot(global::com.fenbebex.util.RTree.Node first, global::com.fenbebex.util.RTree.Node second)
		{
			global::com.fenbebex.util.RTree.Node newRoot = new global::com.fenbebex.util.RTree.Node(false);
			newRoot.AddChild(first);
			newRoot.AddChild(second);
			this.rootNode = newRoot;
		}
		
		/// <summary>
		/// Checks recursively that no node exceeds MaxEntries, that non-root nodes hold at least
		/// MinEntries, that each node's box contains every child, and that each child node points
		/// back to its parent. The root is exempt from the minimum only.
		/// </summary>
		private bool IsValidNode(global::com.fenbebex.util.RTree.Node node)
		{
			if (node.size() > this.MaxEntries)
			{
				return false;
			}
			if (node != this.rootNode && node.size() < this.MinEntries)
			{
				return false;
			}
			int childCount = node.size();
			for (int i = 0; i < childCount; i++)
			{
				global::com.fenbebex.pdf.layout.Region child = node.@get(i);
				if (!contains(node, child))
				{
					return false;
				}
				global::com.fenbebex.util.RTree.Node childNode = child as global::com.fenbebex.util.RTree.Node;
				if (childNode != null)
				{
					if (childNode.parentNode != node)
					{
						return false;
					}
					if (!this.IsValidNode(childNode))
					{
						return false;
					}
				}
			}
			return true;
		}
		
		/// <summary>
		/// Appends every region stored in the leaves under node, in depth-first order.
		/// </summary>
		private void CollectLeaves(global::com.fenbebex.util.RegionList list, global::com.fenbebex.util.RTree.Node node)
		{
			bool isLeaf = node.isLeaf();
			int childCount = node.size();
			for (int i = 0; i < childCount; i++)
			{
				global::com.fenbebex.pdf.layout.Region child = node.@get(i);
				if (isLeaf)
				{
					list.@add(child);
				}
				else
				{
					this.CollectLeaves(list, (global::com.fenbebex.util.RTree.Node)child);
				}
			}
		}
		
		private global::com.fenbebex.util.RTree.Node FindLeaf(global::com.fenbebex.pdf.layout.Region region, int[] index)
		{
			if (this.rootNode != null)
			{
				return this.FindLeaf(region, index, this.rootNode);
			}
			return null;
		}
		
		/// <summary>
		/// Walks from the leaf up to the root, one level per pass. An underfull node is cut from
		/// its parent and its regions are gathered for reinsertion; for the starting leaf these are
		/// its direct entries, higher up they are all leaf regions beneath it. Otherwise the node's
		/// box is rebuilt from its children when one of its edges matches an edge of the removed
		/// region, since that region may have defined that edge. Example: a node spanning x 0..10
		/// that loses a region ending at x 10 has its bounds recomputed.
		/// </summary>
		private void CondenseTree(global::com.fenbebex.util.RTree.Node leaf, global::com.fenbebex.pdf.layout.Region removed)
		{
			global::com.fenbebex.util.RTree.Node node = leaf;
			global::com.fenbebex.util.RegionList orphans = new global::com.fenbebex.util.RegionList();
			while (node != this.rootNode)
			{
				global::com.fenbebex.util.RTree.Node parent = node.parent();
				if (node.size() < this.MinEntries)
				{
					int siblingCount = parent.size();
					for (int i = 0; i < siblingCount; i++)
					{
						if (parent.@get(i) == node)
						{
							parent.removeChild(i);
							break;
						}
					}
					if (node == leaf)
					{
						node.CollectChildren(orphans);
					}
					else
					{
						this.CollectLeaves(orphans, node);
					}
				}
				else if (node.xpos() == removed.xpos() || node.endxpos() == removed.endxpos() || node.ypos() == removed.ypos() || node.endypos() == removed.endypos())
				{
					// This branch runs only when the node holds at least MinEntries (2 or more)
					// children, so get(0) exists.
					node.InitBounds(node.@get(0));
					int childCount = node.size();
					for (int i = 1; i < childCount; i++)
					{
						node.ExpandBounds(node.@get(i));
					}
				}
				node = parent;
			}
			// Orphans go back through addImpl, not add, so count stays as it is; these regions
			// were never removed from the tree's total.
			int orphanCount = orphans.size();
			for (int i = 0; i < orphanCount; i++)
			{
				this.addImpl(orphans.@get(i));
			}
		}
		
		/// <summary>
		/// Searches every child whose box contains the region, since boxes may overlap and the
		/// first matching subtree need not hold the entry. A leaf matches only on reference
		/// equality.
		/// </summary>
		private global::com.fenbebex.util.RTree.Node FindLeaf(global::com.fenbebex.pdf.layout.Region region, int[] index, global::com.fenbebex.util.RTree.Node node)
		{
			if (node.isLeaf())
			{
				int childCount = node.size();
				for (int i = 0; i < childCount; i++)
				{
					if (node.@get(i) == region)
					{
						index[0] = i;
						return node;
					}
				}
			}
			else
			{
				int childCount = node.size();
				for (int i = 0; i < childCount; i++)
				{
					global::com.fenbebex.pdf.layout.Region child = node.@get(i);
					if (contains(child, region))
					{
						global::com.fenbebex.util.RTree.Node found = this.FindLeaf(region, index, (global::com.fenbebex.util.RTree.Node)child);
						if (found != null)
						{
							return found;
						}
					}
				}
			}
			return null;
		}
		
		/// <summary>
		/// Unlike FindLeaf, this compares coordinates with equals and prunes with intersects, so
		/// any stored region with the same four edges counts as present.
		/// </summary>
		private bool ContainsIn(global::com.fenbebex.pdf.layout.Region region, global::com.fenbebex.util.RTree.Node node)
		{
			bool isLeaf = node.isLeaf();
			int childCount = node.size();
			for (int i = 0; i < childCount; i++)
			{
				global::com.fenbebex.pdf.layout.Region child = node.@get(i);
				if (isLeaf)
				{
					if (equals(region, child))
					{
						return true;
					}
				}
				else if (intersects(child, region) && this.ContainsIn(region, (global::com.fenbebex.util.RTree.Node)child))
				{
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// The first region creates a leaf root directly; later regions go through the full insert
		/// path.
		/// </summary>
		public void @add(global::com.fenbebex.pdf.layout.Region r)
		{
			if (this.rootNode == null)
			{
				this.rootNode = new global::com.fenbebex.util.RTree.Node(true);
				this.rootNode.AddChild(r);
			}
			else
			{
				this.addImpl(r);
			}
			this.count++;
		}
		
		/// <summary>
		/// Each element is cast to Region, so a foreign element throws during the loop after
		/// earlier elements have already been added. Returns this for chaining.
		/// </summary>
		public global::com.fenbebex.util.RTree addAll(global::java.util.Iterator i)
		{
			while (i.hasNext())
			{
				this.@add((global::com.fenbebex.pdf.layout.Region)i.next());
			}
			return this;
		}
		
		/// <summary>
		/// Adds to the chosen leaf, splits it when it reaches MaxEntries, then lets AdjustTree
		/// widen ancestors and place the new sibling. When the leaf is the root, AdjustTree's loop
		/// does not run, so the root is grown here instead.
		/// </summary>
		protected internal virtual void addImpl(global::com.fenbebex.pdf.layout.Region r)
		{
			global::com.fenbebex.util.RTree.Node leaf = this.ChooseLeaf(r);
			global::com.fenbebex.util.RTree.Node split = null;
			leaf.AddChild(r);
			if (leaf.size() >= this.MaxEntries)
			{
				split = this.SplitNode(leaf);
			}
			this.AdjustTree(leaf, split);
			if (leaf == this.rootNode && split != null)
			{
				this.GrowRoot(leaf, split);
			}
		}
		
		/// <summary>
		/// Area of the smallest box enclosing both regions.
		/// </summary>
		private static float CombinedArea(global::com.fenbebex.pdf.layout.Region first, global::com.fenbebex.pdf.layout.Region second)
		{
			return (global::java.lang.Math.max(first.endxpos(), second.endxpos()) - global::java.lang.Math.min(first.xpos(), second.xpos())) * (global::java.lang.Math.max(first.endypos(), second.endypos()) - global::java.lang.Math.min(first.ypos(), second.ypos()));
		}
		
		/// <summary>
		/// Moves upward one level at a time: widens the parent to cover the child, adds any pending
		/// sibling to it, and splits the parent in turn if that fills it. The new sibling then
		/// travels up to the next level. A split of the root ends the walk by growing a new root.
		/// With split null this only propagates widened bounds.
		/// </summary>
		private void AdjustTree(global::com.fenbebex.util.RTree.Node node, global::com.fenbebex.util.RTree.Node split)
		{
			while (node != this.rootNode)
			{
				global::com.fenbebex.util.RTree.Node parent = node.parentNode;
				parent.ExpandBounds(node);
				if (split != null)
				{
					parent.AddChild(split);
					split = null;
					if (parent.size() >= this.MaxEntries)
					{
						split = this.SplitNode(parent);
						if (parent == this.rootNode)
						{
							this.GrowRoot(parent, split);
							return;
						}
					}
				}
				node = parent;
			}
		}
		
		/// <summary>
		/// Moves all entries into splitBuffer, empties the node, and lets the strategy seed the
		/// node and a new sibling of the same kind before dealing out the rest. Before each pick it
		/// checks whether one side needs every remaining entry to reach MinEntries and, if so,
		/// hands them all over. Example: MinEntries 2, node has 1, sibling has 4 and one entry
		/// remains, so 2 - 1 == 1 sends it to node.
		/// </summary>
		private global::com.fenbebex.util.RTree.Node SplitNode(global::com.fenbebex.util.RTree.Node node)
		{
			this.splitBuffer.clear();
			node.CollectChildren(this.splitBuffer);
			node.ClearChildren();
			global::com.fenbebex.util.RTree.Node sibling = new global::com.fenbebex.util.RTree.Node(node.isLeaf());
			this.splitStrategy.PickSeeds(this.splitBuffer, node, sibling);
			while (this.splitBuffer.size() > 0)
			{
				// ClearChildren leaves the old bounds in place, but the first AddChild afterwards
				// resets them through InitBounds.
				if (this.MinEntries - node.size() == this.splitBuffer.size())
				{
					for (int i = this.splitBuffer.size() - 1; i > -1; i--)
					{
						node.AddChild(this.splitBuffer.@remove(i));
					}
					break;
				}
				if (this.MinEntries - sibling.size() == this.splitBuffer.size())
				{
					for (int i = this.splitBuffer.size() - 1; i > -1; i--)
					{
						sibling.AddChild(this.splitBuffer.@remove(i));
					}
					break;
				}
				this.splitStrategy.PickNext(this.splitBuffer, node, sibling);
			}
			return sibling;
		}
		
		/// <summary>
		/// Exact coordinate equality on all four edges; no tolerance.
		/// </summary>
		public static bool equals(global::com.fenbebex.pdf.layout.Region r1, global::com.fenbebex.pdf.layout.Region r2)
		{
			return r1.xpos() == r2.xpos() && r1.ypos() == r2.ypos() && r1.endxpos() == r2.endxpos() && r1.endypos() == r2.endypos();
		}
		
		/// <summary>
		/// Appends into the caller's list without clearing it.
		/// </summary>
		public virtual void universe(global::com.fenbebex.util.RegionList rl)
		{
			if (this.rootNode != null)
			{
				this.CollectLeaves(rl, this.rootNode);
			}
		}
		
		/// <summary>
		/// Hook called after each removal; does nothing here and exists to be overridden.
		/// </summary>
		protected internal virtual void wasRemoved(global::com.fenbebex.pdf.layout.Region r)
		{
		}
		
		/// <summary>
		/// Copies the settings and rebuilds the node structure through Node's copying constructor,
		/// so the two trees do not share nodes. The split strategy object is shared, as it is
		/// between any trees that use the same flag.
		/// </summary>
		public RTree(global::com.fenbebex.util.RTree rt)
		{
			this.count = 0;
			this.splitBuffer = new global::com.fenbebex.util.RegionList();
			this.MinEntries = rt.MinEntries;
			this.MaxEntries = rt.MaxEntries;
			this.splitStrategy = rt.splitStrategy;
			this.rootNode = rt.rootNode != null ? new global::com.fenbebex.util.RTree.Node(rt.rootNode, null) : null;
			this.count = rt.count;
		}
		
		public virtual void clear()
		{
			this.count = 0;
			this.rootNode = null;
		}
		
		public virtual global::com.fenbebex.util.RTree.Node root()
		{
			return this.rootNode;
		}
		
		public void addAll(global::com.fenbebex.util.RegionList rl)
		{
			int total = rl.size();
			for (int i = 0; i < total; i++)
			{
				this.@add(rl.@get(i));
			}
		}
		
		public void addAll(global::java.util.Collection c)
		{
			this.addAll(c.iterator());
		}
		
		public virtual int size()
		{
			return this.count;
		}
		
		public virtual global::com.fenbebex.util.RTree.RegionIterator iterator()
		{
			// Uses the shared pass-everything condition, so every stored region is returned.
			return this.iterator(global::com.fenbebex.util.RTree.Conditional.ALWAYS_TRUE);
		}
		
		public virtual global::com.fenbebex.util.RTree.RegionIterator intersectsWith(global::com.fenbebex.pdf.layout.Region r)
		{
			return new global::com.fenbebex.util.RTree.RegionIterator(this, new global::com.fenbebex.util.RTree.IntersectionConditional(r));
		}
		
		/// <summary>
		/// Inner nodes are pruned by intersection; entries must lie fully inside r.
		/// </summary>
		public virtual global::com.fenbebex.util.RTree.RegionIterator boundedBy(global::com.fenbebex.pdf.layout.Region r)
		{
			return new global::com.fenbebex.util.RTree.RegionIterator(this, new global::com.fenbebex.util.RTree.ContainmentConditional(r));
		}
		
		public virtual global::com.fenbebex.util.RTree.RegionIterator leftOf(global::com.fenbebex.pdf.layout.Region r)
		{
			// Query band from the large negative constant up to ADJACENCY_MARGIN short of r's left
			// edge, with its vertical limits pulled inside r's top and bottom edges by the margin.
			// Regions that only touch r's top or bottom edge line do not match.
			return new global::com.fenbebex.util.RTree.RegionIterator(this, new global::com.fenbebex.util.RTree.IntersectionConditional(new global::com.fenbebex.pdf.layout.RectImpl(-2.1474836E+09f, r.ypos() + ADJACENCY_MARGIN, r.xpos() - ADJACENCY_MARGIN, r.endypos() - ADJACENCY_MARGIN)));
		}
		
		public virtual global::com.fenbebex.util.RTree.RegionIterator rightOf(global::com.fenbebex.pdf.layout.Region r)
		{
			// Mirror of leftOf: the band starts just past r's right edge and runs to the large
			// positive constant.
			return new global::com.fenbebex.util.RTree.RegionIterator(this, new global::com.fenbebex.util.RTree.IntersectionConditional(new global::com.fenbebex.pdf.layout.RectImpl(r.endxpos() + ADJACENCY_MARGIN, r.ypos() + ADJACENCY_MARGIN, 2.1474836E+09f, r.endypos() - ADJACENCY_MARGIN)));
		}
		
		public virtual global::com.fenbebex.util.RTree.RegionIterator above(global::com.fenbebex.pdf.layout.Region r)
		{
			// Band over r's narrowed horizontal span, starting just past r's end y and running to
			// the large positive constant.
			return new global::com.fenbebex.util.RTree.RegionIterator(this, new global::com.fenbebex.util.RTree.IntersectionConditional(new global::com.fenbebex.pdf.layout.RectImpl(r.xpos() + ADJACENCY_MARGIN, r.endypos() + ADJACENCY_MARGIN, r.endxpos() - ADJACENCY_MARGIN, 2.1474836E+09f)));
		}
		
		public virtual global::com.fenbebex.util.RTree.RegionIterator below(global::com.fenbebex.pdf.layout.Region r)
		{
			// Band over r's narrowed horizontal span, from the large negative constant to just
			// before r's start y.
			return new global::com.fenbebex.util.RTree.RegionIterator(this, new global::com.fenbebex.util.RTree.IntersectionConditional(new global::com.fenbebex.pdf.layout.RectImpl(r.xpos() + ADJACENCY_MARGIN, -2.1474836E+09f, r.endxpos() - ADJACENCY_MARGIN, r.ypos() - ADJACENCY_MARGIN)));
		}
		
		public virtual bool isValid()
		{
			return this.rootNode == null || this.IsValidNode(this.rootNode);
		}
		
		/// <summary>
		/// Each region is removed by reference; regions that are not found are skipped.
		/// </summary>
		public virtual void removeAll(global::com.fenbebex.util.RegionList rl)
		{
			int total = rl.size();
			for (int i = 0; i < total; i++)
			{
				this.@remove(rl.@get(i));
			}
		}
		
		/// <summary>
		/// Instance form: true when some stored region has exactly r's coordinates. The static
		/// contains(Region, Region) tests geometric containment instead.
		/// </summary>
		public virtual bool contains(global::com.fenbebex.pdf.layout.Region r)
		{
			return this.rootNode != null && this.ContainsIn(r, this.rootNode);
		}
		
		public virtual global::com.fenbebex.util.RegionList universe()
		{
			global::com.fenbebex.util.RegionList result = new global::com.fenbebex.util.RegionList();
			this.universe(result);
			return result;
		}
		
		/// <summary>
		/// True when r1 is more than 0.8 times r2's area and their overlap, taken as the product of
		/// calcOverlap along x and along y, exceeds 80% of r2's area. Example: r2 area 100 with a 9
		/// by 9 overlap gives 81 &gt; 80, so it is true.
		/// </summary>
		public static bool fuzzyContains(global::com.fenbebex.pdf.layout.Region r1, global::com.fenbebex.pdf.layout.Region r2)
		{
			return r1.area() > r2.area() * 0.8f && global::com.fenbebex.pdf.AbstractPage.calcOverlap(r1.xpos(), r1.endxpos(), r2.xpos(), r2.endxpos()) * global::com.fenbebex.pdf.AbstractPage.calcOverlap(r1.ypos(), r1.endypos(), r2.ypos(), r2.endypos()) > 0.8f * r2.area();
		}
		
		/// <summary>
		/// Strict less-than, so a tolerance of 0 never matches; callers rely on equals for exact
		/// hits.
		/// </summary>
		public static bool fuzzyEquals(global::com.fenbebex.pdf.layout.Region r1, global::com.fenbebex.pdf.layout.Region r2, float f)
		{
			return global::java.lang.Math.abs(r1.xpos() - r2.xpos()) < f && global::java.lang.Math.abs(r1.ypos() - r2.ypos()) < f && global::java.lang.Math.abs(r1.endxpos() - r2.endxpos()) < f && global::java.lang.Math.abs(r1.endypos() - r2.endypos()) < f;
		}
		
		/// <summary>
		/// True when the regions overlap but r2 does not fully enclose r1.
		/// </summary>
		public static bool spans(global::com.fenbebex.pdf.layout.Region r1, global::com.fenbebex.pdf.layout.Region r2)
		{
			return intersects(r1, r2) && !contains(r2, r1);
		}

		/// <summary>
		/// Static bridges that let the nested iterator and other code in the assembly reach the
		/// tree's private operations.
		/// </summary>
		internal static void AdjustTreeOf(global::com.fenbebex.util.RTree tree, global::com.fenbebex.util.RTree.Node node, global::com.fenbebex.util.RTree.Node split)
		{
			tree.AdjustTree(node, split);
		}

		internal static void RemoveFromTree(global::com.fenbebex.util.RTree tree, global::com.fenbebex.util.RTree.Node node, int index, global::com.fenbebex.pdf.layout.Region region)
		{
			tree.RemoveEntry(node, index, region);
		}

		internal static float EnlargedArea(global::com.fenbebex.pdf.layout.Region first, global::com.fenbebex.pdf.layout.Region second)
		{
			return CombinedArea(first, second);
		}

		/// <summary>
		/// The split strategy instances are created once and shared by all trees.
		/// </summary>
		static RTree()
		{
			log = global::com.fenbebex.util.logging.LoggingRegistry.getLog(global::ikvm.@internal.ClassLiteral<global::com.fenbebex.util.RTree>.Value);
			perimeterSplit = new global::com.fenbebex.util.PerimeterSplit(null);
			linearSplit = new global::com.fenbebex.util.LinearSplit(null);
		}

		/// <summary>
		/// Base filter for queries. spatialMatch is asked about inner nodes, to decide whether to
		/// enter them, and about leaf entries. isTrueFor is asked only about entries, for any
		/// non-spatial test. Both return true here.
		/// </summary>
		public class Conditional : java.lang.Object
		{
			public static global::com.fenbebex.util.RTree.Conditional ALWAYS_TRUE;

			public static void InitializeConditional()
			{
			}
			
			public Conditional()
			{
			}
			
			public virtual bool isTrueFor(global::com.fenbebex.pdf.layout.Region r)
			{
				return true;
			}
			
			public virtual bool spatialMatch(global::com.fenbebex.pdf.layout.Region r)
			{
				return true;
			}

			static Conditional()
			{
				ALWAYS_TRUE = new global::com.fenbebex.util.RTree.Conditional();
			}
		}

		/// <summary>
		/// Lazy depth-first iterator over leaf entries that pass the condition. It always holds the
		/// next match in nextItem, found ahead of time, which is what hasNext reports. path is a
		/// stack of child indices from the root down to currentNode and is what lets NextLeaf
		/// resume the walk.
		/// </summary>
		public class RegionIterator : java.lang.Object, global::java.util.Iterator
		{
			private global::com.fenbebex.util.RTree.Node currentNode;
			private int currentIndex;
			/// <summary>
			/// One index per level below the root; DescendToLeaf pushes and NextLeaf pops.
			/// </summary>
			private global::com.fenbebex.util.IntList path = new global::com.fenbebex.util.IntList();
			private readonly global::com.fenbebex.util.RTree.Conditional condition;
			private readonly global::com.fenbebex.util.RTree tree;
			private global::com.fenbebex.pdf.layout.Region nextItem;
			private global::com.fenbebex.pdf.layout.Region lastReturned;
			private global::com.fenbebex.util.RTree.Node lastNode;
			private int lastIndex;

			/// <summary>
			/// On an empty tree or a root that fails spatialMatch the fields stay null, so hasNext
			/// is false from the start. Otherwise it finds the first matching leaf and looks ahead
			/// to the first matching entry.
			/// </summary>
			internal RegionIterator(global::com.fenbebex.util.RTree tree, global::com.fenbebex.util.RTree.Conditional condition)
			{
				this.condition = condition;
				this.tree = tree;
				if (tree.rootNode == null || tree.size() == 0 || !condition.spatialMatch(tree.rootNode))
				{
					return;
				}
				this.currentNode = !tree.rootNode.isLeaf() ? this.DescendToLeaf(tree.rootNode, -1) : tree.rootNode;
				if (this.currentNode != null)
				{
					this.currentIndex = 0;
					this.Advance();
				}
			}
			
			/// <summary>
			/// Scans parent's children starting after index (pass -1 to start at 0), entering only
			/// those whose box passes spatialMatch. The first leaf reached is returned with its
			/// path pushed. A subtree that yields no leaf has its index popped, and the scan moves
			/// on to the next sibling. Returns null when no child of parent leads to a leaf.
			/// </summary>
			private global::com.fenbebex.util.RTree.Node DescendToLeaf(global::com.fenbebex.util.RTree.Node parent, int index)
			{
				while (true)
				{
					index++;
					if (index >= parent.size())
					{
						return null;
					}
					global::com.fenbebex.util.RTree.Node child = (global::com.fenbebex.util.RTree.Node)parent.@get(index);
					if (this.condition.spatialMatch(child))
					{
						this.path.@add(index);
						if (child.isLeaf())
						{
							return child;
						}
						global::com.fenbebex.util.RTree.Node leaf = this.DescendToLeaf(child, -1);
						if (leaf != null)
						{
							return leaf;
						}
						this.path.pop();
					}
				}
			}
			
			/// <summary>
			/// Records the item being handed out, with its node and its position, for remove and
			/// updatePrevNodeExpansion, then searches for the following match. lastIndex is
			/// currentIndex - 1 because currentIndex was advanced past the item when it was
			/// fetched. It moves to later leaves until a match is found or no leaves remain.
			/// </summary>
			private bool Advance()
			{
				this.lastReturned = this.nextItem;
				this.lastNode = this.currentNode;
				this.lastIndex = this.currentIndex - 1;
				if (this.currentNode == null)
				{
					this.nextItem = null;
					return false;
				}
				this.nextItem = null;
				while (true)
				{
					if (this.currentIndex < this.currentNode.size())
					{
						this.nextItem = this.currentNode.@get(this.currentIndex++);
						if (!this.condition.isTrueFor(this.nextItem) || !this.condition.spatialMatch(this.nextItem))
						{
							this.nextItem = null;
							continue;
						}
					}
					if (this.nextItem != null)
					{
						return true;
					}
					this.currentNode = this.NextLeaf();
					this.currentIndex = 0;
					if (this.currentNode == null)
					{
						return false;
					}
				}
			}
			
			/// <summary>
			/// Climbs from the current leaf, popping the index of the child just left, and resumes
			/// the scan after it at that level. It keeps climbing while no leaf is found and
			/// indices remain; an empty path means the whole tree has been walked.
			/// </summary>
			private global::com.fenbebex.util.RTree.Node NextLeaf()
			{
				if (this.currentNode == null)
				{
					return null;
				}
				global::com.fenbebex.util.RTree.Node node = this.currentNode;
				global::com.fenbebex.util.RTree.Node leaf;
				do
				{
					node = node.parent();
					if (node == null)
					{
						return null;
					}
					leaf = this.DescendToLeaf(node, this.path.pop());
				}
				while (leaf == null && this.path.size() > 0);
				return leaf;
			}
			
			public virtual int fillList(global::java.util.List l)
			{
				int added = 0;
				while (this.hasNext())
				{
					l.@add(this.next());
					added++;
				}
				return added;
			}
			
			public virtual bool hasNext()
			{
				return this.nextItem != null;
			}
			
			public virtual object next()
			{
				return this.nextRegion();
			}
			
			/// <summary>
			/// Returns the item found ahead of time and moves the look-ahead on first, so
			/// lastReturned is what the caller receives.
			/// </summary>
			public virtual global::com.fenbebex.pdf.layout.Region nextRegion()
			{
				if (this.nextItem == null)
				{
					throw new global::java.util.NoSuchElementException();
				}
				this.Advance();
				return this.lastReturned;
			}
			
			public virtual global::java.util.List toList()
			{
				global::java.util.ArrayList list = new global::java.util.ArrayList();
				this.fillList(list);
				return list;
			}
			
			/// <summary>
			/// Widens the leaf that held the last returned item to cover r and propagates the wider
			/// box to the root. It throws when nothing has been returned yet.
			/// </summary>
			public virtual void updatePrevNodeExpansion(global::com.fenbebex.pdf.layout.Region r)
			{
				if (this.lastNode == null)
				{
					throw new global::java.lang.IllegalStateException("No previous node to update bounds on");
				}
				this.lastNode.ExpandBounds(r);
				global::com.fenbebex.util.RTree.AdjustTreeOf(this.tree, this.lastNode, null);
			}
			
			/// <summary>
			/// When the removed entry sits in the leaf being scanned, at a position already passed,
			/// the scan index drops by one so the entry that shifts down is not skipped. Works only
			/// once per returned item.
			/// </summary>
			public virtual void @remove()
			{
				if (this.lastReturned == null)
				{
					throw new global::java.lang.IllegalStateException("Previous returned Region already removed.");
				}
				if (this.lastNode == this.currentNode && this.lastIndex < this.currentIndex)
				{
					this.currentIndex--;
				}
				global::com.fenbebex.util.RTree.RemoveFromTree(this.tree, this.lastNode, this.lastIndex, this.lastReturned);
				this.lastReturned = null;
			}
		}

		/// <summary>
		/// Prunes nodes by intersection and accepts entries equal to the region, exactly or within
		/// the tolerance on each edge.
		/// </summary>
		public class SpatialEqualityConditional : global::com.fenbebex.util.RTree.Conditional
		{
			private readonly global::com.fenbebex.pdf.layout.Region region;
			private readonly float tolerance;

			public static void InitializeSpatialEquality()
			{
			}

			public SpatialEqualityConditional(global::com.fenbebex.pdf.layout.Region r, float f)
			{
				this.region = r;
				this.tolerance = f;
			}
			
			/// <summary>
			/// Zero tolerance: only exact matches through equals.
			/// </summary>
			public SpatialEqualityConditional(global::com.fenbebex.pdf.layout.Region r) : this(r, 0f)
			{
			}
			
			public override bool spatialMatch(global::com.fenbebex.pdf.layout.Region r)
			{
				if (r is global::com.fenbebex.util.RTree.Node)
				{
					return global::com.fenbebex.util.RTree.intersects(this.region, r);
				}
				return global::com.fenbebex.util.RTree.equals(r, this.region) || global::com.fenbebex.util.RTree.fuzzyEquals(r, this.region, this.tolerance);
			}
		}

		public class ContainmentConditional : global::com.fenbebex.util.RTree.Conditional
		{
			private readonly global::com.fenbebex.pdf.layout.Region region;

			public static void InitializeContainment()
			{
			}
			
			public ContainmentConditional(global::com.fenbebex.pdf.layout.Region r)
			{
				this.region = r;
			}
			
			/// <summary>
			/// A node that merely intersects the region may still hold entries inside it, so nodes
			/// need only intersect while entries must be contained.
			/// </summary>
			public override bool spatialMatch(global::com.fenbebex.pdf.layout.Region r)
			{
				if (r is global::com.fenbebex.util.RTree.Node)
				{
					return global::com.fenbebex.util.RTree.intersects(this.region, r);
				}
				return global::com.fenbebex.util.RTree.contains(this.region, r);
			}
		}

		public class FuzzyContainmentConditional : global::com.fenbebex.util.RTree.Conditional
		{
			private readonly global::com.fenbebex.pdf.layout.Region region;

			public static void InitializeFuzzyContainment()
			{
			}
			
			public FuzzyContainmentConditional(global::com.fenbebex.pdf.layout.Region r)
			{
				this.region = r;
			}
			
			public override bool spatialMatch(global::com.fenbebex.pdf.layout.Region r)
			{
				if (r is global::com.fenbebex.util.RTree.Node)
				{
					return global::com.fenbebex.util.RTree.intersects(this.region, r);
				}
				// Entries pass when the region covers them by more than 80% under fuzzyContains.
				return global::com.fenbebex.util.RTree.fuzzyContains(this.region, r);
			}
		}

		public class IntersectionConditional : global::com.fenbebex.util.RTree.Conditional
		{
			private readonly global::com.fenbebex.pdf.layout.Region region;

			public static void InitializeIntersection()
			{
			}
			
			public IntersectionConditional(global::com.fenbebex.pdf.layout.Region r)
			{
				this.region = r;
			}
			
			/// <summary>
			/// Used for both nodes and entries, so pruning and matching use the same test.
			/// </summary>
			public override bool spatialMatch(global::com.fenbebex.pdf.layout.Region r)
			{
				return global::com.fenbebex.util.RTree.intersects(this.region, r);
			}
		}

		/// <summary>
		/// A tree node whose inherited rectangle is kept as the bounding box of its children. A
		/// leaf holds stored regions; an inner node holds Nodes whose parentNode points back to it.
		/// </summary>
		public class Node : global::com.fenbebex.pdf.layout.RectImpl
		{
			internal global::com.fenbebex.util.RTree.Node parentNode;
			private readonly global::com.fenbebex.util.RegionList children;
			private readonly bool leaf;

			/// <summary>
			/// Copies bounds and kind, and rebuilds inner children recursively with parent links
			/// into the new tree. Leaves get a new RegionList built from the source's entries.
			/// </summary>
			internal Node(global::com.fenbebex.util.RTree.Node source, global::com.fenbebex.util.RTree.Node parent)
			{
				this.parentNode = parent;
				this.leaf = source.leaf;
				this.InitBounds(source);
				if (this.leaf)
				{
					this.children = new global::com.fenbebex.util.RegionList(source.children);
				}
				else
				{
					this.children = new global::com.fenbebex.util.RegionList(source.children.size());
					int childCount = source.children.size();
					for (int i = 0; i < childCount; i++)
					{
						this.children.@add(new global::com.fenbebex.util.RTree.Node((global::com.fenbebex.util.RTree.Node)source.children.@get(i), this));
					}
				}
			}
			
			internal Node(bool leaf)
			{
				this.leaf = leaf;
				this.children = new global::com.fenbebex.util.RegionList();
			}
			
			/// <summary>
			/// The first child sets the bounds outright rather than merging with the node's prior
			/// coordinates. A Node child is re-parented to this node.
			/// </summary>
			internal virtual void AddChild(global::com.fenbebex.pdf.layout.Region region)
			{
				if (this.children.size() == 0)
				{
					this.InitBounds(region);
				}
				else
				{
					this.ExpandBounds(region);
				}
				this.children.@add(region);
				global::com.fenbebex.util.RTree.Node childNode = region as global::com.fenbebex.util.RTree.Node;
				if (childNode != null)
				{
					childNode.parentNode = this;
				}
			}
			
			/// <summary>
			/// Appends the children in order; the node keeps them.
			/// </summary>
			internal virtual void CollectChildren(global::com.fenbebex.util.RegionList list)
			{
				list.addAll(this.children);
			}
			
			internal virtual void ClearChildren()
			{
				this.children.clear();
			}
			
			internal virtual void InitBounds(global::com.fenbebex.pdf.layout.Region region)
			{
				this.x = region.xpos();
				this.y = region.ypos();
				this.x2 = region.endxpos();
				this.y2 = region.endypos();
			}
			
			internal virtual void ExpandBounds(global::com.fenbebex.pdf.layout.Region region)
			{
				this.x2 = global::java.lang.Math.max(region.endxpos(), this.x2);
				this.y2 = global::java.lang.Math.max(region.endypos(), this.y2);
				this.x = global::java.lang.Math.min(this.x, region.xpos());
				this.y = global::java.lang.Math.min(this.y, region.ypos());
			}
			
			public virtual global::com.fenbebex.pdf.layout.Region @get(int i)
			{
				return this.children.@get(i);
			}
			
			public virtual bool isLeaf()
			{
				return this.leaf;
			}
			
			public virtual global::com.fenbebex.util.RTree.Node parent()
			{
				return this.parentNode;
			}
			
			/// <summary>
			/// Does not shrink the bounds; callers such as CondenseTree recompute them.
			/// </summary>
			public virtual void removeChild(int i)
			{
				this.children.@remove(i);
			}
			
			public virtual int size()
			{
				return this.children.size();
			}
		}

		public class SpanningConditional : global::com.fenbebex.util.RTree.Conditional
		{
			private readonly global::com.fenbebex.pdf.layout.Region region;

			public static void InitializeSpanning()
			{
			}
			
			public SpanningConditional(global::com.fenbebex.pdf.layout.Region r)
			{
				this.region = r;
			}
			
			/// <summary>
			/// Nodes are entered when they intersect the region; entries match when they overlap it
			/// without fully enclosing it, per spans.
			/// </summary>
			public override bool spatialMatch(global::com.fenbebex.pdf.layout.Region r)
			{
				if (r is global::com.fenbebex.util.RTree.Node)
				{
					return global::com.fenbebex.util.RTree.intersects(this.region, r);
				}
				return global::com.fenbebex.util.RTree.spans(this.region, r);
			}
		}
	}
}
