// Replaces the Java class library (java.lang's boxed numbers, Boolean and Character) for the converted code.
namespace java.lang
{
	public abstract class Number : Object
	{
		public abstract int intValue();
		public abstract long longValue();
		public abstract float floatValue();
		public abstract double doubleValue();
	}

	public sealed class Integer : Number, Comparable
	{
		private readonly int value;

		public Integer(int value) { this.value = value; }
		public static int parseInt(string s) { return parseInt(s, 10); }
		public static int parseInt(string s, int radix)
		{
			long result = Long.parseLong(s, radix);
			if (result < int.MinValue || result > int.MaxValue) throw new NumberFormatException("For input string: \"" + s + "\"");
			return (int)result;
		}
		public static string toString(int i) { return i.ToString(global::System.Globalization.CultureInfo.InvariantCulture); }
		/// <summary>
		/// Java falls back to radix 10 when the radix is outside 2 to 36; no such fallback is made
		/// here.
		/// </summary>
		public static string toString(int i, int radix)
		{
			if (i == 0) return "0";
			var digits = new global::System.Text.StringBuilder();
			long n = global::System.Math.Abs((long)i);
			for (; n > 0; n /= radix) digits.Insert(0, "0123456789abcdefghijklmnopqrstuvwxyz"[(int)(n % radix)]);
			return (i < 0 ? "-" : "") + digits;
		}

		public override int intValue() { return value; }
		public override long longValue() { return value; }
		public override float floatValue() { return value; }
		public override double doubleValue() { return value; }
		public override bool equals(object obj) { return obj is Integer other && other.value == value; }
		public override int hashCode() { return value; }
		public override string toString() { return toString(value); }
		public int compareTo(object obj) { return value.CompareTo(((Integer)obj).value); }
		int global::System.IComparable.CompareTo(object obj) { return compareTo(obj); }
	}

	public sealed class Long : Number, Comparable
	{
		private readonly long value;

		public Long(long value) { this.value = value; }
		/// <summary>
		/// The radix is not checked against Java's range of 2 to 36, so a radix that Java rejects
		/// with NumberFormatException is used as given, here and through Integer.parseInt.
		/// </summary>
		public static long parseLong(string s, int radix)
		{
			if (s == null || s.Length == 0) throw new NumberFormatException(s == null ? "null" : "For input string: \"\"");
			int i = 0;
			bool negative = false;
			if (s[0] == '-' || s[0] == '+') { negative = s[0] == '-'; i = 1; }
			if (i == s.Length) throw new NumberFormatException("For input string: \"" + s + "\"");
			long result = 0;
			for (; i < s.Length; i++)
			{
				int digit = Character.digit(s[i], radix);
				if (digit < 0) throw new NumberFormatException("For input string: \"" + s + "\"");
				try { result = checked(result * radix - digit); }
				catch (global::System.OverflowException) { throw new NumberFormatException("For input string: \"" + s + "\""); }
			}
			if (negative) return result;
			if (result == long.MinValue) throw new NumberFormatException("For input string: \"" + s + "\"");
			return -result;
		}
		public static string toString(long l) { return l.ToString(global::System.Globalization.CultureInfo.InvariantCulture); }

		public override int intValue() { return (int)value; }
		public override long longValue() { return value; }
		public override float floatValue() { return value; }
		public override double doubleValue() { return value; }
		public override bool equals(object obj) { return obj is Long other && other.value == value; }
		public override int hashCode() { return (int)(value ^ (long)((ulong)value >> 32)); }
		public override string toString() { return toString(value); }
		public int compareTo(object obj) { return value.CompareTo(((Long)obj).value); }
		int global::System.IComparable.CompareTo(object obj) { return compareTo(obj); }
	}

	public sealed class Float : Number, Comparable
	{
		private readonly float value;

		public Float(float value) { this.value = value; }
		public Float(string s) : this(parseFloat(s)) { }

		public static Float valueOf(float f) { return new Float(f); }
		public static Float valueOf(string s) { return new Float(parseFloat(s)); }
		/// <summary>
		/// Rounding first to double and then to float can, in rare cases, give a float one step
		/// away from Java's parseFloat, which rounds the decimal only once.
		/// </summary>
		public static float parseFloat(string s) { return (float)Double.parseDouble(s); }
		public static int floatToIntBits(float f) { return float.IsNaN(f) ? 0x7fc00000 : global::System.BitConverter.SingleToInt32Bits(f); }
		public static string toString(float f) { return Double.Format(f, f.ToString("R", global::System.Globalization.CultureInfo.InvariantCulture)); }

		public override int intValue() { return Double.ToInt(value); }
		public override long longValue() { return Double.ToLong(value); }
		public override float floatValue() { return value; }
		public override double doubleValue() { return value; }
		public override bool equals(object obj) { return obj is Float other && floatToIntBits(other.value) == floatToIntBits(value); }
		public override int hashCode() { return floatToIntBits(value); }
		public override string toString() { return toString(value); }
		/// <summary>
		/// float.CompareTo puts NaN below every value and treats -0.0 as equal to 0.0, whereas
		/// Java's compareTo puts NaN above Infinity and -0.0 below 0.0.
		/// </summary>
		public int compareTo(object obj) { return value.CompareTo(((Float)obj).value); }
		int global::System.IComparable.CompareTo(object obj) { return compareTo(obj); }
	}

	public sealed class Double : Number, Comparable
	{
		private readonly double value;

		public Double(double value) { this.value = value; }

		public static Double valueOf(double d) { return new Double(d); }
		public static double parseDouble(string s)
		{
			string t = s == null ? null : s.Trim();
			if (t != null && t.Length > 0 && (t[t.Length - 1] == 'f' || t[t.Length - 1] == 'F' || t[t.Length - 1] == 'd' || t[t.Length - 1] == 'D')) t = t.Substring(0, t.Length - 1);
			double result;
			// Java's hexadecimal forms such as 0x1p3 are not accepted by double.TryParse, so they
			// end in NumberFormatException here.
			if (t == null || t.Length == 0 || t.IndexOf(',') >= 0 || !double.TryParse(t, global::System.Globalization.NumberStyles.Float, global::System.Globalization.CultureInfo.InvariantCulture, out result))
			{
				throw new NumberFormatException(s == null ? "null" : "For input string: \"" + s + "\"");
			}
			return result;
		}
		public static long doubleToLongBits(double d) { return double.IsNaN(d) ? 0x7ff8000000000000L : global::System.BitConverter.DoubleToInt64Bits(d); }
		public static string toString(double d) { return Format(d, d.ToString("R", global::System.Globalization.CultureInfo.InvariantCulture)); }

		/// <summary>Java's float/double text: plain between 10^-3 and 10^7, else d.dddE±n; always a fraction digit.</summary>
		internal static string Format(double d, string roundTrip)
		{
			if (double.IsNaN(d)) return "NaN";
			if (double.IsInfinity(d)) return d > 0 ? "Infinity" : "-Infinity";
			if (d == 0) return (1 / d) < 0 ? "-0.0" : "0.0";
			double abs = global::System.Math.Abs(d);
			string digits;
			int exponent;
			string mantissa = roundTrip;
			int e = mantissa.IndexOfAny(new[] { 'E', 'e' });
			exponent = e >= 0 ? int.Parse(mantissa.Substring(e + 1), global::System.Globalization.CultureInfo.InvariantCulture) : 0;
			if (e >= 0) mantissa = mantissa.Substring(0, e);
			bool negative = mantissa.StartsWith("-");
			if (negative) mantissa = mantissa.Substring(1);
			int dot = mantissa.IndexOf('.');
			string intPart = dot >= 0 ? mantissa.Substring(0, dot) : mantissa;
			string fracPart = dot >= 0 ? mantissa.Substring(dot + 1) : "";
			digits = (intPart + fracPart).TrimStart('0');
			int leadingZeros = (intPart + fracPart).Length - digits.Length;
			// decimal point position relative to the start of digits
			int pointPos = intPart.Length + exponent - leadingZeros;
			digits = digits.TrimEnd('0');
			if (digits.Length == 0) digits = "0";
			string sign = negative ? "-" : "";
			if (abs >= 1e-3 && abs < 1e7)
			{
				string whole, frac;
				if (pointPos <= 0) { whole = "0"; frac = new string('0', -pointPos) + digits; }
				else if (pointPos >= digits.Length) { whole = digits + new string('0', pointPos - digits.Length); frac = "0"; }
				else { whole = digits.Substring(0, pointPos); frac = digits.Substring(pointPos); }
				return sign + whole + "." + frac;
			}
			string rest = digits.Length > 1 ? digits.Substring(1) : "0";
			return sign + digits[0] + "." + rest + "E" + (pointPos - 1).ToString(global::System.Globalization.CultureInfo.InvariantCulture);
		}

		internal static int ToInt(double d)
		{
			if (double.IsNaN(d)) return 0;
			if (d >= int.MaxValue) return int.MaxValue;
			if (d <= int.MinValue) return int.MinValue;
			return (int)d;
		}

		internal static long ToLong(double d)
		{
			if (double.IsNaN(d)) return 0;
			if (d >= long.MaxValue) return long.MaxValue;
			if (d <= long.MinValue) return long.MinValue;
			return (long)d;
		}

		public override int intValue() { return ToInt(value); }
		public override long longValue() { return ToLong(value); }
		public override float floatValue() { return (float)value; }
		public override double doubleValue() { return value; }
		public override bool equals(object obj) { return obj is Double other && doubleToLongBits(other.value) == doubleToLongBits(value); }
		public override int hashCode() { long bits = doubleToLongBits(value); return (int)(bits ^ (long)((ulong)bits >> 32)); }
		public override string toString() { return toString(value); }
		/// <summary>
		/// This ordering matches Float.compareTo above: NaN lowest and -0.0 equal to 0.0, unlike
		/// Java.
		/// </summary>
		public int compareTo(object obj) { return value.CompareTo(((Double)obj).value); }
		int global::System.IComparable.CompareTo(object obj) { return compareTo(obj); }
	}

	public sealed class Boolean : Object
	{
		public static readonly Boolean TRUE = new Boolean(true);
		public static readonly Boolean FALSE = new Boolean(false);
		private readonly bool value;

		public Boolean(bool value) { this.value = value; }
		public static string toString(bool b) { return b ? "true" : "false"; }
		public bool booleanValue() { return value; }
		public override bool equals(object obj) { return obj is Boolean other && other.value == value; }
		public override int hashCode() { return value ? 1231 : 1237; }
		public override string toString() { return toString(value); }
	}

	public sealed class Character : Object
	{
		private readonly char value;

		public Character(char value) { this.value = value; }

		public static Character valueOf(char c) { return new Character(c); }
		public static bool isWhitespace(char c) { return c == ' ' || (c >= '\t' && c <= '\r') || (c >= '\u001c' && c <= '\u001f') || (c != '\u00a0' && c != '\u2007' && c != '\u202f' && char.IsSeparator(c)); }
		public static bool isDigit(char c) { return char.IsDigit(c); }
		public static string toString(char c) { return c.ToString(); }
		public static int digit(char c, int radix)
		{
			// Only ASCII digits and letters count here. Java's Character.digit also accepts other
			// Unicode digits, such as fullwidth ones, and gives -1 for any radix outside 2 to 36.
			int d = c >= '0' && c <= '9' ? c - '0' : c >= 'a' && c <= 'z' ? c - 'a' + 10 : c >= 'A' && c <= 'Z' ? c - 'A' + 10 : -1;
			return d < radix ? d : -1;
		}
		public override bool equals(object obj) { return obj is Character other && other.value == value; }
		public override int hashCode() { return value; }
		public override string toString() { return value.ToString(); }
	}
}
