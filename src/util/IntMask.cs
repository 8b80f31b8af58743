using IKVM.Attributes;

namespace com.fenbebex.util
{
	/// <summary>
	/// A set of marked indices from 0 up to its size, e.g. the blocks already visited in a walk.
	/// </summary>
	[SourceFile("SourceFile")]
	public class IntMask : java.lang.Object
	{
		private bool[] marks;

		public IntMask(int size)
		{
			this.marks = new bool[size];
		}

		/// <summary>
		/// Makes room for indices below size and clears every mark.
		/// </summary>
		public virtual void reset(int size)
		{
			if (this.marks.Length < size)
			{
				this.marks = new bool[size];
			}
			else
			{
				this.clear();
			}
		}

		public virtual void clear()
		{
			System.Array.Clear(this.marks, 0, this.marks.Length);
		}

		public virtual void mark(int i)
		{
			this.marks[i] = true;
		}

		public virtual bool isMarked(int i)
		{
			return this.marks[i];
		}
	}
}
