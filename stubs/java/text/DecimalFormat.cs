// Replaces the Java class library (java.text.DecimalFormat) for the converted code.
namespace java.text
{
	// Patterns of '0', '#' and ',' in the integer part (and optional '.' fraction digits), such
	// as "0000000000": '0' sets the minimum digit count, ',' the grouping size.
	public class DecimalFormat : java.lang.Object
	{
		private readonly int minIntegerDigits;
		private readonly int groupingSize;
		private readonly int minFractionDigits;

		public DecimalFormat(string pattern)
		{
			if (pattern == null)
				throw new java.lang.NullPointerException();
			int semicolon = pattern.IndexOf(';');
			// Text after ';' is ignored, so a negative subpattern never applies and negatives
			// always get a plain '-'; Java's DecimalFormat would use that subpattern's prefix and
			// suffix.
			string positive = semicolon < 0 ? pattern : pattern.Substring(0, semicolon);
			int dot = positive.IndexOf('.');
			string integer = dot < 0 ? positive : positive.Substring(0, dot);
			string fraction = dot < 0 ? "" : positive.Substring(dot + 1);
			int lastComma = -1;
			for (int i = 0; i < integer.Length; i++)
			{
				char c = integer[i];
				if (c == '0')
					minIntegerDigits++;
				else if (c == ',')
					lastComma = i;
				else if (c != '#')
					throw new java.lang.IllegalArgumentException("Unsupported character '" + c + "' in pattern \"" + pattern + "\"");
			}
			if (lastComma >= 0)
				groupingSize = integer.Length - lastComma - 1;
			foreach (char c in fraction)
			{
				if (c == '0')
					minFractionDigits++;
				else if (c != '#')
					throw new java.lang.IllegalArgumentException("Unsupported character '" + c + "' in pattern \"" + pattern + "\"");
			}
		}

		public string format(long number)
		{
			bool negative = number < 0;
			string digits = negative ? (number == long.MinValue ? "9223372036854775808" : (-number).ToString(System.Globalization.CultureInfo.InvariantCulture)) : number.ToString(System.Globalization.CultureInfo.InvariantCulture);
			if (number == 0 && minIntegerDigits == 0 && minFractionDigits == 0)
				digits = "0";
			else if (number == 0 && minIntegerDigits == 0)
				digits = "";
			if (digits.Length < minIntegerDigits)
				digits = new string('0', minIntegerDigits - digits.Length) + digits;
			if (groupingSize > 0 && digits.Length > groupingSize)
			{
				System.Text.StringBuilder grouped = new System.Text.StringBuilder();
				int first = digits.Length % groupingSize;
				if (first > 0)
					grouped.Append(digits, 0, first);
				for (int i = first; i < digits.Length; i += groupingSize)
				{
					if (grouped.Length > 0)
						grouped.Append(',');
					grouped.Append(digits, i, groupingSize);
				}
				digits = grouped.ToString();
			}
			if (minFractionDigits > 0)
				digits += "." + new string('0', minFractionDigits);
			return negative ? "-" + digits : digits;
		}
	}
}
