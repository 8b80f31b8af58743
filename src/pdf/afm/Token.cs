namespace com.fenbebex.pdf.afm
{
	/// <summary>
	/// One token read by the AFM lexer: its kind, its text and where it starts and ends. Tokens
	/// already read ahead are chained through next.
	/// </summary>
	public class Token : java.lang.Object
	{
		public int kind;

		public int beginLine;

		public int beginColumn;

		public int endLine;

		public int endColumn;

		public string image;

		public Token next;

		public Token()
		{
		}

		public static Token newToken(int kind)
		{
			Token token = new Token();
			token.kind = kind;
			return token;
		}

		public override string toString()
		{
			return this.image;
		}
	}
}
