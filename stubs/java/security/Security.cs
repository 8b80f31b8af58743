// Replaces the Java class library (java.security.MessageDigest and its exceptions) for the converted code, over System.Security.Cryptography.
namespace java.security
{
	public class GeneralSecurityException : java.lang.Exception
	{
		public GeneralSecurityException(string message) : base(message) { }
	}

	public class NoSuchAlgorithmException : GeneralSecurityException
	{
		public NoSuchAlgorithmException(string message) : base(message) { }
	}

	public class KeyException : GeneralSecurityException
	{
		public KeyException(string message) : base(message) { }
	}

	public class InvalidKeyException : KeyException
	{
		public InvalidKeyException(string message) : base(message) { }
	}

	public class InvalidAlgorithmParameterException : GeneralSecurityException
	{
		public InvalidAlgorithmParameterException(string message) : base(message) { }
	}

	public class InvalidParameterException : java.lang.IllegalArgumentException
	{
		public InvalidParameterException(string message) : base(message) { }
	}

	public interface Key
	{
		byte[] getEncoded();
	}

	// Accepts MD5, SHA-1, SHA-256, SHA-384 and SHA-512 (also written without the dash).
	public class MessageDigest : java.lang.Object
	{
		private readonly System.Security.Cryptography.HashAlgorithmName hashName;
		private System.Security.Cryptography.IncrementalHash hash;

		private MessageDigest(System.Security.Cryptography.HashAlgorithmName hashName)
		{
			this.hashName = hashName;
			hash = System.Security.Cryptography.IncrementalHash.CreateHash(hashName);
		}

		public static MessageDigest getInstance(string algorithm)
		{
			if (algorithm == null)
				throw new java.lang.NullPointerException("null algorithm name");
			System.Security.Cryptography.HashAlgorithmName name;
			switch (algorithm.ToUpperInvariant())
			{
				case "MD5":
					name = System.Security.Cryptography.HashAlgorithmName.MD5;
					break;
				case "SHA":
				case "SHA1":
				case "SHA-1":
					name = System.Security.Cryptography.HashAlgorithmName.SHA1;
					break;
				case "SHA256":
				case "SHA-256":
					name = System.Security.Cryptography.HashAlgorithmName.SHA256;
					break;
				case "SHA384":
				case "SHA-384":
					name = System.Security.Cryptography.HashAlgorithmName.SHA384;
					break;
				case "SHA512":
				case "SHA-512":
					name = System.Security.Cryptography.HashAlgorithmName.SHA512;
					break;
				// SHA-224 and other names Java's MessageDigest accepts, such as SHA3-256, also
				// land here and throw NoSuchAlgorithmException in this stub.
				default:
					throw new NoSuchAlgorithmException(algorithm + " MessageDigest not available");
			}
			try
			{
				return new MessageDigest(name);
			}
			catch (System.Security.Cryptography.CryptographicException ex)
			{
				throw new NoSuchAlgorithmException(algorithm + " MessageDigest not available: " + ex.Message);
			}
			catch (System.PlatformNotSupportedException ex)
			{
				throw new NoSuchAlgorithmException(algorithm + " MessageDigest not available: " + ex.Message);
			}
		}

		public void update(byte input)
		{
			hash.AppendData(new byte[] { input });
		}

		public void update(byte[] input)
		{
			// A null array throws .NET's ArgumentNullException here, where Java's update throws
			// NullPointerException.
			hash.AppendData(input);
		}

		public void update(byte[] input, int offset, int len)
		{
			if (input == null)
				throw new java.lang.IllegalArgumentException("No input buffer given");
			if (offset < 0 || len < 0 || len > input.Length - offset)
				throw new java.lang.IllegalArgumentException("Bad arguments");
			hash.AppendData(input, offset, len);
		}

		// Completes the hash and resets for new input.
		public byte[] digest()
		{
			return hash.GetHashAndReset();
		}

		public void reset()
		{
			hash.Dispose();
			hash = System.Security.Cryptography.IncrementalHash.CreateHash(hashName);
		}

	}
}
