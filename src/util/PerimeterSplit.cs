/*
 * Split rule that grows whichever node gives the smallest bounding-box perimeter; seed selection
 * is inherited from SplitStrategy.
 */
using System;
using com.fenbebex.pdf.layout;

namespace com.fenbebex.util
{
	internal sealed class PerimeterSplit : SplitStrategy
	{
		internal PerimeterSplit(SubclassCtorTag tag) : this()
		{
		}

		private PerimeterSplit()
			: base(null)
		{
		}

		/// <summary>
		/// Perimeter of the box enclosing both regions: x 0..2 y 0..1 with x 1..4 y 0..3 gives 2*4
		/// + 2*3 = 14.
		/// </summary>
		private static float CombinedPerimeter(Region r1, Region r2)
		{
			return 2f * (Math.Max(r1.endxpos(), r2.endxpos()) - Math.Min(r1.xpos(), r2.xpos())) + 2f * (Math.Max(r1.endypos(), r2.endypos()) - Math.Min(r1.ypos(), r2.ypos()));
		}

		/// <summary>
		/// Keeps, over all regions, the smallest combined perimeter with either node and moves that
		/// region into that node. A per-region tie goes to node2, and an overall tie to the earlier
		/// region. An empty list makes remove throw.
		/// </summary>
		public override void PickNext(RegionList rl, RTree.Node node, RTree.Node node2)
		{
			float minPerimeter = float.PositiveInfinity;
			int chosenIndex = 0;
			RTree.Node target = node;
			int index = 0;
			int size = rl.size();
			while (true)
			{
				if (index >= size)
				{
					break;
				}

				Region r = rl.get(index);
				float perimeter = CombinedPerimeter(r, node);
				float perimeter2 = CombinedPerimeter(r, node2);
				if (perimeter < perimeter2)
				{
					if (perimeter < minPerimeter)
					{
						minPerimeter = perimeter;
						chosenIndex = index;
						target = node;
					}
				}
				else
				{
					if (perimeter2 < minPerimeter)
					{
						minPerimeter = perimeter2;
						chosenIndex = index;
						target = node2;
					}
				}
				index++;
			}
			Region chosen = rl.remove(chosenIndex);
			target.AddChild(chosen);
		}
	}
}
