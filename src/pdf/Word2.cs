/*
 * Builds a word from consecutive TextUnits. It keeps the first unit's position and the end x of
 * the last unit added. It also holds the column range that VisualLine assigns and an index that
 * stays -1 until it is set. GetText joins the unit texts through the target's shared buffer and
 * caches the result. Render passes each unit to the sink in order.
 */
using java.lang;
using java.util;
using com.fenbebex.pdf.layout;

namespace com.fenbebex.pdf
{
	internal sealed class Word2 : Object
	{
		public int firstColumn;

		public int lastColumn;

		public int index;

		internal VisualOutputTarget target;

		private ArrayList children;

		private float x;

		private float endx;

		private readonly float y;

		private string text_;

		public int GetIndex()
		{
			return this.index;
		}

		public int GetUnitCount()
		{
			return this.children.size();
		}

		public float GetStartX()
		{
			return this.x;
		}

		public string GetText()
		{
			// Once cached, the text is not rebuilt, so units added later are missing from it.
			if (this.text_ != null)
			{
				return this.text_;
			}
			// The buffer is shared through the target, so it is emptied before each build.
			VisualOutputTarget.GetBuffer(this.target).delete(0, int.MaxValue);
			int i = 0;
			int size = this.children.size();
			while (i < size)
			{
				TextUnit textUnit = (TextUnit)this.children.get(i);
				// A unit without a character sequence contributes its char code as a single
				// character.
				if (textUnit.getCharacterSequence() == null)
				{
					VisualOutputTarget.GetBuffer(this.target).append((char)textUnit.getCharCode());
				}
				else
				{
					VisualOutputTarget.GetBuffer(this.target).append(textUnit.getCharacterSequence());
				}
				i++;
			}
			string text = VisualOutputTarget.GetBuffer(this.target).toString();
			this.text_ = text;
			return text;
		}

		public void AddUnit(TextUnit c)
		{
			this.children.add(c);
			this.endx = c.endxpos();
		}

		public Word2(VisualOutputTarget target, TextUnit start)
		{
			this.target = target;
			this.children = new ArrayList(16);
			// -1 marks an unset index, which makes VisualLine compare the texts instead.
			this.index = -1;
			this.AddUnit(start);
			this.x = start.xpos();
			this.y = start.ypos();
		}

		public void SetIndex(int i)
		{
			this.index = i;
		}

		public void Render(VisualOutputTarget target, OutputTarget sink)
		{
			int i = 0;
			int size = this.children.size();
			while (i < size)
			{
				sink.textUnit((TextUnit)this.children.get(i));
				i++;
			}
		}

		public override string toString()
		{
			return new StringBuilder().append("Word(").append(this.GetText()).append(")(").append(this.x).append(":").append(this.endx).append(";").append(this.firstColumn).append(":").append(this.lastColumn).append(";").append(this.index).append(")").toString();
		}
	}
}
