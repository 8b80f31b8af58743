using java.lang;
using java.util;

namespace com.fenbebex.util
{
	/// <summary>
	/// Small static helpers: configuration lookup, byte searches, digests and string tools.
	/// </summary>
	public sealed class MiscUtilities : Object
	{
		/// <summary>
		/// The system property of that name, or the default when it is not set.
		/// </summary>
		public static string getProperty(string name, string defaultValue)
		{
			return java.lang.System.getProperty(name, defaultValue);
		}

		/// <summary>
		/// Index of the first wordLen bytes of word within the first bufLen bytes of buf, or -1.
		/// </summary>
		public static int findWord(byte[] word, int wordLen, byte[] buf, int bufLen)
		{
			for (int i = 0; i <= bufLen - wordLen; i++)
			{
				if (MatchesAt(word, wordLen, buf, i))
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Index of the last occurrence of the word within the first bufLen bytes of buf, or -1.
		/// </summary>
		public static int findWordBackwards(byte[] word, int wordLen, byte[] buf, int bufLen)
		{
			for (int i = bufLen - wordLen; i >= 0; i--)
			{
				if (MatchesAt(word, wordLen, buf, i))
				{
					return i;
				}
			}
			return -1;
		}

		private static bool MatchesAt(byte[] word, int wordLen, byte[] buf, int at)
		{
			for (int j = 0; j < wordLen; j++)
			{
				if (buf[at + j] != word[j])
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// A new MD5 digester, or null when the platform has none.
		/// </summary>
		public static java.security.MessageDigest createMD5Digester()
		{
			return CreateDigester("MD5");
		}

		public static java.security.MessageDigest createSHA256Digester()
		{
			return CreateDigester("SHA-256");
		}

		private static java.security.MessageDigest CreateDigester(string algorithm)
		{
			try
			{
				return java.security.MessageDigest.getInstance(algorithm);
			}
			catch (java.security.NoSuchAlgorithmException)
			{
				return null;
			}
		}

		/// <summary>
		/// One byte per char: its low eight bits.
		/// </summary>
		public static byte[] getStringBytes(CharSequence text)
		{
			int length = text.length();
			byte[] bytes = new byte[length];
			for (int i = 0; i < length; i++)
			{
				bytes[i] = (byte)text.charAt(i);
			}
			return bytes;
		}

		/// <summary>
		/// text with every occurrence of token replaced by value.
		/// </summary>
		public static string replace(string text, string token, string value)
		{
			if (text == null || token == null || token.Length == 0)
			{
				return text;
			}
			return text.Replace(token, value ?? "", System.StringComparison.Ordinal);
		}

		public static string toHex(byte[] bytes)
		{
			System.Text.StringBuilder hex = new System.Text.StringBuilder(bytes.Length * 2);
			for (int i = 0; i < bytes.Length; i++)
			{
				hex.Append((bytes[i] & 0xFF).ToString("x2"));
			}
			return hex.ToString();
		}

		/// <summary>
		/// Inserts value into a list kept sorted by comparator, after any equal elements.
		/// </summary>
		public static void addSorted(List list, object value, Comparator comparator)
		{
			int low = 0;
			int high = list.size();
			while (low < high)
			{
				int mid = (low + high) >> 1;
				if (comparator.compare(list.get(mid), value) <= 0)
				{
					low = mid + 1;
				}
				else
				{
					high = mid;
				}
			}
			list.add(low, value);
		}

		/// <summary>
		/// True when two lists or arrays hold the same elements, ignoring order and repeats.
		/// </summary>
		public static bool setsEqual(object first, object second)
		{
			return ToSet(first).equals(ToSet(second));
		}

		private static HashSet ToSet(object value)
		{
			if (value is object[])
			{
				return new HashSet(Arrays.asList((object[])value));
			}
			if (value is Collection)
			{
				return new HashSet((Collection)value);
			}
			HashSet set = new HashSet();
			if (value != null)
			{
				set.add(value);
			}
			return set;
		}
	}
}
