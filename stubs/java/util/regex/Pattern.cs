// Replaces the Java class library (java.util.regex.Pattern, Matcher) for the converted code, over .NET's Regex.
namespace java.util.regex
{
	public sealed class Pattern : java.lang.Object
	{
		private readonly string source;
		internal readonly System.Text.RegularExpressions.Regex regex;
		private System.Text.RegularExpressions.Regex whole;

		private Pattern(string source)
		{
			this.source = source;
			// Only \d and \s are narrowed to ASCII; \D, \S and \w keep .NET's Unicode meaning,
			// while Java's are ASCII by default.
			regex = new System.Text.RegularExpressions.Regex(Translate(source), System.Text.RegularExpressions.RegexOptions.CultureInvariant);
		}

		public static Pattern compile(string regex) { return new Pattern(regex); }

		public Matcher matcher(java.lang.CharSequence input) { return new Matcher(this, input.toString()); }

		public override string toString() { return source; }

		// The same pattern anchored at both ends, for Matcher.matches().
		internal System.Text.RegularExpressions.Regex Whole()
		{
			if (whole == null)
				whole = new System.Text.RegularExpressions.Regex("\\A(?:" + Translate(source) + ")\\z", System.Text.RegularExpressions.RegexOptions.CultureInvariant);
			return whole;
		}

		// Java's \d and \s match ASCII only; .NET's match all of Unicode.
		private static string Translate(string p)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			bool inClass = false;
			for (int i = 0; i < p.Length; i++)
			{
				char c = p[i];
				if (c == '\\' && i + 1 < p.Length)
				{
					char n = p[++i];
					if (n == 'd') sb.Append(inClass ? "0-9" : "[0-9]");
					else if (n == 's') sb.Append(inClass ? " \\t\\n\\x0B\\f\\r" : "[ \\t\\n\\x0B\\f\\r]");
					else sb.Append(c).Append(n);
					continue;
				}
				if (c == '[') inClass = true;
				else if (c == ']') inClass = false;
				sb.Append(c);
			}
			return sb.ToString();
		}
	}

	public sealed class Matcher : java.lang.Object
	{
		private readonly Pattern pattern;
		private readonly string input;
		private System.Text.RegularExpressions.Match match;
		private bool searched;

		internal Matcher(Pattern pattern, string input) { this.pattern = pattern; this.input = input; }

		public bool matches()
		{
			match = pattern.Whole().Match(input);
			searched = true;
			return match.Success;
		}

		public bool find()
		{
			if (!searched) match = pattern.regex.Match(input);
			else if (match != null && match.Success) match = match.NextMatch();
			searched = true;
			return match != null && match.Success;
		}

		public string group(int group)
		{
			// A group number beyond the pattern's groups gives null here, where Java throws
			// IndexOutOfBoundsException.
			System.Text.RegularExpressions.Group g = Current().Groups[group];
			return g.Success ? g.Value : null;
		}

		public int start() { return Current().Index; }

		public int end() { System.Text.RegularExpressions.Match m = Current(); return m.Index + m.Length; }

		private System.Text.RegularExpressions.Match Current()
		{
			if (match == null || !match.Success) throw new java.lang.IllegalStateException("No match found");
			return match;
		}
	}
}
