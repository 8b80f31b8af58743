// Replaces the Java class library (javax.crypto's exceptions) for the converted code.
namespace javax.crypto
{
	/// <summary>
	/// Java also gives each of these a no-argument constructor.
	/// </summary>
	public class NoSuchPaddingException : java.security.GeneralSecurityException
	{
		public NoSuchPaddingException(string message) : base(message) { }
	}

	public class IllegalBlockSizeException : java.security.GeneralSecurityException
	{
		public IllegalBlockSizeException(string message) : base(message) { }
	}

	public class BadPaddingException : java.security.GeneralSecurityException
	{
		public BadPaddingException(string message) : base(message) { }
	}

	public interface SecretKey : java.security.Key
	{
	}
}
