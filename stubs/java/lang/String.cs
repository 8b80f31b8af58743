// Replaces the Java class library (java.lang.String's helpers, StringBuilder, StringBuffer, CharSequence) for the converted code.
namespace java.lang
{
	/// <summary>Java strings are .NET strings; these are the helpers the converter calls on them.</summary>
	public static class String
	{
		public static string valueOf(object obj)
		{
			if (obj == null) return "null";
			if (obj is string s) return s;
			if (obj is bool b) return b ? "true" : "false";
			if (obj is float f) return Float.toString(f);
			if (obj is double d) return Double.toString(d);
			if (obj is char[] chars) return new string(chars);
			return obj.ToString();
		}

		public static string valueOf(char c) { return c.ToString(); }
		public static string valueOf(int i) { return i.ToString(global::System.Globalization.CultureInfo.InvariantCulture); }
		public static string valueOf(long l) { return l.ToString(global::System.Globalization.CultureInfo.InvariantCulture); }

		public static string format(string format, params object[] args)
		{
			// Java's %s/%d/%f directives mapped onto composite formatting.
			var result = new global::System.Text.StringBuilder();
			int argIndex = 0;
			for (int i = 0; i < format.Length; i++)
			{
				char c = format[i];
				if (c != '%' || i + 1 >= format.Length) { result.Append(c); continue; }
				int j = i + 1;
				while (j < format.Length && "-0123456789.".IndexOf(format[j]) >= 0) j++;
				string spec = format.Substring(i + 1, j - i - 1);
				char conv = format[j];
				i = j;
				if (conv == '%') { result.Append('%'); continue; }
				// %n gives '\n' here, where Java gives the platform line separator.
				if (conv == 'n') { result.Append('\n'); continue; }
				// Too few arguments throw IndexOutOfRangeException here, not Java's
				// MissingFormatArgumentException.
				object arg = args[argIndex++];
				string text;
				int dot = spec.IndexOf('.');
				string width = dot >= 0 ? spec.Substring(0, dot) : spec;
				// An int argument for %x is widened to long first, so -1 prints as sixteen f
				// digits where Java prints eight; a precision such as %.3s is ignored here, while
				// Java cuts the text to that many chars.
				if (conv == 'f') text = global::System.Convert.ToDouble(arg).ToString("F" + (dot >= 0 ? spec.Substring(dot + 1) : "6"), global::System.Globalization.CultureInfo.InvariantCulture);
				else if (conv == 'd') text = global::System.Convert.ToInt64(arg).ToString(global::System.Globalization.CultureInfo.InvariantCulture);
				else if (conv == 'x') text = global::System.Convert.ToInt64(arg).ToString("x");
				else text = valueOf(arg);
				if (width.Length > 0)
				{
					bool left = width.StartsWith("-");
					bool zero = width.StartsWith("0");
					int w = int.Parse(width.TrimStart('-', '0') == "" ? "0" : width.TrimStart('-'));
					// Zero padding goes in front of a minus sign, so %05d of -5 gives "000-5"
					// where Java gives "-0005".
					text = left ? text.PadRight(w) : text.PadLeft(w, zero ? '0' : ' ');
				}
				result.Append(text);
			}
			return result.ToString();
		}

		public static string newhelper(byte[] bytes, int offset, int length)
		{
			var chars = new char[length];
			// Each byte becomes the char of the same value, as in ISO-8859-1, while Java's
			// constructor without a charset decodes with the platform default charset.
			for (int i = 0; i < length; i++) chars[i] = (char)(bytes[offset + i] & 0xFF);
			return new string(chars);
		}

		public static string newhelper(byte[] bytes, int offset, int length, string charsetName)
		{
			// UTF-16 always decodes big-endian here, so a little-endian byte-order mark is not
			// honoured as Java's decoder honours it.
			string s = Charsets.Get(charsetName).GetString(bytes, offset, length);
			// Java's UTF-16 decoder consumes a leading byte-order mark.
			return charsetName.ToUpperInvariant() == "UTF-16" && s.Length > 0 && s[0] == '\uFEFF' ? s.Substring(1) : s;
		}

		public static string newhelper(byte[] bytes, string charsetName) { return newhelper(bytes, 0, bytes.Length, charsetName); }

		public static int instancehelper_length(string s) { return s.Length; }
		public static char instancehelper_charAt(string s, int index) { return s[index]; }
		public static bool instancehelper_equals(string s, object other) { return other is string o && string.Equals(s, o); }
		public static int instancehelper_hashCode(string s)
		{
			int h = 0;
			foreach (char c in s) h = 31 * h + c;
			return h;
		}
		/// <summary>
		/// The code point is cast to char, so a supplementary code point above 0xFFFF, which Java
		/// finds as a surrogate pair, is cut to its low 16 bits.
		/// </summary>
		public static int instancehelper_indexOf(string s, int ch) { return s.IndexOf((char)ch); }
		public static int instancehelper_indexOf(string s, string str) { return s.IndexOf(str, global::System.StringComparison.Ordinal); }
		public static string instancehelper_substring(string s, int begin) { return s.Substring(begin); }
		public static string instancehelper_substring(string s, int begin, int end) { return s.Substring(begin, end - begin); }
		public static bool instancehelper_startsWith(string s, string prefix) { return s.StartsWith(prefix, global::System.StringComparison.Ordinal); }
		public static bool instancehelper_endsWith(string s, string suffix) { return s.EndsWith(suffix, global::System.StringComparison.Ordinal); }
		public static string instancehelper_toLowerCase(string s) { return s.ToLowerInvariant(); }
		public static string instancehelper_trim(string s) { return s.Trim(TrimChars); }
		/// <summary>
		/// Java's getBytes without a charset uses the platform default charset, but this stub
		/// always encodes ISO-8859-1.
		/// </summary>
		public static byte[] instancehelper_getBytes(string s) { return Charsets.Get("ISO-8859-1").GetBytes(s); }

		// Java's trim drops every char at or below the space.
		private static readonly char[] TrimChars = BuildTrimChars();

		private static char[] BuildTrimChars()
		{
			var chars = new char[33];
			for (int i = 0; i <= 32; i++) chars[i] = (char)i;
			return chars;
		}
	}

	/// <summary>Java charset names mapped to .NET encodings.</summary>
	public static class Charsets
	{
		static Charsets() { global::System.Text.Encoding.RegisterProvider(global::System.Text.CodePagesEncodingProvider.Instance); }

		public static global::System.Text.Encoding Get(string name)
		{
			switch (name.ToUpperInvariant().Replace("_", "-"))
			{
				case "UTF8": case "UTF-8": return new global::System.Text.UTF8Encoding(false);
				case "UTF-16": case "UTF-16BE": case "UNICODEBIG": return new global::System.Text.UnicodeEncoding(true, false);
				case "UTF-16LE": return new global::System.Text.UnicodeEncoding(false, false);
				case "ASCII": case "US-ASCII": return global::System.Text.Encoding.ASCII;
				case "ISO-8859-1": case "ISO8859-1": case "8859-1": case "LATIN1": return global::System.Text.Encoding.Latin1;
				case "CP1252": case "WINDOWS-1252": return global::System.Text.Encoding.GetEncoding(1252);
			}
			try { return global::System.Text.Encoding.GetEncoding(name); }
			catch (global::System.ArgumentException) { throw new java.io.UnsupportedEncodingException(name); }
		}
	}

	/// <summary>IKVM's view of java.lang.CharSequence: a value that wraps a string or a string builder.</summary>
	public struct CharSequence
	{
		private readonly object value;

		private CharSequence(object value) { this.value = value; }

		public static CharSequence Cast(object obj) { return new CharSequence(obj); }

		public static bool IsInstance(object obj) { return obj is string || obj is AbstractStringBuilder; }

		public object ToObject() { return value; }

		public int length() { return value is string s ? s.Length : ((AbstractStringBuilder)value).length(); }

		public char charAt(int index) { return value is string s ? s[index] : ((AbstractStringBuilder)value).charAt(index); }

		public string toString() { return value == null ? null : value.ToString(); }

		public override string ToString() { return toString(); }
	}

	public interface Appendable
	{
		Appendable append(char c);
		Appendable append(CharSequence cs);
	}

	/// <summary>The shared body of StringBuilder and StringBuffer.</summary>
	public abstract class AbstractStringBuilder : Object
	{
		internal readonly global::System.Text.StringBuilder sb;

		protected AbstractStringBuilder() { sb = new global::System.Text.StringBuilder(); }
		protected AbstractStringBuilder(int capacity) { sb = new global::System.Text.StringBuilder(capacity); }
		protected AbstractStringBuilder(string s) { sb = new global::System.Text.StringBuilder(s); }

		public int length() { return sb.Length; }
		public void setLength(int length)
		{
			if (length <= sb.Length) sb.Length = length;
			else sb.Append('\0', length - sb.Length);
		}
		public char charAt(int index)
		{
			if (index < 0 || index >= sb.Length) throw new StringIndexOutOfBoundsException("index " + index);
			return sb[index];
		}
		public void getChars(int srcBegin, int srcEnd, char[] dst, int dstBegin) { sb.CopyTo(srcBegin, dst, dstBegin, srcEnd - srcBegin); }
		public override string toString() { return sb.ToString(); }

		protected void DoAppend(object obj)
		{
			if (obj is AbstractStringBuilder other) sb.Append(other.sb);
			else sb.Append(String.valueOf(obj));
		}
		protected void DoDelete(int start, int end) { sb.Remove(start, global::System.Math.Min(end, sb.Length) - start); }
		protected void DoInsert(int offset, string s) { sb.Insert(offset, s); }
	}

	public sealed class StringBuilder : AbstractStringBuilder, Appendable
	{
		public StringBuilder() { }
		public StringBuilder(int capacity) : base(capacity) { }
		public StringBuilder(string s) : base(s) { }

		public StringBuilder append(object obj) { DoAppend(obj); return this; }
		public StringBuilder append(string s) { sb.Append(s ?? "null"); return this; }
		public StringBuilder append(CharSequence cs) { DoAppend(cs.ToObject()); return this; }
		public StringBuilder append(char c) { sb.Append(c); return this; }
		public StringBuilder append(char[] chars) { sb.Append(chars); return this; }
		public StringBuilder append(char[] chars, int offset, int len) { sb.Append(chars, offset, len); return this; }
		public StringBuilder append(int i) { sb.Append(String.valueOf(i)); return this; }
		public StringBuilder append(long l) { sb.Append(String.valueOf(l)); return this; }
		public StringBuilder append(float f) { sb.Append(Float.toString(f)); return this; }
		public StringBuilder append(bool b) { sb.Append(b ? "true" : "false"); return this; }
		public StringBuilder delete(int start, int end) { DoDelete(start, end); return this; }

		Appendable Appendable.append(char c) { return append(c); }
		Appendable Appendable.append(CharSequence cs) { return append(cs); }
	}

	/// <summary>
	/// Only append, insert and the deletes take the lock here; length, charAt, setLength and
	/// toString do not, whereas Java's StringBuffer synchronizes all of them.
	/// </summary>
	public sealed class StringBuffer : AbstractStringBuilder, Appendable
	{
		public StringBuffer() { }
		public StringBuffer(int capacity) : base(capacity) { }
		public StringBuffer(string s) : base(s) { }

		public StringBuffer append(object obj) { lock (sb) DoAppend(obj); return this; }
		public StringBuffer append(string s) { lock (sb) sb.Append(s ?? "null"); return this; }
		public StringBuffer append(CharSequence cs) { lock (sb) DoAppend(cs.ToObject()); return this; }
		public StringBuffer append(char c) { lock (sb) sb.Append(c); return this; }
		public StringBuffer append(char[] chars) { lock (sb) sb.Append(chars); return this; }
		public StringBuffer append(char[] chars, int offset, int len) { lock (sb) sb.Append(chars, offset, len); return this; }
		public StringBuffer append(int i) { lock (sb) sb.Append(String.valueOf(i)); return this; }
		public StringBuffer insert(int offset, string s) { lock (sb) DoInsert(offset, s); return this; }
		public StringBuffer delete(int start, int end) { lock (sb) DoDelete(start, end); return this; }
		public StringBuffer deleteCharAt(int index) { lock (sb) DoDelete(index, index + 1); return this; }

		Appendable Appendable.append(char c) { return append(c); }
		Appendable Appendable.append(CharSequence cs) { return append(cs); }
	}

	public class StringIndexOutOfBoundsException : IndexOutOfBoundsException
	{
		public StringIndexOutOfBoundsException(string message) : base(message) { }
	}
}
