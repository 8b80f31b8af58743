// Replaces the Java class library (java.lang's Comparable, Runnable, Math, System, ThreadLocal, Class) for the converted code.
namespace java.lang
{
	public interface Comparable : global::System.IComparable
	{
		/// <summary>IKVM's helper for compareTo called on a value typed as Comparable.</summary>
		public static class __Helper
		{
			public static int compareTo(global::System.IComparable self, object other) { return self.CompareTo(other); }
		}
	}

	public interface Runnable
	{
		void run();
	}

	public static class Math
	{
		public static int abs(int a) { return a < 0 ? -a : a; }
		public static float abs(float a) { return global::System.Math.Abs(a); }
		public static double abs(double a) { return global::System.Math.Abs(a); }
		public static int min(int a, int b) { return a < b ? a : b; }
		public static float min(float a, float b) { return global::System.Math.Min(a, b); }
		public static int max(int a, int b) { return a > b ? a : b; }
		public static long max(long a, long b) { return a > b ? a : b; }
		public static float max(float a, float b) { return global::System.Math.Max(a, b); }
		public static double max(double a, double b) { return global::System.Math.Max(a, b); }
		public static double pow(double a, double b) { return global::System.Math.Pow(a, b); }
		public static double sqrt(double a) { return global::System.Math.Sqrt(a); }
		public static double floor(double a) { return global::System.Math.Floor(a); }
		public static double ceil(double a) { return global::System.Math.Ceiling(a); }
		public static int round(float a) { return float.IsNaN(a) ? 0 : Double.ToInt(global::System.Math.Floor(a + 0.5)); }
		public static double sin(double a) { return global::System.Math.Sin(a); }
		public static double cos(double a) { return global::System.Math.Cos(a); }
		public static double acos(double a) { return global::System.Math.Acos(a); }
		public static double toRadians(double deg) { return deg / 180.0 * global::System.Math.PI; }
		public static double toDegrees(double rad) { return rad * 180.0 / global::System.Math.PI; }
	}

	public static class System
	{
		public static readonly java.io.PrintStream @out = new java.io.PrintStream(new ConsoleStream(global::System.Console.OpenStandardOutput()), true);
		public static readonly java.io.PrintStream err = new java.io.PrintStream(new ConsoleStream(global::System.Console.OpenStandardError()), true);

		public static void arraycopy(object src, int srcPos, object dest, int destPos, int length)
		{
			if (src == null || dest == null) throw new NullPointerException();
			global::System.Array s = (global::System.Array)src, d = (global::System.Array)dest;
			if (length < 0 || srcPos < 0 || destPos < 0 || srcPos + length > s.Length || destPos + length > d.Length)
			{
				throw new ArrayIndexOutOfBoundsException("arraycopy: last source index " + (srcPos + length) + " out of bounds for length " + s.Length);
			}
			// Arrays with mismatched element types raise .NET's exceptions from Array.Copy rather
			// than Java's ArrayStoreException.
			global::System.Array.Copy(s, srcPos, d, destPos, length);
		}

		/// <summary>System properties are read from the process environment; java.vm.name is the name by which the converted code knows it runs on .NET.</summary>
		public static string getProperty(string name)
		{
			if (name == "java.vm.name") return "IKVM.NET";
			if (name == "line.separator") return global::System.Environment.NewLine;
			if (name == "java.io.tmpdir") return global::System.IO.Path.GetTempPath();
			// Any other name is looked up as an environment variable, so standard Java properties
			// such as user.dir or os.name give null unless a variable of that name exists.
			return global::System.Environment.GetEnvironmentVariable(name);
		}

		public static string getProperty(string name, string defaultValue) { return getProperty(name) ?? defaultValue; }

		public static void exit(int status)
		{
			@out.flush();
			err.flush();
			global::System.Environment.Exit(status);
		}

		private sealed class ConsoleStream : java.io.OutputStream
		{
			private readonly global::System.IO.Stream stream;

			internal ConsoleStream(global::System.IO.Stream stream) { this.stream = stream; }

			public override void write(int b) { stream.WriteByte((byte)b); }

			public override void write(byte[] b, int off, int len) { stream.Write(b, off, len); }

			public override void flush() { stream.Flush(); }
		}
	}

	public class ThreadLocal : Object
	{
		private readonly global::System.Threading.ThreadLocal<object> slot;

		public ThreadLocal() { slot = new global::System.Threading.ThreadLocal<object>(() => initialValue()); }

		protected virtual object initialValue() { return null; }

		public virtual object get() { return slot.Value; }
	}

	/// <summary>A Java class object over a .NET type; names use Java's form (nested types joined by '$').</summary>
	public sealed class Class : Object
	{
		private static readonly global::System.Collections.Concurrent.ConcurrentDictionary<global::System.Type, Class> classes = new global::System.Collections.Concurrent.ConcurrentDictionary<global::System.Type, Class>();
		private readonly global::System.Type type;

		private Class(global::System.Type type) { this.type = type; }

		public static Class ForType(global::System.Type type) { return classes.GetOrAdd(type, t => new Class(t)); }

		public string getName() { return type.FullName.Replace('+', '$'); }

		public override string toString() { return (type.IsInterface ? "interface " : "class ") + getName(); }

		public bool isAssignableFrom(Class other) { return type.IsAssignableFrom(other.type); }

		public static Class forName(string name, ikvm.@internal.CallerID caller) { return forName(name); }

		public static Class forName(string name)
		{
			// Unlike Java's forName, this does not run the class's static initialization, and it
			// finds only types in assemblies already loaded into the domain.
			string dotNetName = name.Replace('$', '+');
			foreach (global::System.Reflection.Assembly assembly in global::System.AppDomain.CurrentDomain.GetAssemblies())
			{
				global::System.Type found = assembly.GetType(dotNetName, false);
				if (found != null) return ForType(found);
			}
			throw new ClassNotFoundException(name);
		}

		public object newInstance(ikvm.@internal.CallerID caller) { return newInstance(); }

		public object newInstance()
		{
			if (type.IsAbstract || type.IsInterface) throw new InstantiationException(getName());
			// Because of NonPublic, a private no-argument constructor runs here, where Java's
			// newInstance throws IllegalAccessException for one the caller cannot access.
			global::System.Reflection.ConstructorInfo ctor = type.GetConstructor(global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, global::System.Type.EmptyTypes, null);
			if (ctor == null) throw new InstantiationException(getName());
			try
			{
				return ctor.Invoke(null);
			}
			catch (global::System.Reflection.TargetInvocationException ex)
			{
				global::System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
				throw;
			}
		}

		public java.lang.reflect.Constructor getConstructor(Class[] parameterTypes, ikvm.@internal.CallerID caller)
		{
			global::System.Type[] types = new global::System.Type[parameterTypes.Length];
			for (int i = 0; i < types.Length; i++) types[i] = parameterTypes[i].type;
			global::System.Reflection.ConstructorInfo info = type.GetConstructor(types);
			if (info == null) throw new NoSuchMethodException(getName() + ".<init>");
			return new java.lang.reflect.Constructor(info);
		}

		/// <summary>A resource beside the class (relative name) or from the root ('/' first), from the class's assembly.</summary>
		public java.io.InputStream getResourceAsStream(string name)
		{
			global::System.IO.Stream stream = type.Assembly.GetManifestResourceStream(ResourcePath(name));
			return stream == null ? null : new ResourceStream(stream);
		}

		/// <summary>The URL of a resource found as getResourceAsStream finds it; null when absent.</summary>
		public java.net.URL getResource(string name)
		{
			string path = ResourcePath(name);
			if (type.Assembly.GetManifestResourceInfo(path) == null) return null;
			return new java.net.URL("resource:/" + path, () => new ResourceStream(type.Assembly.GetManifestResourceStream(path)));
		}

		private string ResourcePath(string name)
		{
			string path;
			if (name.StartsWith("/"))
			{
				path = name.Substring(1);
			}
			else
			{
				string ns = type.Namespace;
				path = string.IsNullOrEmpty(ns) ? name : ns.Replace('.', '/') + "/" + name;
			}
			return path;
		}

		private sealed class ResourceStream : java.io.InputStream
		{
			private readonly global::System.IO.Stream stream;

			internal ResourceStream(global::System.IO.Stream stream) { this.stream = stream; }

			public override int read() { return stream.ReadByte(); }

			public override int read(byte[] b, int off, int len)
			{
				if (len == 0) return 0;
				int n = stream.Read(b, off, len);
				return n == 0 ? -1 : n;
			}

			public override int available() { return (int)(stream.Length - stream.Position); }

			public override void close() { stream.Dispose(); }
		}
	}
}
