// Replaces IKVM's runtime (ikvm.internal, ikvm.runtime, ikvm.extensions, ikvm.lang) for the converted code.
namespace ikvm.@internal
{
	public static class ClassLiteral<T>
	{
		public static java.lang.Class Value { get { return java.lang.Class.ForType(typeof(T)); } }
	}

	/// <summary>Names the caller of a reflective call; reflection here needs no caller.</summary>
	public abstract class CallerID
	{
		protected CallerID() { }
	}
}

namespace ikvm.runtime
{
	public static class Util
	{
		public static java.lang.Class getClassFromTypeHandle(System.RuntimeTypeHandle handle) { return java.lang.Class.ForType(System.Type.GetTypeFromHandle(handle)); }

		public static java.lang.Class getClassFromObject(object obj) { return java.lang.Class.ForType(obj.GetType()); }
	}
}

namespace ikvm.extensions
{
	public static class ExtensionMethods
	{
		public static java.lang.Class getClass(this object obj) { return java.lang.Class.ForType(obj.GetType()); }

		public static void printStackTrace(this System.Exception ex, java.io.PrintStream s)
		{
			if (ex is java.lang.Throwable t) t.printStackTrace(s);
			else s.println(ex.ToString());
		}
	}
}

namespace ikvm.lang
{
	public static class CIL
	{
	}
}

namespace IKVM.Internal
{
	public static class Placeholder
	{
	}
}
