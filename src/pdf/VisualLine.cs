/*
 * Holds the words of one text line and maps them onto a shared list of column slots, each
 * wordEndXThresh wide. LayoutWords walks the words in the order they were added. It gives each
 * word a column range and writes the word into those slots. It then empties the occupied run of
 * slots that follows the word. When a word starts on or just after a taken slot, LayoutWords
 * records a SortedSpan in the possible list instead of writing spacer markers.
 */
using java.lang;
using java.util;
using com.fenbebex.pdf.layout;

namespace com.fenbebex.pdf
{
	internal sealed class VisualLine : Object
	{
		private readonly float x;

		private readonly float endx;

		private int lineNumber;

		private ArrayList words;

		/// <summary>
		/// An index below 2 means a new word starts, and above 2 means it does not. An index of 2,
		/// or the unset -1, falls back to the text: only a digit ending one word beside a digit
		/// starting the next gives false, so "12" followed by "34" is false.
		/// </summary>
		private bool isStartNewWord(Word2 prev, Word2 next)
		{
			bool result;
			if (prev == null || next == null)
			{
				result = false;
			}
			else
			{
				int num = prev.GetIndex();
				if (num != -1)
				{
					if (num < 2)
					{
						result = true;
						return result;
					}
					if (num > 2)
					{
						result = false;
						return result;
					}
				}
				string text = prev.GetText();
				string text2 = next.GetText();
				result = (String.instancehelper_length(text) > 0 && String.instancehelper_length(text2) > 0 && (!Character.isDigit(String.instancehelper_charAt(text, String.instancehelper_length(text) - 1)) || !Character.isDigit(String.instancehelper_charAt(text2, 0))));
			}
			return result;
		}

		public VisualLine(Line l)
		{
			this.words = new ArrayList(32);
			this.x = l.xpos();
			this.endx = l.endxpos();
		}

		public override string toString()
		{
			StringBuilder stringBuilder = new StringBuilder("VisualOutputTarget$VLine: ");
			int i = 0;
			int size = this.words.size();
			while (i < size)
			{
				stringBuilder.append(Object.instancehelper_toString(this.words.get(i)));
				i++;
			}
			return stringBuilder.toString();
		}

		public void ApplyStyle(SpacingInfo d)
		{
		}

		public void AddWord(Word2 w)
		{
			this.words.add(w);
		}

		public void SetLineNumber(int lineNumber)
		{
			this.lineNumber = lineNumber;
		}

		public int GetLineNumber()
		{
			return this.lineNumber;
		}

		public void LayoutWords(ArrayList wordLines, float wordEndXThresh, ArrayList possible)
		{
			Word2 word = null;
			int i = 0;
			int size = this.words.size();
			while (i < size)
			{
				Word2 previousWord = word;
				word = (Word2)this.words.get(i);
				if (!(word.GetStartX() < 0f))
				{
					// The start x is divided by the threshold and rounded down, but the result is
					// kept at least one past the previous word's column. A start of 25 with
					// threshold 10 gives 2, which is raised to 4 if the previous word sat at 3.
					word.firstColumn = Math.max(IKVM.Runtime.ByteCodeHelper.d2i(Math.floor((double)(word.GetStartX() / wordEndXThresh))), (previousWord != null) ? (previousWord.firstColumn + 1) : 0);
					word.lastColumn = word.firstColumn + word.GetUnitCount() - 1;
					bool flag = this.isStartNewWord(previousWord, word);
					// A taken slot at the start column, or just before it, makes this word a
					// candidate keyed by its column.
					if (word.firstColumn < wordLines.size() && (wordLines.get(word.firstColumn) != null || (word.firstColumn > 0 && wordLines.get(word.firstColumn - 1) != null)))
					{
						possible.add(new SortedSpan(wordLines, word.firstColumn, word.GetStartX(), flag));
					}
					else if (flag)
					{
						// This branch runs only when flag is true, and that needs a non-null
						// previous word. It marks the gap columns as spacing.
						for (int j = previousWord.lastColumn + 1; j < word.firstColumn && j < wordLines.size(); j++)
						{
							wordLines.set(j, VisualOutputTarget.GetSpacerMarker());
						}
					}
					for (int j = word.firstColumn; j <= word.lastColumn; j++)
					{
						if (j >= wordLines.size())
						{
							break;
						}
						wordLines.set(j, word);
					}
					// Empties the slots after the word until the first empty one.
					int k = word.lastColumn + 1;
					int num = wordLines.size();
					while (k < num && wordLines.get(k) != null)
					{
						wordLines.set(k, null);
						k++;
					}
				}
				i++;
			}
		}
	}
}
