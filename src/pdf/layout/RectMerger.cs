using IKVM.Attributes;
using java.util;

namespace com.fenbebex.pdf.layout
{
	/// <summary>
	/// Finds the rectangles that a page's horizontal and vertical rules enclose, such as the cells
	/// of a ruled table. Each rectangle is the smallest one closed by a top rule, a left rule, the
	/// nearest rule below the top that crosses the left one, and the nearest rule right of the
	/// left one that crosses both horizontal rules.
	/// </summary>
	[SourceFile("SourceFile")]
	internal sealed class RectMerger : java.lang.Object
	{
		private BlockLayout layout;

		public RectMerger(BlockLayout bl)
		{
			this.layout = bl;
		}

		/// <summary>
		/// Builds the rectangles from the layout's current rule lists. They come back normalized,
		/// so y is the lower edge.
		/// </summary>
		public RectList BuildRects()
		{
			RectList result = new RectList();
			if (layout.glines_horiz.size() < 2 || layout.glines_vert.size() < 2)
			{
				return result;
			}
			// Horizontal rules from the top of the page down, vertical ones from left to right,
			// so every scanner only needs to look forward.
			ArrayList sorted = new ArrayList(layout.glines_horiz);
			Collections.sort(sorted, new GLine.GLineYPosComparator());
			Collections.reverse(sorted);
			GLine[] horiz = ToArray(sorted);
			sorted = new ArrayList(layout.glines_vert);
			Collections.sort(sorted, new GLine.GLineXPosComparator());
			GLine[] vert = ToArray(sorted);
			for (int t = 0; t < horiz.Length; t++)
			{
				GLine top = horiz[t];
				IntersectingLineScanner lefts = new IntersectingLineScanner(this, vert, top);
				while (lefts.Seek())
				{
					GLine left = lefts.Next();
					AboveLineScanner bottoms = new AboveLineScanner(this, horiz, t + 1, top, left);
					while (bottoms.Seek())
					{
						GLine bottom = bottoms.Next();
						CrossingLineScanner rights = new CrossingLineScanner(this, vert, lefts.Position(), left, top, bottom);
						if (rights.Seek())
						{
							LineBoundedRect rect = new LineBoundedRect(left, bottom, rights.Current(), top);
							rect.normalize();
							result.Add(rect);
							break;
						}
					}
				}
			}
			return result;
		}

		private static GLine[] ToArray(ArrayList lines)
		{
			GLine[] array = new GLine[lines.size()];
			for (int i = 0; i < array.Length; i++)
			{
				array[i] = (GLine)lines.get(i);
			}
			return array;
		}
	}
}
