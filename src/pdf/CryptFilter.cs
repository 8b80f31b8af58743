/*
 * Builds javax.crypto ciphers that decrypt PDF data under one key and filter method: RC4 when the
 * method is "/V2", AES-CBC when it is in PdfDecryptor.AesMethods. For AES, the first 16 bytes of
 * the data are the IV. The stream overload reads that IV off the stream before the cipher wraps
 * the rest, and the byte-array decrypt goes through that stream path. ObjectCryptFilter keeps the
 * same behaviour and also holds an object id and generation number.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.io;
using java.lang;
using javax.crypto;
using javax.crypto.spec;
namespace com.fenbebex.pdf
{
	[SourceFile("SourceFile")]
	public class CryptFilter : java.lang.Object
	{
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private byte[] key;
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private string filterMethod;
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private int keyLength;
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(67)]
		private bool IsAes()
		{
			return PdfDecryptor.AesMethods.contains(filterMethod);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 185, 114, 107, 119, 127,
			48, 104, 107, 127, 1, 191,
			55, 159, 77, 98, 109, 98,
			109, 98, 109, 98
		})]
		public virtual Cipher getCipher(byte[] barr)
		{
			try
			{
				Cipher cipher;
				// "/V2" is tested first and uses the whole key as the RC4 key, with no IV, so barr
				// is not read on this path.
				if (java.lang.String.instancehelper_equals(filterMethod, "/V2"))
				{
					cipher = Cipher.getInstance("RC4");
					cipher.init(Cipher.DECRYPT_MODE, new SecretKeySpec(key, "RC4"));
					return cipher;
				}
				if (IsAes())
				{
					// PKCS5Padding: doFinal drops the padding at the end of the data.
					cipher = Cipher.getInstance("AES/CBC/PKCS5Padding");
					// Only the first 16 bytes of barr become the IV, so barr must hold at least 16
					// bytes. A null or shorter array makes IvParameterSpec throw, and none of the
					// catches below handle that exception.
					cipher.init(Cipher.DECRYPT_MODE, new SecretKeySpec(key, "AES"), new IvParameterSpec(barr, 0, 16));
					return cipher;
				}
				throw new IllegalStateException(new java.lang.StringBuilder().append("Unsupported crypt filter method encountered [").append(filterMethod).append("]").toString());
			}
			catch (java.security.NoSuchAlgorithmException ex)
			{
				// Each checked JCE exception is rewrapped as an unchecked IllegalStateException,
				// so callers of getCipher need no throws clause.
				throw new IllegalStateException(ex);
			}
			catch (NoSuchPaddingException ex)
			{
				throw new IllegalStateException(ex);
			}
			catch (java.security.InvalidKeyException ex)
			{
				throw new IllegalStateException(ex);
			}
			catch (java.security.InvalidAlgorithmParameterException ex)
			{
				throw new IllegalStateException(ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.io.IOException" })]
		[LineNumberTable(new byte[] { 21, 104, 104, 104, 138 })]
		public virtual Cipher getCipher(InputStream @is)
		{
			if (IsAes())
			{
				byte[] array = new byte[16];
				int total = 0;
				// A single read may return fewer bytes than asked for, so this loops until it has
				// 16 bytes or reaches end of stream. If the stream ends after 10 bytes, the IV is
				// those 10 bytes followed by 6 zero bytes.
				while (total < array.Length)
				{
					int count = @is.read(array, total, array.Length - total);
					if (count < 0)
					{
						break;
					}
					total += count;
				}
				return getCipher(array);
			}
			// RC4 takes no IV, so no bytes are consumed from the stream.
			return getCipher((byte[])null);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 165, 104, 103, 103, 103
		})]
		public CryptFilter(byte[] key, string filterMethod, int keyLength)
		{
			this.key = key;
			this.filterMethod = filterMethod;
			this.keyLength = keyLength;
		}

		public virtual byte[] getKey()
		{
			return key;
		}

		public virtual string getFilterMethod()
		{
			return filterMethod;
		}

		internal virtual int GetKeyLength()
		{
			return keyLength;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			31, 104, 104, 145
		})]
		public virtual byte[] decrypt(byte[] barr)
		{
			if (IsAes())
			{
				// Read as a stream, as hex strings are: the 16-byte IV first, then the data; the
				// padding, or a short or badly padded end, is dropped.
				return com.fenbebex.io.CommonOps.readStream(decrypt(new java.io.ByteArrayInputStream(barr)));
			}
			// A fresh RC4 cipher decrypts the whole array in one update call. Because RC4 is a
			// stream cipher, the output is as long as the input.
			return getCipher(barr).update(barr);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[] { "java.io.IOException" })]
		[LineNumberTable(new byte[] { 40, 104 })]
		public virtual InputStream decrypt(InputStream @is)
		{
			Cipher cipher = getCipher(@is);
			// By this point the IV has been read off the stream, so CipherInputStream decrypts
			// only the data that follows it.
			return new CipherInputStream(@is, cipher);
		}

		[InnerClass(null, Modifiers.Public | Modifiers.Static)]
		[SourceFile("SourceFile")]
		public class ObjectCryptFilter : CryptFilter
		{
			[Modifiers(Modifiers.Public | Modifiers.Final)]
			public int genNum;
			[Modifiers(Modifiers.Public | Modifiers.Final)]
			public int id;
			[MethodImpl(MethodImplOptions.NoInlining)]
			[LineNumberTable(new byte[] { 49, 107, 104, 104 })]
			internal ObjectCryptFilter(byte[] key, string filterMethod, int keyLength, int id, int genNum)
				: base(key, filterMethod, keyLength)
			{
				this.id = id;
				this.genNum = genNum;
			}
		}
	}
}
