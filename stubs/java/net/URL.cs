// Replaces the Java class library (java.net.URL, MalformedURLException) for the converted code.
namespace java.net
{
	public class MalformedURLException : java.io.IOException
	{
		public MalformedURLException(string message) : base(message) { }
	}

	// Reads "file:" URLs from disk; a URL made by this runtime for a resource reads through its opener.
	public sealed class URL : java.lang.Object
	{
		private readonly string spec;
		private readonly string protocol;
		private readonly System.Func<java.io.InputStream> opener;

		public URL(string spec)
		{
			if (spec == null)
				throw new MalformedURLException("null");
			string s = spec.Trim();
			int colon = s.IndexOf(':');
			// A single letter before ':' is a drive letter, not a protocol.
			if (colon < 2)
				throw new MalformedURLException("no protocol: " + spec);
			for (int i = 0; i < colon; i++)
			{
				char c = s[i];
				if (!(char.IsLetterOrDigit(c) || c == '+' || c == '-' || c == '.') || (i == 0 && !char.IsLetter(c)))
					throw new MalformedURLException("no protocol: " + spec);
			}
			protocol = s.Substring(0, colon).ToLowerInvariant();
			this.spec = protocol + s.Substring(colon);
		}

		internal URL(string spec, System.Func<java.io.InputStream> opener) : this(spec)
		{
			this.opener = opener;
		}

		public java.io.InputStream openStream()
		{
			if (opener != null)
				return opener();
			if (protocol != "file")
				throw new java.io.IOException("unsupported protocol: " + protocol);
			string path = spec.Substring(5);
			if (path.StartsWith("//"))
			{
				int slash = path.IndexOf('/', 2);
				path = slash < 0 ? "/" : path.Substring(slash);
			}
			int cut = path.IndexOfAny(new char[] { '?', '#' });
			if (cut >= 0)
				path = path.Substring(0, cut);
			path = System.Uri.UnescapeDataString(path);
			// "/C:/dir" names a Windows drive path.
			if (path.Length > 2 && path[0] == '/' && path[2] == ':' && char.IsLetter(path[1]))
				path = path.Substring(1);
			return new java.io.FileInputStream(path);
		}

		public string toExternalForm()
		{
			return spec;
		}

		public override string toString()
		{
			return spec;
		}
	}
}
