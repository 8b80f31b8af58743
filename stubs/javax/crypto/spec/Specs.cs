// Replaces the Java class library (javax.crypto.spec.SecretKeySpec/IvParameterSpec) for the converted code.
namespace javax.crypto.spec
{
	public class SecretKeySpec : java.lang.Object, SecretKey
	{
		private readonly byte[] key;

		/// <summary>
		/// The algorithm name is only checked for null and is not kept, whereas Java's getAlgorithm
		/// returns it.
		/// </summary>
		public SecretKeySpec(byte[] key, string algorithm)
		{
			if (key == null || algorithm == null)
				throw new java.lang.IllegalArgumentException("Missing argument");
			if (key.Length == 0)
				throw new java.lang.IllegalArgumentException("Empty key");
			this.key = (byte[])key.Clone();
		}

		public virtual byte[] getEncoded()
		{
			return (byte[])key.Clone();
		}
	}

	public class IvParameterSpec : java.lang.Object, java.security.spec.AlgorithmParameterSpec
	{
		private readonly byte[] iv;

		public IvParameterSpec(byte[] iv) : this(iv, 0, iv == null ? 0 : iv.Length)
		{
		}

		public IvParameterSpec(byte[] iv, int offset, int len)
		{
			if (iv == null)
				throw new java.lang.IllegalArgumentException("IV missing");
			if (offset < 0 || len < 0 || iv.Length - offset < len)
				throw new java.lang.ArrayIndexOutOfBoundsException("IV buffer too short for given offset/length combination");
			this.iv = new byte[len];
			System.Array.Copy(iv, offset, this.iv, 0, len);
		}

		public virtual byte[] getIV()
		{
			return (byte[])iv.Clone();
		}
	}
}
