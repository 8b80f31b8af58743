// Replaces the Java class library (java.text.DateFormat/SimpleDateFormat, parsing side) for the converted code.
namespace java.text
{
	public abstract class DateFormat : java.lang.Object
	{
		// Parses from the start of source; text after the match is ignored.
		public virtual java.util.Date parse(string source)
		{
			int errorIndex;
			java.util.Date result = parse(source, 0, out errorIndex);
			if (result == null)
				throw new ParseException("Unparseable date: \"" + source + "\"", errorIndex);
			return result;
		}

		internal abstract java.util.Date parse(string source, int start, out int errorIndex);
	}

	// Parses with Java's lenient rules in English: numeric fields may run past their ranges, a
	// numeric field followed directly by another numeric field takes exactly its letter count of
	// digits, "y"/"yy" with exactly two digits picks the century within 80 years before and 20
	// after now, and a missing time zone means the local one. Day-of-week names are matched and
	// otherwise ignored.
	public class SimpleDateFormat : DateFormat
	{
		private const string PatternLetters = "GyMdkHmsSEDFwWahKzZYuXL";

		private static readonly string[] MonthNames = { "January", "February", "March", "April", "May", "June", "July", "August", "September", "October", "November", "December" };
		private static readonly string[] MonthShortNames = { "Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec" };
		private static readonly string[] DayNames = { "Sunday", "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday" };
		private static readonly string[] DayShortNames = { "Sun", "Mon", "Tue", "Wed", "Thu", "Fri", "Sat" };
		private static readonly string[] EraNames = { "BC", "AD" };
		private static readonly string[] AmPm = { "AM", "PM" };

		// Zone abbreviations with their standard offsets in minutes.
		private static readonly string[] ZoneNames = { "GMT", "UTC", "UT", "Z", "EST", "EDT", "CST", "CDT", "MST", "MDT", "PST", "PDT", "CET", "CEST", "BST", "JST" };
		private static readonly int[] ZoneOffsets = { 0, 0, 0, 0, -300, -240, -360, -300, -420, -360, -480, -420, 60, 120, 60, 540 };

		private struct Token
		{
			internal char letter; // 0 for a literal
			internal int count;
			internal string literal;
		}

		private readonly System.Collections.Generic.List<Token> tokens = new System.Collections.Generic.List<Token>();

		public SimpleDateFormat(string pattern)
		{
			if (pattern == null)
				throw new java.lang.NullPointerException();
			System.Text.StringBuilder literal = new System.Text.StringBuilder();
			int i = 0;
			while (i < pattern.Length)
			{
				char c = pattern[i];
				if (c == '\'')
				{
					if (i + 1 < pattern.Length && pattern[i + 1] == '\'')
					{
						literal.Append('\'');
						i += 2;
						continue;
					}
					int end = i + 1;
					while (true)
					{
						if (end >= pattern.Length)
							throw new java.lang.IllegalArgumentException("Unterminated quote");
						if (pattern[end] == '\'')
						{
							if (end + 1 < pattern.Length && pattern[end + 1] == '\'')
							{
								literal.Append('\'');
								end += 2;
								continue;
							}
							break;
						}
						literal.Append(pattern[end]);
						end++;
					}
					i = end + 1;
				}
				else if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z'))
				{
					if (PatternLetters.IndexOf(c) < 0)
						throw new java.lang.IllegalArgumentException("Illegal pattern character '" + c + "'");
					int count = 1;
					while (i + count < pattern.Length && pattern[i + count] == c)
						count++;
					if (literal.Length > 0)
					{
						tokens.Add(new Token { literal = literal.ToString() });
						literal.Clear();
					}
					tokens.Add(new Token { letter = c, count = count });
					i += count;
				}
				else
				{
					literal.Append(c);
					i++;
				}
			}
			if (literal.Length > 0)
				tokens.Add(new Token { literal = literal.ToString() });
		}

		private static bool isNumeric(Token t)
		{
			switch (t.letter)
			{
				case '\0':
				case 'G':
				case 'E':
				case 'a':
				case 'z':
				case 'Z':
				case 'X':
					return false;
				case 'M':
				case 'L':
					return t.count <= 2;
				default:
					return true;
			}
		}

		// Index of the longest name matching (case-insensitively) at pos, or -1.
		private static int matchName(string text, int pos, string[] names, out int length)
		{
			int best = -1;
			length = 0;
			for (int i = 0; i < names.Length; i++)
			{
				string name = names[i];
				if (name.Length > length && pos + name.Length <= text.Length && string.Compare(text, pos, name, 0, name.Length, System.StringComparison.OrdinalIgnoreCase) == 0)
				{
					best = i;
					length = name.Length;
				}
			}
			return best;
		}

		private static int digitsAt(string text, int pos, int max, out int value)
		{
			int n = 0;
			long v = 0;
			while (pos + n < text.Length && n < max && text[pos + n] >= '0' && text[pos + n] <= '9')
			{
				v = v * 10 + (text[pos + n] - '0');
				if (v > int.MaxValue)
					break;
				n++;
			}
			value = (int)v;
			return n;
		}

		// Reads a zone at pos: GMT/UTC with an optional sign, hours and minutes, an RFC 822
		// offset such as -0800, or a known abbreviation. Returns the characters used, 0 if none.
		private static int parseZone(string text, int pos, out int offsetMinutes)
		{
			offsetMinutes = 0;
			int start = pos;
			int nameLength;
			int zone = matchName(text, pos, ZoneNames, out nameLength);
			if (zone >= 0)
			{
				pos += nameLength;
				offsetMinutes = ZoneOffsets[zone];
				if (zone > 3)
					return pos - start;
			}
			if (pos < text.Length && (text[pos] == '+' || text[pos] == '-'))
			{
				int sign = text[pos] == '-' ? -1 : 1;
				int p = pos + 1;
				int hours;
				int hourDigits = digitsAt(text, p, 4, out hours);
				if (hourDigits == 0)
					return zone >= 0 ? pos - start : 0;
				p += hourDigits;
				int minutes = 0;
				if (hourDigits > 2)
				{
					minutes = hours % 100;
					hours /= 100;
				}
				else if (p < text.Length && text[p] == ':')
				{
					int m;
					int minuteDigits = digitsAt(text, p + 1, 2, out m);
					if (minuteDigits > 0)
					{
						minutes = m;
						p += 1 + minuteDigits;
					}
				}
				if (hours > 23 || minutes > 59)
					return zone >= 0 ? pos - start : 0;
				offsetMinutes = sign * (hours * 60 + minutes);
				return p - start;
			}
			return zone >= 0 ? pos - start : 0;
		}

		internal override java.util.Date parse(string text, int start, out int errorIndex)
		{
			if (text == null)
				throw new java.lang.NullPointerException();
			int pos = start;
			int year = 1970, month = 0, day = 1, hour = 0, minute = 0, second = 0, millis = 0;
			int pm = -1, hour12 = -1;
			bool adEra = true;
			int? zoneMinutes = null;
			for (int t = 0; t < tokens.Count; t++)
			{
				Token token = tokens[t];
				errorIndex = pos;
				if (token.letter == '\0')
				{
					foreach (char c in token.literal)
					{
						if (char.IsWhiteSpace(c))
						{
							while (pos < text.Length && char.IsWhiteSpace(text[pos]))
								pos++;
						}
						else
						{
							if (pos >= text.Length || text[pos] != c)
								return null;
							pos++;
						}
					}
					continue;
				}
				while (pos < text.Length && (text[pos] == ' ' || text[pos] == '\t'))
					pos++;
				errorIndex = pos;
				if (pos >= text.Length)
					return null;
				int length;
				if (isNumeric(token))
				{
					bool abutting = t + 1 < tokens.Count && isNumeric(tokens[t + 1]);
					int value;
					int n = digitsAt(text, pos, abutting ? token.count : int.MaxValue, out value);
					if (n == 0)
						return null;
					pos += n;
					switch (token.letter)
					{
						case 'y':
						case 'Y':
						// In Java's SimpleDateFormat 'u' is the day number of the week (1 for
						// Monday to 7 for Sunday); this stub reads it as a year, with no two-digit
						// pivot.
						case 'u':
							year = value;
							if (token.letter != 'u' && token.count <= 2 && n == 2)
							{
								int now = System.DateTime.Now.Year;
								// The pivot compares whole years, where Java compares the parsed
								// instant with the moment 80 years ago. In 2025, for example, the
								// base is 1900, so "45" gives 1945, while "44" gives 1944, which
								// is before 1945, and so becomes 2044.
								int candidate = (now - 80) / 100 * 100 + value;
								if (candidate < now - 80)
									candidate += 100;
								year = candidate;
							}
							break;
						case 'M':
						case 'L':
							month = value - 1;
							break;
						case 'd':
							day = value;
							break;
						case 'H':
							hour = value;
							hour12 = -1;
							break;
						case 'k':
							hour = value == 24 ? 0 : value;
							hour12 = -1;
							break;
						case 'h':
							hour12 = value == 12 ? 0 : value;
							break;
						case 'K':
							hour12 = value;
							break;
						case 'm':
							minute = value;
							break;
						case 's':
							second = value;
							break;
						case 'S':
							millis = value;
							break;
						default:
							// D, F, w, W: read but not used to place the date.
							break;
					}
					continue;
				}
				switch (token.letter)
				{
					case 'M':
					case 'L':
						{
							int m = matchName(text, pos, MonthNames, out length);
							if (m < 0)
								m = matchName(text, pos, MonthShortNames, out length);
							if (m < 0)
								return null;
							month = m;
							pos += length;
							break;
						}
					case 'E':
						{
							int d = matchName(text, pos, DayNames, out length);
							if (d < 0)
								d = matchName(text, pos, DayShortNames, out length);
							if (d < 0)
								return null;
							pos += length;
							break;
						}
					case 'a':
						{
							int a = matchName(text, pos, AmPm, out length);
							if (a < 0)
								return null;
							pm = a;
							pos += length;
							break;
						}
					case 'G':
						{
							int g = matchName(text, pos, EraNames, out length);
							if (g < 0)
								return null;
							adEra = g == 1;
							pos += length;
							break;
						}
					default:
						{
							int offset;
							int used = parseZone(text, pos, out offset);
							if (used == 0)
								return null;
							zoneMinutes = offset;
							pos += used;
							break;
						}
				}
			}
			errorIndex = start;
			if (hour12 >= 0)
				hour = hour12 + (pm == 1 ? 12 : 0);
			else if (pm == 1 && hour < 12)
				hour += 12;
			if (!adEra)
				year = 1 - year;
			// Any BC date fails here, since 1 - year is at most 0, as do years above 9999; Java's
			// lenient calendar parses both.
			if (year < 1 || year > 9999)
				return null;
			System.DateTime local;
			try
			{
				local = new System.DateTime(year, 1, 1, 0, 0, 0, System.DateTimeKind.Unspecified)
					.AddMonths(month).AddDays(day - 1).AddHours(hour).AddMinutes(minute).AddSeconds(second).AddMilliseconds(millis);
			}
			catch (System.ArgumentOutOfRangeException)
			{
				// Fields that roll the date past year 9999 also give null here, where Java would
				// return a date.
				return null;
			}
			System.TimeSpan offsetSpan = zoneMinutes.HasValue ? System.TimeSpan.FromMinutes(zoneMinutes.Value) : System.TimeZoneInfo.Local.GetUtcOffset(local);
			long epochMillis = (long)(local - System.DateTime.UnixEpoch).TotalMilliseconds - (long)offsetSpan.TotalMilliseconds;
			return new java.util.Date(epochMillis);
		}
	}
}
