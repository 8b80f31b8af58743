namespace com.fenbebex.pdf
{
	/// <summary>
	/// Looks for the end of a stream's data at the current input position: optional whitespace
	/// (the end-of-line marker before the keyword) and then "endstream".
	/// </summary>
	internal sealed class EndStreamDetector : java.lang.Object
	{
		private static readonly byte[] Keyword = System.Text.Encoding.ASCII.GetBytes("endstream");

		internal FilteredPdfInputStream Source;

		private readonly byte[] seen = new byte[64];

		internal EndStreamDetector(FilteredPdfInputStream source, PushbackFillingReader unused)
		{
			this.Source = source;
		}

		/// <summary>
		/// True once the keyword has been consumed. On a mismatch every byte read is pushed back,
		/// so the input is where it was; at end of input the source is marked as ended.
		/// </summary>
		public bool MatchEndStream()
		{
			int count = 0;
			int c = this.Source.PushbackInput.read();
			// Only a line's worth of whitespace may stand before the keyword.
			while (c == 10 || c == 13 || c == 32 || c == 9 || c == 12 || c == 0)
			{
				if (count == 32)
				{
					break;
				}
				this.seen[count++] = (byte)c;
				c = this.Source.PushbackInput.read();
			}
			for (int matched = 0; matched < Keyword.Length; matched++)
			{
				if (c == -1)
				{
					FilteredPdfInputStream.SetAtEndOfInput(this.Source, true);
					return false;
				}
				this.seen[count++] = (byte)c;
				if (c != Keyword[matched])
				{
					this.Source.PushbackInput.unread(this.seen, 0, count);
					return false;
				}
				if (matched + 1 < Keyword.Length)
				{
					c = this.Source.PushbackInput.read();
				}
			}
			return true;
		}
	}
}
