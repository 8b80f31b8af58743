/*
 * Default rules for dividing an RTree node's regions between two nodes, with LinearSplit and
 * PerimeterSplit overriding them. PickSeeds places the pair that would waste the most area if
 * boxed together, one in each node. Each PickNext call moves one more region from the list into a
 * node.
 */
using System;
using com.fenbebex.pdf.layout;

namespace com.fenbebex.util
{
	internal class SplitStrategy : java.lang.Object
	{
		internal SplitStrategy(SubclassCtorTag tag)
			: this()
		{
		}

		/// <summary>
		/// Picks the region with the largest gap between the two nodes' growth, the first on ties.
		/// It goes to the node growing less, then to the smaller node, else to node2.
		/// </summary>
		public virtual void PickNext(RegionList rl, RTree.Node node, RTree.Node node2)
		{
			float maxDifference = float.NegativeInfinity;
			float chosenGrowth = 0f;
			float chosenGrowth2 = 0f;
			int chosenIndex = 0;
			int index = 0;
			int size = rl.size();

			while (true)
			{
				if (index >= size)
				{
					break;
				}
				Region r = rl.get(index);
				float growth = RTree.EnlargedArea(r, node) - node.area();
				float growth2 = RTree.EnlargedArea(r, node2) - node2.area();
				float difference = Math.Abs(growth - growth2);
				if (difference > maxDifference)
				{
					maxDifference = difference;
					chosenGrowth = growth;
					chosenGrowth2 = growth2;
					chosenIndex = index;
				}
				index++;
			}
			RTree.Node target;
			if (chosenGrowth < chosenGrowth2)
			{
				target = node;
			}
			else if (chosenGrowth > chosenGrowth2)
			{
				target = node2;
			}
			else if (node.area() < node2.area())
			{
				target = node;
			}
			else
			{
				target = node2;
			}

			Region chosen = rl.remove(chosenIndex);
			target.AddChild(chosen);
		}

		public virtual void PickSeeds(RegionList rl, RTree.Node node, RTree.Node node2)
		{
			int size = rl.size();
			float maxWaste = float.NegativeInfinity;
			int firstSeed = 0;
			int secondSeed = 0;
			int outer = 0;
			int outerLimit = size - 1;
			while (true)
			{
				if (outer >= outerLimit)
				{
					break;
				}
				Region r = rl.get(outer);
				int inner = 1;
				while (true)
				{
					if (inner >= size)
					{
						break;
					}
					Region r2 = rl.get(inner);

					// Waste is EnlargedArea minus both areas, e.g. enlarged 3 with areas 1 and 1
					// gives 1.
					float waste = RTree.EnlargedArea(r, r2) - r.area() - r2.area();
					if (waste > maxWaste)
					{
						maxWaste = waste;
						firstSeed = outer;
						secondSeed = inner;
					}
					inner++;
				}
				outer++;
			}
			// Both indices still zero means no pair beat negative infinity, as when the list holds
			// fewer than two regions.
			if (firstSeed == 0 && secondSeed == 0)
			{
				throw new java.lang.IllegalStateException("Could not find seeds from list of size [" + rl.size() + "]");
			}
			Region seed2 = rl.remove(secondSeed);
			node2.AddChild(seed2);

			Region seed = rl.remove(firstSeed);
			node.AddChild(seed);
		}

		private SplitStrategy()
		{
		}
	}
}
