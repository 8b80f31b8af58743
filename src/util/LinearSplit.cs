/*
 * Linear-cost split rules for an RTree node. PickSeeds takes as seeds the two regions lying
 * farthest apart along x or y, one per node. PickNext places the list's last region without
 * comparing the others. Both remove what they place from the list.
 */
using com.fenbebex.pdf.layout;

namespace com.fenbebex.util
{
	internal sealed class LinearSplit : SplitStrategy
	{
		internal LinearSplit(SubclassCtorTag tag)
			: this()
		{
		}

		private LinearSplit()
			: base(null)
		{
		}

		/// <summary>
		/// Along each axis, separation is the largest low edge minus the smallest high edge, and
		/// ties keep the first index. E.g. A at x 0..10 (index 0) and B at x 20..30 (index 1) give
		/// 20 - 10 = 10 on x.
		/// </summary>
		public override void PickSeeds(RegionList rl, RTree.Node node, RTree.Node node2)
		{
			float maxLowX;
			float maxLowY = maxLowX = float.NegativeInfinity;
			float minHighX;
			float minHighY = minHighX = float.PositiveInfinity;
			int maxLowXIndex = 0;
			int minHighXIndex = 0;
			int maxLowYIndex = 0;
			int minHighYIndex = 0;
			int i = 0;
			int size = rl.size();
			while (true)
			{
				if (i >= size)
				{
					break;
				}

				Region r = rl.get(i);
				if (r.xpos() > maxLowX)
				{
					maxLowX = r.xpos();
					maxLowXIndex = i;
				}
				if (r.endxpos() < minHighX)
				{
					minHighX = r.endxpos();
					minHighXIndex = i;
				}
				if (r.ypos() > maxLowY)
				{
					maxLowY = r.ypos();
					maxLowYIndex = i;
				}
				if (r.endypos() < minHighY)
				{
					minHighY = r.endypos();
					minHighYIndex = i;
				}
				i++;
			}
			// One region can hold both extremes of an axis (identical or nested regions); the
			// largest low among the other regions is then taken instead.
			if (maxLowXIndex == minHighXIndex)
			{
				maxLowX = float.NegativeInfinity;
				for (i = 0; i < size; i++)
				{
					if (i != minHighXIndex && rl.get(i).xpos() > maxLowX)
					{
						maxLowX = rl.get(i).xpos();
						maxLowXIndex = i;
					}
				}
			}
			if (maxLowYIndex == minHighYIndex)
			{
				maxLowY = float.NegativeInfinity;
				for (i = 0; i < size; i++)
				{
					if (i != minHighYIndex && rl.get(i).ypos() > maxLowY)
					{
						maxLowY = rl.get(i).ypos();
						maxLowYIndex = i;
					}
				}
			}
			int lowIndex;
			int highIndex;
			// The axis with the larger raw separation wins, and y wins a tie. The exceptions fire
			// when, after the fallback, one region still holds both extremes, as with fewer than
			// two regions.
			if (maxLowX - minHighX > maxLowY - minHighY)
			{
				if (maxLowXIndex == minHighXIndex)
				{
					throw new java.lang.IllegalStateException("Duplicate x separation indices.");
				}
				if (maxLowXIndex < minHighXIndex)
				{
					lowIndex = maxLowXIndex;
					highIndex = minHighXIndex;
				}
				else
				{
					lowIndex = minHighXIndex;
					highIndex = maxLowXIndex;
				}
			}
			else
			{
				if (maxLowYIndex == minHighYIndex)
				{
					throw new java.lang.IllegalStateException("Duplicate y separation indices.");
				}
				if (maxLowYIndex < minHighYIndex)
				{
					lowIndex = maxLowYIndex;
					highIndex = minHighYIndex;
				}
				else
				{
					lowIndex = minHighYIndex;
					highIndex = maxLowYIndex;
				}
			}
			// The higher index is removed first so lowIndex still points at its region; node gets
			// the higher-index seed, node2 the lower.
			Region highSeed = rl.remove(highIndex);
			node.AddChild(highSeed);
			Region lowSeed = rl.remove(lowIndex);

			node2.AddChild(lowSeed);
		}

		public override void PickNext(RegionList rl, RTree.Node node, RTree.Node node2)
		{
			// Takes the list's last region and gives it to the node whose area grows less. On a
			// tie it goes to the smaller node, else to node2. The list must not be empty.
			Region r = rl.remove(rl.size() - 1);
			float growth = RTree.EnlargedArea(r, node) - node.area();
			float growth2 = RTree.EnlargedArea(r, node2) - node2.area();
			RTree.Node target;
			if (growth < growth2)
			{
				target = node;
			}
			else
			{
				if (growth > growth2)
				{
					target = node2;
				}
				else
				{
					if (node.area() < node2.area())
					{
						target = node;
					}
					else
					{
						target = node2;
					}
				}
			}
			target.AddChild(r);
		}
	}
}
