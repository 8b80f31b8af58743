// Replaces IKVM's runtime (IKVM.Runtime.ByteCodeHelper): Java's conversion, array-copy and exception-mapping rules over .NET.
namespace IKVM.Runtime
{
	public static class ByteCodeHelper
	{
		public enum MapFlags
		{
			None = 0,
			NoRemapping = 1,
			Unused = 2,
		}

		public static int f2i(float f) { return java.lang.Float.valueOf(f).intValue(); }

		public static int d2i(double d) { return java.lang.Double.valueOf(d).intValue(); }

		public static void arraycopy(object src, int srcPos, object dest, int destPos, int length) { java.lang.System.arraycopy(src, srcPos, dest, destPos, length); }

		public static void arraycopy_fast(System.Array src, int srcPos, System.Array dest, int destPos, int length) { java.lang.System.arraycopy(src, srcPos, dest, destPos, length); }

		public static void arraycopy_primitive_1(System.Array src, int srcPos, System.Array dest, int destPos, int length) { java.lang.System.arraycopy(src, srcPos, dest, destPos, length); }

		/// <summary>A caught .NET exception in its Java form: runtime faults become their Java counterparts.</summary>
		public static T MapException<T>(System.Exception ex, MapFlags flags) where T : System.Exception
		{
			System.Exception mapped = ex;
			if ((flags & MapFlags.NoRemapping) == 0 && !(ex is java.lang.Throwable))
			{
				// This stub wraps other .NET exceptions in RuntimeException. IKVM's runtime leaves
				// unmapped ones as they are.
				if (ex is System.NullReferenceException) mapped = new java.lang.NullPointerException(ex.Message);
				else if (ex is System.IndexOutOfRangeException || ex is System.ArgumentOutOfRangeException) mapped = new java.lang.ArrayIndexOutOfBoundsException(ex.Message);
				else if (ex is System.InvalidCastException) mapped = new java.lang.ClassCastException(ex.Message);
				else if (ex is System.OutOfMemoryException) mapped = new java.lang.OutOfMemoryError(ex.Message);
				else if (ex is System.DivideByZeroException) mapped = new java.lang.ArithmeticException(ex.Message);
				else if (ex is System.IO.IOException) mapped = new java.io.IOException(ex.Message);
				else mapped = new java.lang.RuntimeException(ex.Message, ex);
			}
			return mapped as T;
		}
	}
}
