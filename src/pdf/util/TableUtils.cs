/*
 * Turns the tables on a page into CSV text. getAllTables walks the page's text content depth
 * first, gathering each Table without searching inside it, and convertTablesToCSV converts each
 * one in that order. convertToCSV quotes every cell through blockToQuotedText, which reuses one
 * cell buffer that the table's OutputTarget writes into.
 */
using com.fenbebex.pdf.layout;

namespace com.fenbebex.pdf.util
{
	public class TableUtils : java.lang.Object
	{
		/// <summary>
		/// Clears the buffer and writes an opening quote; the block then pipes its text through
		/// outTarget, which convertToCSV builds over this same buffer. The backward scan stops at
		/// index 1 to skip the opening quote, and it doubles each inner quote without shifting
		/// positions it has yet to visit: a"b becomes "a""b".
		/// </summary>
		private static string blockToQuotedText(Block block, OutputTarget outTarget, java.lang.StringBuffer buffer)
		{
			buffer.delete(0, buffer.length());
			buffer.append('"');
			block.pipe(outTarget);
			for (int k = buffer.length() - 1; k >= 1; k--)
			{
				if (buffer.charAt(k) == '"')
				{
					buffer.insert(k, "\"");
				}
			}
			buffer.append('"');
			return buffer.toString();
		}

		private TableUtils()
		{
		}

		public static string convertToCSV(Table t, char separator)
		{
			return convertToCSV(t, separator, "\n");
		}

		/// <summary>
		/// Casts t to TableImpl. Separators go only between cells, and rowDelim follows every row
		/// including the last, so an empty table gives an empty string. Cells x and y with ',' give
		/// "x","y" then rowDelim.
		/// </summary>
		public static string convertToCSV(Table t, char separator, string rowDelim)
		{
			java.lang.StringBuffer csvBuffer = new java.lang.StringBuffer(1024);
			java.lang.StringBuffer cellBuffer = new java.lang.StringBuffer(512);
			OutputTarget outTarget = new OutputTarget(cellBuffer);
			TableImpl tableImpl = (TableImpl)t;
			for (int i = 0; i < tableImpl.getRowCnt(); i++)
			{
				BlockParent row = tableImpl.getRow(i);
				int j = 0;
				int childCnt = row.getChildCnt();
				while (j < childCnt)
				{
					Block child = row.getChild(j);
					csvBuffer.append(blockToQuotedText(child, outTarget, cellBuffer));
					if (j + 1 < childCnt)
					{
						csvBuffer.append(separator);
					}
					j++;
				}
				csvBuffer.append(rowDelim);
			}
			return csvBuffer.toString();
		}

		public static java.util.List getAllTables(Page p)
		{
			java.util.ArrayList arrayList = new java.util.ArrayList();
			collectTables(p.getTextContent(), arrayList);
			return arrayList;
		}

		private static void collectTables(BlockParent blockParent, java.util.List list)
		{
			int i = 0;
			int childCnt = blockParent.getChildCnt();
			while (i < childCnt)
			{
				Block child = blockParent.getChild(i);
				if (child is Table)
				{
					list.add(child);
				}
				else
				{
					collectTables(child, list);
				}
				i++;
			}
		}

		public static string[] convertTablesToCSV(Page p, char ch)
		{
			return convertTablesToCSV(p, ch, "\n");
		}

		public static string[] convertTablesToCSV(Page p, char ch, string str)
		{
			java.util.List allTables = getAllTables(p);
			java.util.LinkedList linkedList = new java.util.LinkedList();
			java.util.Iterator iterator = allTables.iterator();
			while (iterator.hasNext())
			{
				linkedList.add(convertToCSV((Table)iterator.next(), ch, str));
			}
			return (string[])linkedList.toArray(new string[linkedList.size()]);
		}
	}
}
