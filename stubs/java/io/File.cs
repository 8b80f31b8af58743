// Replaces the Java class library (java.io.File) for the converted code, over System.IO.
namespace java.io
{
	public class File : java.lang.Object
	{
		private static readonly System.Collections.Generic.List<string> deleteAtExit = new System.Collections.Generic.List<string>();
		private static bool exitHookInstalled;

		private readonly string path;

		public File(string pathname)
		{
			if (pathname == null)
				throw new java.lang.NullPointerException();
			path = normalize(pathname);
		}

		// Java accepts '/' on every platform and drops a trailing separator.
		private static string normalize(string p)
		{
			// Unlike Java, repeated separators such as a//b are kept as they are, so getPath and
			// getName may differ from Java's for such input.
			p = p.Replace('/', System.IO.Path.DirectorySeparatorChar);
			while (p.Length > 1 && p[p.Length - 1] == System.IO.Path.DirectorySeparatorChar)
				p = p.Substring(0, p.Length - 1);
			return p;
		}

		public virtual string getPath()
		{
			return path;
		}

		public virtual string getName()
		{
			int i = path.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
			return i < 0 ? path : path.Substring(i + 1);
		}

		public virtual string getAbsolutePath()
		{
			return path.Length == 0 ? System.IO.Directory.GetCurrentDirectory() : System.IO.Path.GetFullPath(path);
		}

		public virtual File getAbsoluteFile()
		{
			return new File(getAbsolutePath());
		}

		public virtual bool exists()
		{
			return System.IO.File.Exists(path) || System.IO.Directory.Exists(path);
		}

		public virtual bool isDirectory()
		{
			return System.IO.Directory.Exists(path);
		}

		public virtual bool canRead()
		{
			// A directory counts as readable with no permission check, where Java asks the file
			// system.
			if (System.IO.Directory.Exists(path))
				return true;
			if (!System.IO.File.Exists(path))
				return false;
			try
			{
				using (new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite | System.IO.FileShare.Delete))
				{
				}
				return true;
			}
			catch (System.Exception)
			{
				return false;
			}
		}

		public virtual long length()
		{
			try
			{
				System.IO.FileInfo info = new System.IO.FileInfo(path);
				return info.Exists ? info.Length : 0L;
			}
			catch (System.Exception)
			{
				return 0L;
			}
		}

		public virtual bool delete()
		{
			try
			{
				if (System.IO.File.Exists(path))
				{
					System.IO.File.Delete(path);
					return true;
				}
				if (System.IO.Directory.Exists(path))
				{
					System.IO.Directory.Delete(path, false);
					return true;
				}
			}
			catch (System.Exception)
			{
			}
			return false;
		}

		public virtual void deleteOnExit()
		{
			lock (deleteAtExit)
			{
				if (!exitHookInstalled)
				{
					exitHookInstalled = true;
					System.AppDomain.CurrentDomain.ProcessExit += (sender, args) =>
					{
						lock (deleteAtExit)
						{
							for (int i = deleteAtExit.Count - 1; i >= 0; i--)
								new File(deleteAtExit[i]).delete();
						}
					};
				}
				deleteAtExit.Add(getAbsolutePath());
			}
		}

		public virtual bool createNewFile()
		{
			try
			{
				using (new System.IO.FileStream(path, System.IO.FileMode.CreateNew, System.IO.FileAccess.Write))
				{
				}
				return true;
			}
			catch (System.IO.IOException) when (exists())
			{
				return false;
			}
			catch (System.Exception ex)
			{
				throw new IOException(ex.Message, ex);
			}
		}

		// Creates an empty, uniquely named file prefix + number + suffix (".tmp" when suffix is
		// null) in the temporary directory.
		public static File createTempFile(string prefix, string suffix)
		{
			if (prefix == null)
				throw new java.lang.NullPointerException();
			if (prefix.Length < 3)
				throw new java.lang.IllegalArgumentException("Prefix string \"" + prefix + "\" too short: length must be at least 3");
			if (suffix == null)
				suffix = ".tmp";
			string dir = System.IO.Path.GetTempPath();
			for (int attempt = 0; ; attempt++)
			{
				long n = System.Random.Shared.NextInt64(0, long.MaxValue);
				string candidate = System.IO.Path.Combine(dir, prefix + n + suffix);
				try
				{
					using (new System.IO.FileStream(candidate, System.IO.FileMode.CreateNew, System.IO.FileAccess.Write))
					{
					}
					return new File(candidate);
				}
				catch (System.IO.IOException ex)
				{
					if (!System.IO.File.Exists(candidate) || attempt > 100)
						throw new IOException(ex.Message, ex);
				}
				catch (System.UnauthorizedAccessException ex)
				{
					throw new IOException(ex.Message, ex);
				}
			}
		}

		// "file:" URL of the absolute path, ending in '/' for a directory.
		public virtual java.net.URL toURL()
		{
			string abs = getAbsolutePath().Replace(System.IO.Path.DirectorySeparatorChar, '/');
			if (!abs.StartsWith("/"))
				abs = "/" + abs;
			if (isDirectory() && !abs.EndsWith("/"))
				abs += "/";
			return new java.net.URL("file:" + abs);
		}

		public override string toString()
		{
			return path;
		}
	}
}
