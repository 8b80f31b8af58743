// Replaces the Java class library (java.io's exceptions) for the converted code.
namespace java.io
{
	public class IOException : java.lang.Exception
	{
		public IOException() { }
		public IOException(string message) : base(message) { }
		public IOException(string message, System.Exception cause) : base(message, cause) { }
		protected IOException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
	}

	public class EOFException : IOException
	{
		public EOFException() { }
		public EOFException(string message) : base(message) { }
	}

	public class FileNotFoundException : IOException
	{
		/// <summary>
		/// Takes only a message here; Java also offers a no-argument constructor.
		/// </summary>
		public FileNotFoundException(string message) : base(message) { }
	}

	public class UnsupportedEncodingException : IOException
	{
		public UnsupportedEncodingException(string message) : base(message) { }
	}
}
