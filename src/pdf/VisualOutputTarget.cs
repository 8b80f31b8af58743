/*
 * Renders each page as plain text that roughly keeps the horizontal placement of words. startPage
 * rebuilds the page's block list into one HorizontalTextBlock: it merges lines that
 * BlockLayout.isOnSameLine pairs, and it either attaches rotated text to overlapping lines or new
 * ones, or drops it. The startLine, textUnit, spaces and linebreaks callbacks share currentLine,
 * currentWord, lastUnit and pendingSpacing to build VisualLine and Word2 objects and to collect
 * unit widths, so startLine must come before textUnit, and a textUnit must come before spaces.
 * endPage turns the median width into a column width, lays each line into a row of cells and
 * writes the rows to the OutputTarget.
 */
using System;
using System.Collections;
using cli = global::System;
using global::System.Globalization;
using global::System.Reflection;
using global::System.Runtime.CompilerServices;
using global::IKVM.Runtime;
using global::ikvm.runtime;
using global::java.util;
using global::com.fenbebex.util;
using global::com.fenbebex.pdf.layout;
using global::com.fenbebex.pdf;
namespace com.fenbebex.pdf
{
	[global::IKVM.Attributes.SourceFile("SourceFile")]
	public class VisualOutputTarget : OutputHandler
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::System.Runtime.CompilerServices.SpecialName]
		public static void InitializeStatics()
		{
		}
		
		/// <summary>
		/// Both constructors set the same collections and defaults (spacing scale 1, rotated text
		/// included) and differ only in what the OutputTarget wraps.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 42, 232, 40, 112, 240, 71, 112, 107, 135, 112, 112, 141, 235, 73, 108 })]
		public VisualOutputTarget(global::java.lang.Appendable a)
		{
			lines = new global::java.util.ArrayList(128);
			pageLines = new global::java.util.ArrayList(128);
			unitWidths = new global::com.fenbebex.util.FloatList(512);
			spacingScale = 1f;
			includingRotatedChars = true;
			sortedSpans = new global::java.util.ArrayList(128);
			spansByKey = new global::com.fenbebex.util.IntMap(512);
			rows = new global::java.util.ArrayList(32);
			buffer = new global::java.lang.StringBuilder();
			output = new global::com.fenbebex.pdf.OutputTarget(a);
		}
		
		/// <summary>
		/// endPage compares cells to this object by reference, so only this instance marks a spacer
		/// cell.
		/// </summary>
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Synthetic)]
		internal static object GetSpacerMarker()
		{
			return spacerMarker;
		}
		
		[global::IKVM.Attributes.LineNumberTable(60)]
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Synthetic)]
		internal static global::java.lang.StringBuilder GetBuffer(VisualOutputTarget target)
		{
			return target.buffer;
		}
		
		/// <summary>
		/// Gives the unit to the line of this block with the largest positive vertical overlap;
		/// failing that, it tries each child block in turn, depth first, and stops at the first one
		/// that takes it. If calcOverlap gives 5 for one line and 8 for a later one, the later line
		/// gets the unit; a tie keeps the earlier line.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 161, 50, 98, 102, 109, 105, 113, 127, 2, 101, 99, 227, 58, 233, 74, 99, 108, 162, 109, 55, 198 })]
		private bool AttachToOverlappingLine(global::com.fenbebex.pdf.layout.TextUnitImpl unit, global::com.fenbebex.pdf.layout.BaseBlockImpl block)
		{
			global::com.fenbebex.pdf.layout.Line bestLine = null;
			float bestOverlap = 0f;
			int lineIndex = 0;
			int lineCount = block.getLineCnt();
			while (true)
			{
				if (lineIndex >= lineCount)
				{
					break;
				}
				global::com.fenbebex.pdf.layout.Line line = block.getLine(lineIndex);
				// Lines after the first one whose endypos is less than the unit's ypos are never
				// tested, so the block's lines must come with y decreasing for none to be missed.
				if (line.endypos() < unit.ypos())
				{
					break;
				}
				float overlap = AbstractPage.calcOverlap(unit.ypos(), unit.endypos(), line.ypos(), line.endypos());
				if (overlap > bestOverlap)
				{
					bestOverlap = overlap;
					bestLine = line;
				}
				lineIndex++;
			}
			if (bestLine != null)
			{
				((com.fenbebex.pdf.layout.BaseLineImpl)(object)bestLine).add(unit);
				return true;
			}
			lineIndex = 0;
			lineCount = block.getChildCnt();
			while (true)
			{
				if (lineIndex >= lineCount)
				{
					break;
				}
				if (AttachToOverlappingLine(unit, (com.fenbebex.pdf.layout.BaseBlockImpl)(object)block.getChild(lineIndex)))
				{
					return true;
				}
				lineIndex++;
			}
			return false;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 37, 232, 45, 112, 240, 71, 112, 107, 135, 112, 112, 141, 203, 108 })]
		public VisualOutputTarget(global::java.io.Writer w)
		{
			lines = new global::java.util.ArrayList(128);
			pageLines = new global::java.util.ArrayList(128);
			unitWidths = new global::com.fenbebex.util.FloatList(512);
			spacingScale = 1f;
			includingRotatedChars = true;
			sortedSpans = new global::java.util.ArrayList(128);
			spansByKey = new global::com.fenbebex.util.IntMap(512);
			rows = new global::java.util.ArrayList(32);
			buffer = new global::java.lang.StringBuilder();
			output = new global::com.fenbebex.pdf.OutputTarget(w);
		}
		
		/// <summary>
		/// endPage scales widths by 1 / f, so f = 2 halves the column width (never below 3) and
		/// gives more cells, and so more spaces, for each gap. A negative f makes every product
		/// negative, so the column width becomes 3.
		/// </summary>
		public virtual void setSpacingScale(float f)
		{
			spacingScale = f;
		}
		
		public virtual float getSpacingScale()
		{
			return spacingScale;
		}
		
		public virtual bool isIncludingRotatedChars()
		{
			return includingRotatedChars;
		}
		
		/// <summary>
		/// When false, startPage drops the units of lines whose head has a nonzero theta, because
		/// those lines have already been taken out of the page list.
		/// </summary>
		public virtual void setIncludingRotatedChars(bool b)
		{
			includingRotatedChars = b;
		}
		
		/// <summary>
		/// Builds rows of fixed-width cells from the page's lines, adds a cell per span key, then
		/// prints the rows. The opening linebreaks(1) runs even when no rows result.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 85, 140, 159, 7, 206, 124, 129, 122, 130, 107, 223, 7, 127, 15, 119, 104, 115, 112, 174, 255, 4, 57, 233, 74, 139, 171, 121, 116, 121, 100, 154, 241, 58, 235, 73, 114, 99, 118, 54, 168, 199, 111, 103, 116, 121, 116, 105, 112, 100, 191, 2, 115, 107, 106, 226, 61, 232, 56, 235, 61, 235, 85, 99, 127, 7, 121, 116, 100, 145, 99, 118, 112, 102, 162, 144, 100, 104, 102, 130, 115, 131, 206, 228, 44, 235, 87, 236, 35, 235, 97, 108 })]
		public override void endPage(Page p)
		{
			output.linebreaks(1);
			rows.ensureCapacity(IKVM.Runtime.ByteCodeHelper.d2i(lines.size() * 1.5));
			float inverseScale = (float)(1f / spacingScale);
			int widthCount = unitWidths.size();
			// With no positive unit width there is no column width to derive, so no rows are
			// built; the page still ends on the output target.
			if (widthCount == 0)
			{
				output.endPage(p);
				return;
			}
			float columnWidth;
			// A single width is used as is; otherwise the middle of the sorted list is taken, the
			// upper middle for an even count. Widths 2, 4, 6, 8 at scale 1 give index 2, so 6;
			// anything under 3 becomes 3.
			if (widthCount == 1)
			{
				columnWidth = java.lang.Math.max((float)(unitWidths.get(0) * inverseScale), 3f);
			}
			else
			{
				unitWidths.sort();
				columnWidth = java.lang.Math.max((float)(unitWidths.get(unitWidths.size() / 2) * inverseScale), 3f);
			}
			// The all-null template that each row copies has about 1.2 times the columns needed to
			// reach blockEnd: blockEnd 600 and width 6 give 100 times 1.2, so 120 cells.
			java.util.ArrayList emptyRow = new java.util.ArrayList(global::java.util.Arrays.asList(new object[IKVM.Runtime.ByteCodeHelper.d2i(java.lang.Math.ceil((double)(float)(blockEnd / columnWidth)) * 1.2)]));
			int lineIndex = 0;
			int lineCount = lines.size();
			while (true)
			{
				if (lineIndex >= lineCount)
				{
					break;
				}
				java.util.ArrayList row = new java.util.ArrayList(emptyRow);
				VisualLine visualLine = (VisualLine)lines.get(lineIndex);
				visualLine.LayoutWords(row, columnWidth, sortedSpans);
				rows.add(row);
				// A break count of n adds n - 1 null rows, which print as blank lines; a count of
				// 1 or less adds none.
				int extraLine = 1;
				while (true)
				{
					if (extraLine >= visualLine.GetLineNumber())
					{
						break;
					}
					rows.add(null);
					extraLine++;
				}
				lineIndex++;
			}
			java.util.Collections.sort(sortedSpans);
			spansByKey.clear();
			int spanIndex = 0;
			int spanCount = sortedSpans.size();
			while (true)
			{
				if (spanIndex >= spanCount)
				{
					break;
				}
				SortedSpan span = (SortedSpan)sortedSpans.get(spanIndex);
				// An identity map keyed by span.items is needed because ArrayList equality
				// compares contents, and the lookup below must find the exact row list. A later
				// span for the same key and row replaces the earlier one.
				java.util.IdentityHashMap spansForKey = (global::java.util.IdentityHashMap)spansByKey.get(span.sortKey);
				if (spansForKey == null)
				{
					spansByKey.put(span.sortKey, spansForKey = new global::java.util.IdentityHashMap());
				}
				spansForKey.put(span.items, span);
				spanIndex++;
			}
			int[] keys = new int[spansByKey.size()];
			int keyIndex = 0;
			global::com.fenbebex.util.IntMap.IntMapKeyIterator keyIterator = spansByKey.keys();
			while (true)
			{
				if (!keyIterator.hasNext())
				{
					break;
				}
				keys[keyIndex] = ((global::com.fenbebex.util.IntMap.Entry)keyIterator.next()).getKey();
				keyIndex++;
			}
			java.util.Arrays.sort(keys);
			// The highest key is handled first, so inserting a cell at one key never shifts the
			// positions of keys still to be handled.
			int keyPos = keys.Length - 1;
			while (true)
			{
				if (keyPos <= -1)
				{
					break;
				}
				int key = keys[keyPos];
				global::java.util.IdentityHashMap spansForKey = (global::java.util.IdentityHashMap)spansByKey.get(key);
				int rowIndex = 0;
				int rowCount = rows.size();
				while (true)
				{
					if (rowIndex >= rowCount)
					{
						break;
					}
					java.util.ArrayList row = (global::java.util.ArrayList)rows.get(rowIndex);
					if (row != null)
					{
						// Each non-null row gains at most one cell for this key, which keeps
						// columns aligned. A row with its own span gets, at sortKey, the spacer
						// marker if the span is flagged, else null; remove makes sure each span is
						// applied once.
						SortedSpan span = (SortedSpan)spansForKey.remove(row);
						if (span != null)
						{
							row.add(span.sortKey, !span.flagged ? null : spacerMarker);
						}
						else
						{
							// Other rows get an extra null at their first empty cell at or after
							// the key, widening a gap without moving text; a row with no such cell
							// is left unchanged.
							int column = key;
							int columnCount = row.size();
							while (true)
							{
								if (column >= columnCount)
								{
									break;
								}
								if (row.get(column) == null)
								{
									row.add(column, null);
									break;
								}
								column++;
							}
						}
					}
					rowIndex++;
				}
				keyPos += -1;
			}
			Word2 lastWord = null;
			// Skips the columns left of the block but keeps one of them: blockStart 72 and width 6
			// give floor(12) - 1 = 11, and the result never drops below 0.
			int firstColumn = IKVM.Runtime.ByteCodeHelper.d2i(java.lang.Math.max(0f, java.lang.Math.floor((double)(float)(blockStart / columnWidth)) - 1f));
			int outputRow = 0;
			int outputRowCount = rows.size();
			while (true)
			{
				if (outputRow >= outputRowCount)
				{
					break;
				}
				java.util.ArrayList cells = (global::java.util.ArrayList)rows.get(outputRow);
				if (cells == null)
				{
					output.linebreaks(1);
				}
				else
				{
					int pendingSpaces = 0;
					int column = firstColumn;
					int cellCount = cells.size();
					while (true)
					{
						if (column >= cellCount)
						{
							break;
						}
						// Spacer and null cells each add a pending space, but only a null resets
						// lastWord, so a word split only by spacers is printed once.
						if (cells.get(column) == spacerMarker)
						{
							pendingSpaces++;
						}
						else
						{
							Word2 word = (Word2)cells.get(column);
							if (word == null)
							{
								pendingSpaces++;
								lastWord = word;
							}
							else if (word != lastWord)
							{
								output.spaces(java.lang.Math.max(pendingSpaces, 1));
								pendingSpaces = 0;
								word.Render(this, output);
								lastWord = word;
							}
						}
						column++;
					}
					output.linebreaks(1);
				}
				outputRow++;
			}
			output.endPage(p);
		}
		
		/// <summary>
		/// Each call overwrites both edges, so endPage uses the extent of the most recent block
		/// only.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 135, 108, 108 })]
		public override void startBlock(global::com.fenbebex.pdf.layout.Block b)
		{
			blockStart = b.xpos();
			blockEnd = b.endxpos();
		}
		
		/// <summary>
		/// Any pending spacing gets this unit's xpos as its offset, which records the gap since the
		/// previous unit's end. The unit opens a new Word2 when no word is open and otherwise
		/// extends the open word; only positive widths feed the column-width median.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 140, 104, 241, 71, 135, 104, 109, 147, 172, 199, 158 })]
		public override void textUnit(global::com.fenbebex.pdf.layout.TextUnit tu)
		{
			if (pendingSpacing != null)
			{
				pendingSpacing.SetOffset(tu.xpos());
				pendingSpacing = null;
			}
			if (currentWord == null)
			{
				currentWord = new Word2(this, tu);
				currentLine.AddWord(currentWord);
			}
			else
			{
				currentWord.AddUnit(tu);
			}
			lastUnit = tu;
			if (tu.width() > 0)
			{
				unitWidths.add(tu.width());
			}
		}
		
		/// <summary>
		/// Ignored before the first startLine. lastUnit is dereferenced, so a textUnit must already
		/// have come on this page; the open word gets i through SetIndex and is then closed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 166, 104, 119, 113, 104, 108, 199 })]
		public override void spaces(int i)
		{
			if (currentLine != null)
			{
				pendingSpacing = new SpacingInfo(lastUnit.endxpos(), i);
				currentLine.ApplyStyle(pendingSpacing);
				if (currentWord != null)
				{
					currentWord.SetIndex(i);
					currentWord = null;
				}
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 178, 104, 140 })]
		public override void linebreaks(int i)
		{
			if (currentLine != null)
			{
				currentLine.SetLineNumber(i);
			}
		}
		
		/// <summary>
		/// Lines keep the order they start in, which is the order endPage builds rows in; starting
		/// a line also closes any open word.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 184, 108, 114, 103 })]
		public override void startLine(global::com.fenbebex.pdf.layout.Line l)
		{
			currentLine = new VisualLine(l);
			lines.add(currentLine);
			currentWord = null;
		}
		
		public override void endLine(global::com.fenbebex.pdf.layout.Line l)
		{
		}
		
		/// <summary>
		/// Resets all per-page state and, when the page has blocks, replaces them with one
		/// HorizontalTextBlock; p is cast to BlockLayout.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 160, 206, 107, 107, 103, 103, 103, 103, 107, 107, 235, 75, 103, 103, 140, 109, 110, 13, 230, 69, 135, 119, 116, 115, 114, 49, 168, 238, 58, 235, 74, 177, 99, 119, 100, 116, 134, 118, 105, 110, 228, 56, 235, 76, 125, 118, 57, 200, 102, 136, 107, 112, 120, 10, 232, 70, 103, 117, 208, 114, 112, 127, 4, 105, 226, 60, 232, 72, 238, 51, 235, 81, 114, 48, 232, 70 })]
		public override void startPage(Page p)
		{
			lines.clear();
			pageLines.clear();
			currentLine = null;
			currentWord = null;
			lastUnit = null;
			pendingSpacing = null;
			unitWidths.clear();
			rows.clear();
			sortedSpans.clear();
			com.fenbebex.pdf.layout.BlockLayout pageLayout = (com.fenbebex.pdf.layout.BlockLayout)(object)p;
			com.fenbebex.pdf.layout.BlockList blocks = pageLayout.getBlockList();
			if (blocks.size() > 0)
			{
				int blockIndex = 0;
				int blockCount = blocks.size();
				while (true)
				{
					if (blockIndex >= blockCount)
					{
						break;
					}
					com.fenbebex.pdf.layout.BaseBlockImpl block = (com.fenbebex.pdf.layout.BaseBlockImpl)(object)blocks.getChild(blockIndex);
					block.getAllLines(pageLines);
					blockIndex++;
				}
				java.util.ArrayList rotatedUnits = new java.util.ArrayList();
				// The walk runs backward, so removing by index skips nothing; a line counts as
				// rotated when its head unit's theta is nonzero.
				int lineIndex = pageLines.size() - 1;
				while (true)
				{
					if (lineIndex <= -1)
					{
						break;
					}
					com.fenbebex.pdf.layout.BaseLineImpl line = (com.fenbebex.pdf.layout.BaseLineImpl)pageLines.get(lineIndex);
					if (line.head().getTheta() != 0f)
					{
						int unitIndex = 0;
						int unitCount = line.getTextUnitCnt();
						while (true)
						{
							if (unitIndex >= unitCount)
							{
								break;
							}
							rotatedUnits.add(line.getTextUnit(unitIndex));
							unitIndex++;
						}
						pageLines.remove(lineIndex);
					}
					lineIndex += -1;
				}
				java.util.Collections.sort(pageLines, pageLayout.tUnitVertComparator);
				com.fenbebex.pdf.layout.HorizontalLine current = null;
				// Walks the sorted list from the end. When the line at mergeIndex is on the same
				// line as the survivor of the previous step and does not interleave with it,
				// previous.mergeInto(current) runs, the entry at mergeIndex is removed, and
				// previous stays as the line the next entry is compared with.
				int mergeIndex = pageLines.size() - 1;
				while (true)
				{
					if (mergeIndex <= -1)
					{
						break;
					}
					com.fenbebex.pdf.layout.HorizontalLine previous = current;
					current = (com.fenbebex.pdf.layout.HorizontalLine)pageLines.get(mergeIndex);
					if (previous != null && com.fenbebex.pdf.layout.BlockLayout.isOnSameLine(previous, current) && !previous.interleaves(current))
					{
						previous.mergeInto(current);
						pageLines.remove(mergeIndex);
						current = previous;
					}
					mergeIndex += -1;
				}
				com.fenbebex.pdf.layout.HorizontalTextBlock.InitializeStatics();
				com.fenbebex.pdf.layout.HorizontalTextBlock textBlock = new com.fenbebex.pdf.layout.HorizontalTextBlock(((com.fenbebex.pdf.layout.BaseBlockImpl)(object)blocks.getChild(0)).getOrderingSpec());
				int addIndex = 0;
				int addCount = pageLines.size();
				while (true)
				{
					if (addIndex >= addCount)
					{
						break;
					}
					textBlock.add((com.fenbebex.pdf.layout.Line)pageLines.get(addIndex));
					addIndex++;
				}
				// From here on, the page's block list holds only textBlock.
				blocks.clear();
				blocks.addChild(textBlock);
				if (includingRotatedChars)
				{
					// The walk runs backwards so removals keep indices valid. Units placed on an
					// overlapping line leave rotatedUnits; the rest make lines of their own below.
					int rotatedIndex = rotatedUnits.size() - 1;
					while (true)
					{
						if (rotatedIndex <= -1)
						{
							break;
						}
						if (AttachToOverlappingLine((com.fenbebex.pdf.layout.TextUnitImpl)rotatedUnits.get(rotatedIndex), textBlock))
						{
							rotatedUnits.remove(rotatedIndex);
						}
						rotatedIndex += -1;
					}
					// Each leftover unit joins the first new line whose y span overlaps it, or
					// starts a new line; these lines go after all the ordinary lines.
					com.fenbebex.pdf.layout.LineList rotatedLines = new com.fenbebex.pdf.layout.LineList();
					int unitPos = 0;
					int unitTotal = rotatedUnits.size();
					while (true)
					{
						if (unitPos >= unitTotal)
						{
							break;
						}
						com.fenbebex.pdf.layout.TextUnitImpl unit = (com.fenbebex.pdf.layout.TextUnitImpl)rotatedUnits.get(unitPos);
						bool added = false;
						int rotatedLineIndex = 0;
						int rotatedLineCount = rotatedLines.size();
						while (true)
						{
							if (rotatedLineIndex >= rotatedLineCount)
							{
								break;
							}
							com.fenbebex.pdf.layout.HorizontalLine rotatedLine = (com.fenbebex.pdf.layout.HorizontalLine)(object)rotatedLines.get(rotatedLineIndex);
							if (AbstractPage.doesOverlap(unit.ypos(), unit.endypos(), rotatedLine.ypos(), rotatedLine.endypos()))
							{
								rotatedLine.add(unit);
								added = true;
								break;
							}
							rotatedLineIndex++;
						}
						if (!added)
						{
							rotatedLines.add(new com.fenbebex.pdf.layout.HorizontalLine(unit));
						}
						unitPos++;
					}
					int newLineIndex = 0;
					int newLineCount = rotatedLines.size();
					while (true)
					{
						if (newLineIndex >= newLineCount)
						{
							break;
						}
						textBlock.add(rotatedLines.get(newLineIndex));
						newLineIndex++;
					}
				}
			}
		}
		
		private static global::com.fenbebex.util.logging.Log log;
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
		private static object spacerMarker;
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private global::com.fenbebex.pdf.OutputTarget output;
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private global::java.util.ArrayList lines;
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private global::java.util.ArrayList pageLines;
		
		private VisualLine currentLine;
		
		private Word2 currentWord;
		
		private global::com.fenbebex.pdf.layout.TextUnit lastUnit;
		
		private SpacingInfo pendingSpacing;
		
		private float blockStart;
		
		private float blockEnd;
		
		/// <summary>
		/// Positive unit widths of the page; endPage sorts them in place.
		/// </summary>
		private global::com.fenbebex.util.FloatList unitWidths;
		
		private float spacingScale;
		
		private bool includingRotatedChars;
		
		private global::java.util.ArrayList sortedSpans;
		
		private global::com.fenbebex.util.IntMap spansByKey;
		
		private global::java.util.ArrayList rows;
		
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private global::java.lang.StringBuilder buffer;
		
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 11, 207 })]
		static VisualOutputTarget()
		{
			log = global::com.fenbebex.util.logging.LoggingRegistry.getLog(global::ikvm.@internal.ClassLiteral<VisualOutputTarget>.Value);
			spacerMarker = new global::java.lang.Object();
		}
	}
}
