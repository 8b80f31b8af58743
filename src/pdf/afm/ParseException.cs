namespace com.fenbebex.pdf.afm
{
	/// <summary>
	/// Thrown by AFMParser when the token sequence does not fit the AFM grammar. The three-argument
	/// form names the token found, its position and the token kinds that would have been accepted.
	/// </summary>
	public class ParseException : java.lang.Exception
	{
		public ParseException()
		{
		}

		public ParseException(string message) : base(message)
		{
		}

		public ParseException(Token currentToken, int[][] expectedTokenSequences, string[] tokenImage) : base(ParseException.BuildMessage(currentToken, expectedTokenSequences, tokenImage))
		{
		}

		private static string BuildMessage(Token currentToken, int[][] expectedTokenSequences, string[] tokenImage)
		{
			java.lang.StringBuilder stringBuilder = new java.lang.StringBuilder();
			stringBuilder.append("Encountered \"");
			// The offending token is the one after the last token consumed.
			Token found = currentToken.next;
			if (found != null)
			{
				stringBuilder.append(found.kind == 0 ? tokenImage[0] : TokenMgrError.addEscapes(found.image));
				stringBuilder.append("\" at line ").append(found.beginLine).append(", column ").append(found.beginColumn);
			}
			else
			{
				stringBuilder.append("\" at line ").append(currentToken.endLine).append(", column ").append(currentToken.endColumn);
			}
			stringBuilder.append('.');
			if (expectedTokenSequences.Length > 0)
			{
				stringBuilder.append(expectedTokenSequences.Length == 1 ? "\nWas expecting:\n" : "\nWas expecting one of:\n");
				for (int i = 0; i < expectedTokenSequences.Length; i++)
				{
					stringBuilder.append("    ");
					for (int j = 0; j < expectedTokenSequences[i].Length; j++)
					{
						if (j > 0)
						{
							stringBuilder.append(' ');
						}
						stringBuilder.append(tokenImage[expectedTokenSequences[i][j]]);
					}
					stringBuilder.append(" ...\n");
				}
			}
			return stringBuilder.toString();
		}
	}
}
