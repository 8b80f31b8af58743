// Replaces the Java class library (java.lang's throwables) for the converted code: Throwable derives from global::System.Exception.
namespace java.lang
{
	public class Throwable : global::System.Exception
	{
		private readonly string detail;

		public Throwable() { }

		public Throwable(string message) : base(message) { detail = message; }

		public Throwable(string message, global::System.Exception cause) : base(message, cause) { detail = message; }

		public Throwable(global::System.Exception cause) : base(cause == null ? null : cause.ToString(), cause) { detail = cause == null ? null : cause.ToString(); }

		protected Throwable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) { }

		public virtual string getMessage() { return detail; }

		public static string instancehelper_getMessage(global::System.Exception ex) { return ex is Throwable t ? t.getMessage() : ex.Message; }

		public virtual string getLocalizedMessage() { return getMessage(); }

		/// <summary>
		/// Prints .NET's stack trace text rather than Java's "at" lines; StackTrace is null for a
		/// Throwable that was never thrown, so only the first line and a line break appear.
		/// </summary>
		public virtual void printStackTrace(java.io.PrintStream s) { s.println(toString() + global::System.Environment.NewLine + StackTrace); }

		public virtual string toString()
		{
			string message = getLocalizedMessage();
			string name = Class.ForType(GetType()).getName();
			return message == null ? name : name + ": " + message;
		}

		public override string ToString() { return toString(); }
	}

	public class Exception : Throwable
	{
		public Exception() { }
		public Exception(string message) : base(message) { }
		public Exception(string message, global::System.Exception cause) : base(message, cause) { }
		public Exception(global::System.Exception cause) : base(cause) { }
		protected Exception(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
	}

	public class Error : Throwable
	{
		public Error() { }
		public Error(string message) : base(message) { }
		protected Error(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
	}

	public class RuntimeException : Exception
	{
		public RuntimeException() { }
		public RuntimeException(string message) : base(message) { }
		public RuntimeException(string message, global::System.Exception cause) : base(message, cause) { }
		public RuntimeException(global::System.Exception cause) : base(cause) { }
	}

	public class IllegalArgumentException : RuntimeException
	{
		public IllegalArgumentException() { }
		public IllegalArgumentException(string message) : base(message) { }
	}

	public class IllegalStateException : RuntimeException
	{
		public IllegalStateException() { }
		public IllegalStateException(string message) : base(message) { }
		public IllegalStateException(global::System.Exception cause) : base(cause) { }
	}

	public class NumberFormatException : IllegalArgumentException
	{
		public NumberFormatException(string message) : base(message) { }
	}

	public class UnsupportedOperationException : RuntimeException
	{
		public UnsupportedOperationException() { }
		public UnsupportedOperationException(string message) : base(message) { }
	}

	public class IndexOutOfBoundsException : RuntimeException
	{
		public IndexOutOfBoundsException() { }
		public IndexOutOfBoundsException(string message) : base(message) { }
	}

	public class ArrayIndexOutOfBoundsException : IndexOutOfBoundsException
	{
		public ArrayIndexOutOfBoundsException() { }
		public ArrayIndexOutOfBoundsException(string message) : base(message) { }
	}

	public class NullPointerException : RuntimeException
	{
		public NullPointerException() { }
		public NullPointerException(string message) : base(message) { }
	}

	public class ClassCastException : RuntimeException
	{
		public ClassCastException(string message) : base(message) { }
	}

	public class ArithmeticException : RuntimeException
	{
		public ArithmeticException(string message) : base(message) { }
	}

	public class ReflectiveOperationException : Exception
	{
		public ReflectiveOperationException(string message) : base(message) { }
		public ReflectiveOperationException(string message, global::System.Exception cause) : base(message, cause) { }
	}

	public class ClassNotFoundException : ReflectiveOperationException
	{
		public ClassNotFoundException(string message) : base(message) { }
	}

	public class InstantiationException : ReflectiveOperationException
	{
		public InstantiationException(string message) : base(message) { }
	}

	public class NoSuchMethodException : ReflectiveOperationException
	{
		public NoSuchMethodException(string message) : base(message) { }
	}

	public class OutOfMemoryError : Error
	{
		public OutOfMemoryError(string message) : base(message) { }
	}
}
