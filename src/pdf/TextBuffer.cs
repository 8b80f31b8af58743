namespace com.fenbebex.pdf
{
	/// <summary>
	/// The last characters read from the raw input (at most its capacity), searched for the
	/// /Filter entry of a stream whose dictionary was not parsed.
	/// </summary>
	internal sealed class TextBuffer : java.lang.Object
	{
		private readonly char[] chars;

		private int count;

		internal TextBuffer(FilteredPdfInputStream owner, int capacity)
		{
			this.chars = new char[capacity];
		}

		public void Reset()
		{
			this.count = 0;
		}

		public void Append(char c)
		{
			// When full, the older half is dropped so appending stays cheap.
			if (this.count == this.chars.Length)
			{
				int keep = this.chars.Length / 2;
				System.Array.Copy(this.chars, this.count - keep, this.chars, 0, keep);
				this.count = keep;
			}
			this.chars[this.count++] = c;
		}

		public int LastIndexOf(char[] s)
		{
			for (int i = this.count - s.Length; i >= 0; i--)
			{
				if (this.MatchesAt(s, i))
				{
					return i;
				}
			}
			return -1;
		}

		public int IndexOf(char[] s, int from)
		{
			for (int i = System.Math.Max(from, 0); i <= this.count - s.Length; i++)
			{
				if (this.MatchesAt(s, i))
				{
					return i;
				}
			}
			return -1;
		}

		private bool MatchesAt(char[] s, int at)
		{
			for (int j = 0; j < s.Length; j++)
			{
				if (this.chars[at + j] != s[j])
				{
					return false;
				}
			}
			return true;
		}
	}
}
