// Replaces the Java class library (javax.crypto.Cipher) for the converted code: RC4 written here, AES over System.Security.Cryptography.Aes.
namespace javax.crypto
{
	// Transformations: "RC4" (or "ARCFOUR"), and "AES" with mode ECB or CBC and padding NoPadding
	// or PKCS5Padding ("AES" alone is AES/ECB/PKCS5Padding). As in Java, update returns only
	// whole blocks and keeps the rest, doFinal finishes and resets to the initialised state.
	public class Cipher : java.lang.Object
	{
		/// <summary>
		/// WRAP_MODE and UNWRAP_MODE, which Java's Cipher defines, are missing, and init rejects
		/// those values with InvalidParameterException.
		/// </summary>
		public const int ENCRYPT_MODE = 1;
		public const int DECRYPT_MODE = 2;

		private const int AesBlock = 16;

		private readonly bool rc4;
		private readonly bool cbc;
		private readonly bool pkcs5;

		private int mode;
		private byte[] key;
		private byte[] iv;

		// RC4 state.
		private byte[] s;
		private int si;
		private int sj;

		// AES state: a transform over whole blocks and the bytes of an unfinished block.
		private System.Security.Cryptography.Aes aes;
		private System.Security.Cryptography.ICryptoTransform transform;
		private byte[] pending;
		private int pendingCount;

		private Cipher(bool rc4, bool cbc, bool pkcs5)
		{
			this.rc4 = rc4;
			this.cbc = cbc;
			this.pkcs5 = pkcs5;
		}

		public static Cipher getInstance(string transformation)
		{
			if (transformation == null || transformation.Length == 0)
				throw new java.security.NoSuchAlgorithmException("Null or empty transformation");
			string[] parts = transformation.Split('/');
			if (parts.Length != 1 && parts.Length != 3)
				throw new java.security.NoSuchAlgorithmException("Invalid transformation format:" + transformation);
			string algorithm = parts[0].Trim().ToUpperInvariant();
			string modeName = parts.Length == 3 ? parts[1].Trim().ToUpperInvariant() : null;
			string padding = parts.Length == 3 ? parts[2].Trim().ToUpperInvariant() : null;
			if (algorithm == "RC4" || algorithm == "ARCFOUR")
			{
				if (modeName != null && modeName != "ECB" && modeName != "NONE")
					throw new java.security.NoSuchAlgorithmException("Cannot find any provider supporting " + transformation);
				if (padding != null && padding != "NOPADDING")
					throw new NoSuchPaddingException("Padding must be NoPadding for RC4");
				return new Cipher(true, false, false);
			}
			if (algorithm == "AES")
			{
				// Java also offers modes such as CTR, CFB, OFB and GCM for AES; here any mode
				// other than ECB or CBC gives NoSuchAlgorithmException.
				if (modeName != null && modeName != "ECB" && modeName != "CBC")
					throw new java.security.NoSuchAlgorithmException("Cannot find any provider supporting " + transformation);
				if (padding != null && padding != "NOPADDING" && padding != "PKCS5PADDING")
					throw new NoSuchPaddingException("Unsupported padding " + parts[2]);
				return new Cipher(false, modeName == "CBC", padding == null || padding == "PKCS5PADDING");
			}
			throw new java.security.NoSuchAlgorithmException("Cannot find any provider supporting " + transformation);
		}

		public void init(int opmode, java.security.Key key)
		{
			try
			{
				init(opmode, key, null);
			}
			catch (java.security.InvalidAlgorithmParameterException ex)
			{
				throw new java.security.InvalidKeyException(ex.getMessage());
			}
		}

		public void init(int opmode, java.security.Key key, java.security.spec.AlgorithmParameterSpec @params)
		{
			if (opmode != ENCRYPT_MODE && opmode != DECRYPT_MODE)
				throw new java.security.InvalidParameterException("Invalid operation mode");
			if (key == null)
				throw new java.security.InvalidKeyException("No key given");
			// The key's algorithm name is not checked, while Java's provider refuses, for example,
			// a DES key given to an AES cipher with InvalidKeyException.
			byte[] raw = key.getEncoded();
			if (raw == null)
				throw new java.security.InvalidKeyException("Key encoding must not be null");
			if (rc4)
			{
				if (raw.Length < 5 || raw.Length > 128)
					throw new java.security.InvalidKeyException("Key length must be between 40 and 1024 bit");
				if (@params != null)
					throw new java.security.InvalidAlgorithmParameterException("Parameters not supported");
			}
			else
			{
				if (raw.Length != 16 && raw.Length != 24 && raw.Length != 32)
					throw new java.security.InvalidKeyException("Invalid AES key length: " + raw.Length + " bytes");
				byte[] newIv = null;
				if (@params != null)
				{
					javax.crypto.spec.IvParameterSpec ivSpec = @params as javax.crypto.spec.IvParameterSpec;
					if (!cbc || ivSpec == null)
						throw new java.security.InvalidAlgorithmParameterException("Wrong parameter type: IV expected");
					newIv = ivSpec.getIV();
					if (newIv.Length != AesBlock)
						throw new java.security.InvalidAlgorithmParameterException("Wrong IV length: must be 16 bytes long");
				}
				else if (cbc)
				{
					if (opmode == DECRYPT_MODE)
						throw new java.security.InvalidKeyException("Parameters missing");
					// Java's getIV() returns such a generated IV so it can be sent along; this
					// stub has no such method, so the IV cannot be read back.
					newIv = new byte[AesBlock];
					System.Security.Cryptography.RandomNumberGenerator.Fill(newIv);
				}
				iv = newIv;
			}
			mode = opmode;
			this.key = raw;
			restart();
		}

		// Returns to the state right after init.
		private void restart()
		{
			if (rc4)
			{
				s = new byte[256];
				for (int i = 0; i < 256; i++)
					s[i] = (byte)i;
				int j = 0;
				for (int i = 0; i < 256; i++)
				{
					j = (j + s[i] + key[i % key.Length]) & 0xFF;
					byte t = s[i];
					s[i] = s[j];
					s[j] = t;
				}
				si = 0;
				sj = 0;
				return;
			}
			if (transform != null)
				transform.Dispose();
			if (aes == null)
				aes = System.Security.Cryptography.Aes.Create();
			aes.Mode = cbc ? System.Security.Cryptography.CipherMode.CBC : System.Security.Cryptography.CipherMode.ECB;
			aes.Padding = System.Security.Cryptography.PaddingMode.None;
			byte[] vector = iv ?? new byte[AesBlock];
			transform = mode == ENCRYPT_MODE ? aes.CreateEncryptor(key, vector) : aes.CreateDecryptor(key, vector);
			pending = new byte[AesBlock];
			pendingCount = 0;
		}

		private void checkInitialized()
		{
			if (mode == 0)
				throw new java.lang.IllegalStateException("Cipher not initialized");
		}

		private void rc4Crypt(byte[] input, int offset, int len, byte[] output, int outOffset)
		{
			for (int k = 0; k < len; k++)
			{
				si = (si + 1) & 0xFF;
				sj = (sj + s[si]) & 0xFF;
				byte t = s[si];
				s[si] = s[sj];
				s[sj] = t;
				output[outOffset + k] = (byte)(input[offset + k] ^ s[(s[si] + s[sj]) & 0xFF]);
			}
		}

		// Runs whole blocks of pending+input through the transform. When decrypting with padding,
		// the last whole block is held back, since it may be the padding.
		private byte[] aesUpdate(byte[] input, int offset, int len)
		{
			int total = pendingCount + len;
			int blocks = total / AesBlock;
			if (pkcs5 && mode == DECRYPT_MODE && blocks > 0 && total % AesBlock == 0)
				blocks--;
			int process = blocks * AesBlock;
			byte[] joined = new byte[process];
			int fromPending = System.Math.Min(pendingCount, process);
			System.Array.Copy(pending, 0, joined, 0, fromPending);
			int fromInput = process - fromPending;
			System.Array.Copy(input, offset, joined, fromPending, fromInput);
			// Keep what is left: the rest of pending, then the rest of input.
			byte[] rest = new byte[System.Math.Max(AesBlock, total - process)];
			int restCount = 0;
			System.Array.Copy(pending, fromPending, rest, 0, pendingCount - fromPending);
			restCount += pendingCount - fromPending;
			System.Array.Copy(input, offset + fromInput, rest, restCount, len - fromInput);
			restCount += len - fromInput;
			pending = rest;
			pendingCount = restCount;
			byte[] output = new byte[process];
			if (process > 0)
				transform.TransformBlock(joined, 0, process, output, 0);
			return output;
		}

		private byte[] aesFinal()
		{
			byte[] body;
			if (mode == ENCRYPT_MODE)
			{
				if (pkcs5)
				{
					int pad = AesBlock - pendingCount % AesBlock;
					byte[] padding = new byte[pad];
					for (int i = 0; i < pad; i++)
						padding[i] = (byte)pad;
					return aesUpdate(padding, 0, pad);
				}
				if (pendingCount != 0)
					throw new IllegalBlockSizeException("Input length not multiple of 16 bytes");
				return new byte[0];
			}
			if (pendingCount % AesBlock != 0)
				throw new IllegalBlockSizeException("Input length not multiple of 16 bytes");
			if (!pkcs5)
				return new byte[0];
			if (pendingCount == 0)
				throw new BadPaddingException("Given final block not properly padded");
			body = new byte[pendingCount];
			transform.TransformBlock(pending, 0, pendingCount, body, 0);
			int n = body[body.Length - 1];
			if (n < 1 || n > AesBlock)
				throw new BadPaddingException("Given final block not properly padded");
			for (int i = body.Length - n; i < body.Length; i++)
			{
				if (body[i] != n)
					throw new BadPaddingException("Given final block not properly padded");
			}
			byte[] result = new byte[body.Length - n];
			System.Array.Copy(body, result, result.Length);
			return result;
		}

		// Returns the output for the whole blocks now complete (empty if none); null for no input.
		public byte[] update(byte[] input, int inputOffset, int inputLen)
		{
			checkInitialized();
			if (input == null || inputOffset < 0 || inputLen < 0 || inputLen > input.Length - inputOffset)
				throw new java.lang.IllegalArgumentException("Bad arguments");
			if (inputLen == 0)
				return null;
			if (rc4)
			{
				byte[] output = new byte[inputLen];
				rc4Crypt(input, inputOffset, inputLen, output, 0);
				return output;
			}
			return aesUpdate(input, inputOffset, inputLen);
		}

		public byte[] update(byte[] input)
		{
			if (input == null)
				throw new java.lang.IllegalArgumentException("Null input buffer");
			return update(input, 0, input.Length);
		}

		public byte[] doFinal()
		{
			checkInitialized();
			try
			{
				return rc4 ? new byte[0] : aesFinal();
			}
			finally
			{
				restart();
			}
		}

		public byte[] doFinal(byte[] input, int inputOffset, int inputLen)
		{
			checkInitialized();
			if (input == null || inputOffset < 0 || inputLen < 0 || inputLen > input.Length - inputOffset)
				throw new java.lang.IllegalArgumentException("Bad arguments");
			try
			{
				if (rc4)
				{
					byte[] output = new byte[inputLen];
					rc4Crypt(input, inputOffset, inputLen, output, 0);
					return output;
				}
				byte[] head = aesUpdate(input, inputOffset, inputLen);
				byte[] tail = aesFinal();
				byte[] all = new byte[head.Length + tail.Length];
				System.Array.Copy(head, all, head.Length);
				System.Array.Copy(tail, 0, all, head.Length, tail.Length);
				return all;
			}
			finally
			{
				restart();
			}
		}

		public byte[] doFinal(byte[] input)
		{
			if (input == null)
				throw new java.lang.IllegalArgumentException("Null input buffer");
			return doFinal(input, 0, input.Length);
		}
	}
}
