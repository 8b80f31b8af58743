/*
 * Derives the keys that decrypt a PDF's strings and streams from a user password and the
 * document's /Encrypt dictionary, and checks the password against the stored /U entry. A
 * PdfDecryptor is built per document, then DecryptObject reads /Filter and /V and either builds
 * one RC4-style key shared by streams and strings (V 1 and 2) or walks the /CF crypt filter map (V
 * 4 and 5). In the /CF case each entry is replaced with a CryptFilter whose key comes from
 * ComputeRc4Key, or from ComputeAesV3Key for V 5, and the filters named by /StmF and /StrF become
 * the stream and string filters. The results land in the EncryptionInfo returned by
 * GetEncryptionInfo. CreateObjectFilter later turns a document-level filter into a per-object key
 * by hashing in the object and generation numbers. Failures raise EncryptedPDFException tagged
 * with an error category.
 */
using com.fenbebex.util;
using com.fenbebex.util.logging;

namespace com.fenbebex.pdf
{
	internal sealed class PdfDecryptor
	{
		/// <summary>
		/// Filter method names treated as AES; for these, CreateObjectFilter adds four extra bytes
		/// to its hash input.
		/// </summary>
		internal static readonly java.util.Set AesMethods;

		/// <summary>
		/// Method names that CreateCryptFilter accepts; any other /CFM value raises
		/// ERROR_UNSUPPORTED.
		/// </summary>
		internal static readonly java.util.Set SupportedMethods;

		private static readonly Log log;

		private static bool debugEnabled;

		/// <summary>
		/// A 32-byte fill that PadPassword appends to short passwords and returns as-is for empty
		/// ones; it is also the plaintext of the /U checks. Because PadPassword hands out this
		/// shared array directly, callers must not modify its result.
		/// </summary>
		private static readonly byte[] PasswordPadding;

		/// <summary>
		/// Filled in by Initialize; the caller reads it back through GetEncryptionInfo.
		/// </summary>
		private readonly EncryptionInfo encryptionInfo;

		static PdfDecryptor()
		{
			log = LoggingRegistry.getLog(ikvm.@internal.ClassLiteral<PdfDecryptor>.Value);
			debugEnabled = log.isDebugEnabled();
			PasswordPadding = new byte[]
			{
				40, 191, 78, 94, 78, 117, 138, 65, 100, 0, 78, 86, 255, 250, 1, 8,
				46, 46, 0, 182, 208, 104, 62, 128, 47, 12, 169, 254, 100, 83, 105, 122
			};
			SupportedMethods = new EncryptionVersionNames();
			AesMethods = new AesVersionNames();
		}

		public PdfDecryptor(string pdfName)
		{
			this.encryptionInfo = new EncryptionInfo();
			this.encryptionInfo.SetPdfName(pdfName);
		}

		/// <summary>
		/// When the filter reports key length 5, the document key is reused unchanged. Otherwise
		/// the key is MD5(base key, low three bytes of the object number, low two bytes of the
		/// generation, plus four more bytes for AES methods), cut to the base length plus five and
		/// at most 16. For example, a 5-byte base key gives a 10-byte object key, and a 16-byte
		/// base key gives min(21, 16) = 16 bytes.
		/// </summary>
		public static CryptFilter.ObjectCryptFilter CreateObjectFilter(CryptFilter filter, int objectNumber, int generation, PDFTextStream pdf)
		{
			if (filter.GetKeyLength() == 5)
			{
				return new CryptFilter.ObjectCryptFilter(filter.getKey(), filter.getFilterMethod(), filter.GetKeyLength(), objectNumber, generation);
			}
			byte[] baseKey = filter.getKey();
			int num = baseKey.Length;
			// Nine spare bytes: three for the object number, two for the generation and four for
			// the optional AES suffix.
			byte[] array = new byte[num + 9];
			java.lang.System.arraycopy(baseKey, 0, array, 0, num);
			// The numbers are written low byte first; object-number bits above 24 and generation
			// bits above 16 are dropped.
			array[num] = (byte)objectNumber;
			array[num + 1] = (byte)(objectNumber >> 8);
			array[num + 2] = (byte)(objectNumber >> 16);
			array[num + 3] = (byte)generation;
			array[num + 4] = (byte)(generation >> 8);
			bool isAes = AesMethods.contains(filter.getFilterMethod());
			if (isAes)
			{
				array[num + 5] = 115;
				array[num + 6] = 65;
				array[num + 7] = 108;
				array[num + 8] = 84;
			}
			// The digest is shared through pdf, so it is reset first to discard any earlier input.
			java.security.MessageDigest messageDigest = pdf.GetMd5Digest();
			messageDigest.reset();
			// Without AES only num + 5 bytes are hashed, so the unused last four slots have no
			// effect.
			messageDigest.update(array, 0, num + 5 + (isAes ? 4 : 0));
			byte[] array2 = messageDigest.digest();
			// MD5 yields 16 bytes, so truncation happens only when the base key is shorter than 11
			// bytes.
			int keySize = System.Math.Min(num + 5, 16);
			if (array2.Length > keySize)
			{
				byte[] truncated = new byte[keySize];
				java.lang.System.arraycopy(array2, 0, truncated, 0, keySize);
				array2 = truncated;
			}
			return new CryptFilter.ObjectCryptFilter(array2, filter.getFilterMethod(), filter.GetKeyLength(), objectNumber, generation);
		}

		public void DecryptObject(PDFObj encryptDict, byte[] password, PDFTextStream pdf)
		{
			// Always starts with encryptMetadata true; ComputeRc4Key retries with false itself
			// when the /U check fails.
			this.Initialize(encryptDict, password, pdf, true);
		}

		public EncryptionInfo GetEncryptionInfo()
		{
			return this.encryptionInfo;
		}

		/// <summary>
		/// Only the /Standard handler is accepted. The key setup is then chosen by the integer
		/// value of /V, and a missing or non-numeric /V is a syntax error.
		/// </summary>
		private void Initialize(PDFObj encryptDict, byte[] password, PDFTextStream pdf, bool encryptMetadata)
		{
			object filter = pdf.ResolveObject(encryptDict.getDictEntry("/Filter"));
			if (filter == null)
			{
				throw new EncryptedPDFException(new java.lang.StringBuilder().append("No security method defined, cannot decrypt document. (").append(pdf.getName()).append(')').toString(), EncryptedPDFException.ERROR_UNSUPPORTED);
			}
			if (!filter.Equals("/Standard"))
			{
				string message = new java.lang.StringBuilder().append("Custom security method specified [").append(filter).append("], unsupported by PDFTextStream (").append(pdf.getName())
					.append(')')
					.toString();
				throw new EncryptedPDFException(message, EncryptedPDFException.ERROR_UNSUPPORTED);
			}
			this.encryptionInfo.SetFilterName(java.lang.String.valueOf(filter));
			this.encryptionInfo.SetSubfilterName((string)encryptDict.getDictEntry("/Filter"));
			object version = pdf.ResolveObject(encryptDict.getDictEntry("/V"));
			if (version != null && version is java.lang.Number)
			{
				this.encryptionInfo.SetVersion(((java.lang.Number)version).intValue());
				switch (this.encryptionInfo.getV())
				{
					case 1:
					case 2:
					{
						byte[] array = ComputeRc4Key(encryptDict, password, pdf, encryptMetadata, null, this.encryptionInfo);
						// One filter object serves both streams and strings; null key length lets
						// ComputeRc4Key fall back to /Length or 40 bits.
						CryptFilter cryptFilter = new CryptFilter(array, "/V2", ((java.lang.Number)version).intValue());
						this.encryptionInfo.setStreamFilter(cryptFilter);
						this.encryptionInfo.setStringFilter(cryptFilter);
						break;
					}
					case 4:
					case 5:
						SetupCryptFilters(encryptDict, password, pdf, encryptMetadata, this.encryptionInfo);
						break;
					// V 0, 3 and any value other than 1, 2, 4 or 5 always throw.
					case 0:
					default:
						ThrowUnsupportedVersion(((java.lang.Number)version).intValue(), pdf.getName());
						break;
				}
			}
			else
			{
				string message = new java.lang.StringBuilder().append("Could not determine encryption version number (").append(pdf.ResolveObject(
					encryptDict.getDictEntry("/V"))).append(')').toString();
				throw new EncryptedPDFException(message, EncryptedPDFException.ERROR_SYNTAX);
			}
		}

		/// <summary>
		/// A missing or non-map /CF only logs a warning and leaves both filters unset, so the
		/// document may still be opened but not read.
		/// </summary>
		private static void SetupCryptFilters(PDFObj encryptDict, byte[] password, PDFTextStream pdf, bool encryptMetadata, EncryptionInfo info)
		{
			object filters = encryptDict.getDictEntry("/CF");
			if (filters == null || !(filters is java.util.Map))
			{
				log.warn(new java.lang.StringBuilder().append("Invalid crypt filters object [").append(filters).append(
					"], cannot generate decryption keys; document may be unreadable (").append(pdf.getName()).append(')').toString());
			}
			else
			{
				java.util.Map map = (java.util.Map)filters;
				// The loop runs over a copy because map.put writes back into the /CF map itself.
				// Each filter dictionary in the /Encrypt object is replaced in place by its
				// CryptFilter, or by null.
				java.util.Iterator iterator = new java.util.HashMap(map).entrySet().iterator();
				while (iterator.hasNext())
				{
					java.util.Map.Entry entry = (java.util.Map.Entry)iterator.next();
					map.put(entry.getKey(), CreateCryptFilter(encryptDict, password, pdf, encryptMetadata, entry.getValue(), entry.getKey(), info));
				}
				// A /StmF or /StrF name that is absent from /CF, or whose filter could not be
				// built, leaves a null filter.
				info.setStreamFilter((CryptFilter)map.get(encryptDict.getDictEntry("/StmF")));
				info.setStringFilter((CryptFilter)map.get(encryptDict.getDictEntry("/StrF")));
			}
		}

		/// <summary>
		/// Always throws; the return type only lets it stand where a value is expected.
		/// </summary>
		private static CryptFilter ThrowUnsupportedVersion(int version, string pdfName)
		{
			string message = new java.lang.StringBuilder().append("Version ").append(version).append(
				" encryption in force, not supported by PDFTextStream [unpublished proprietary Adobe algorithm] (").append(pdfName).append(')')
				.toString();
			throw new EncryptedPDFException(message, EncryptedPDFException.ERROR_UNSUPPORTED);
		}

		/// <summary>
		/// A null /U is a syntax error; otherwise the string's bytes are used as stored.
		/// </summary>
		private static byte[] GetUserKeyBytes(string userKey, PDFTextStream pdf)
		{
			if (userKey == null)
			{
				string message = new java.lang.StringBuilder().append("Cannot verify decryption key, no /U entry available (").append(
					pdf.getName()).append(')').toString();
				throw new EncryptedPDFException(message, EncryptedPDFException.ERROR_SYNTAX);
			}
			return MiscUtilities.getStringBytes(java.lang.CharSequence.Cast(userKey));
		}

		/// <summary>
		/// Arrays of different lengths are unequal; two empty arrays compare equal.
		/// </summary>
		private static bool BytesEqual(byte[] first, byte[] second)
		{
			if (first.Length == second.Length)
			{
				int num = 0;
				int num2 = first.Length;
				while (num < num2)
				{
					if (first[num] != second[num])
					{
						return false;
					}
					num++;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Always throws; returning byte[] allows ComputeRc4Key to end with `return
		/// ThrowBadPassword(pdf)`.
		/// </summary>
		private static byte[] ThrowBadPassword(PDFTextStream pdf)
		{
			string message = new java.lang.StringBuilder().append("Could not verify decryption key against /U entry (").append(pdf.getName())
				.append(')')
				.toString();
			throw new EncryptedPDFException(message, EncryptedPDFException.ERROR_BAD_PASSWORD);
		}

		/// <summary>
		/// Null or empty passwords give the shared padding array; longer passwords are cut to 32
		/// bytes. For example, a 5-byte password becomes those 5 bytes followed by the first 27
		/// padding bytes.
		/// </summary>
		private static byte[] PadPassword(byte[] password)
		{
			int num = password != null ? password.Length : 0;
			if (num == 0)
			{
				return PasswordPadding;
			}
			byte[] padded = new byte[32];
			if (num >= 32)
			{
				java.lang.System.arraycopy(password, 0, padded, 0, 32);
			}
			else
			{
				java.lang.System.arraycopy(password, 0, padded, 0, num);
				java.lang.System.arraycopy(PasswordPadding, 0, padded, num, 32 - num);
			}
			return padded;
		}

		/// <summary>
		/// A null or non-map filter logs a warning and yields null instead of failing the whole
		/// document, while an unsupported /CFM throws.
		/// </summary>
		private static CryptFilter CreateCryptFilter(PDFObj encryptDict, byte[] password, PDFTextStream pdf, bool encryptMetadata, object filterObject, object filterName, EncryptionInfo info)
		{
			if (filterObject == null)
			{
				log.warn(new java.lang.StringBuilder().append("No crypt filter available for filter name [").append(filterName).append(
					"], document may be unreadable (").append(pdf.getName()).append(')').toString());
				return null;
			}
			if (!(filterObject is java.util.Map))
			{
				log.warn(new java.lang.StringBuilder().append("Invalid crypt filter object [").append(filterObject).append("] for filter name [").append(filterName).append(
					"], document may be unreadable (").append(pdf.getName()).append(')').toString());
				return null;
			}
			java.util.Map map = (java.util.Map)filterObject;
			string text = java.lang.String.valueOf(map.get("/CFM"));
			if (SupportedMethods.contains(text))
			{
				object length = map.get("/Length");
				// A /Length under 40 is discarded, so ComputeRc4Key falls back to the dictionary's
				// /Length or to 40 bits; ComputeAesV3Key does not read this value.
				if (length != null && length is java.lang.Number && ((java.lang.Number)length).intValue() < 40)
				{
					length = null;
				}
				byte[] array;
				if (info.getV() == 5)
				{
					array = ComputeAesV3Key(encryptDict, password, pdf, encryptMetadata, length, info);
				}
				else
				{
					array = ComputeRc4Key(encryptDict, password, pdf, encryptMetadata, length, info);
				}
				return new CryptFilter(array, text, info.getV());
			}
			string message = new java.lang.StringBuilder().append("Unsupported crypt filter method encountered [").append(text).append(
				"] (").append(pdf.getName()).append(')').toString();
			throw new EncryptedPDFException(message, EncryptedPDFException.ERROR_UNSUPPORTED);
		}

		/// <summary>
		/// SHA-256 of the password (at most 127 bytes) and /U bytes 32..39 must equal the first 32
		/// bytes of /U. SHA-256 of the password and /U bytes 40..47 then decrypts /UE, and the
		/// plaintext is the file key. /U therefore needs at least 48 bytes.
		/// </summary>
		private static byte[] ComputeAesV3Key(PDFObj encryptDict, byte[] password, PDFTextStream pdf, bool encryptMetadata, object keyLength, EncryptionInfo info)
		{
			if (password == null)
			{
				password = new byte[0];
			}
			byte[] userKey = GetUserKeyBytes((string)encryptDict.getDictEntry("/U"), pdf);
			java.security.MessageDigest messageDigest = MiscUtilities.createSHA256Digester();
			messageDigest.update(password, 0, System.Math.Min(127, password.Length));
			messageDigest.update(userKey, 32, 8);
			// digest() resets the MessageDigest, so the second hash starts fresh without an
			// explicit reset.
			byte[] array = messageDigest.digest();
			byte[] expected = new byte[32];
			java.lang.System.arraycopy(userKey, 0, expected, 0, 32);
			if (!BytesEqual(array, expected))
			{
				ThrowBadPassword(pdf);
			}
			messageDigest.update(password, 0, System.Math.Min(127, password.Length));
			messageDigest.update(userKey, 40, 8);
			byte[] array2 = messageDigest.digest();
			try
			{
				javax.crypto.Cipher cipher = javax.crypto.Cipher.getInstance("AES/CBC/NoPadding");
				// Mode 2 is Cipher.DECRYPT_MODE, with a 16-byte all-zero IV and no padding, so /UE
				// must be a whole number of AES blocks.
				cipher.init(2, new javax.crypto.spec.SecretKeySpec(array2, "AES"), new javax.crypto.spec.IvParameterSpec(new byte[16]));
				string text = (string)encryptDict.getDictEntry("/UE");
				return cipher.doFinal(MiscUtilities.getStringBytes(java.lang.CharSequence.Cast(text)));
			}
			catch (javax.crypto.IllegalBlockSizeException ex)
			{
				// Every cryptographic failure is logged and rethrown as an IOException carrying
				// the same message.
				throw AesError(ex);
			}
			catch (javax.crypto.BadPaddingException ex)
			{
				throw AesError(ex);
			}
			catch (java.security.InvalidKeyException ex)
			{
				throw AesError(ex);
			}
			catch (java.security.InvalidAlgorithmParameterException ex)
			{
				throw AesError(ex);
			}
			catch (java.security.NoSuchAlgorithmException ex)
			{
				throw AesError(ex);
			}
			catch (javax.crypto.NoSuchPaddingException ex)
			{
				throw AesError(ex);
			}
		}

		private static java.io.IOException AesError(java.lang.Exception ex)
		{
			log.error("Error handling AESv3", ex);
			return new java.io.IOException(ex.getMessage());
		}

		/// <summary>
		/// Hashes with MD5 the padded password, /O, /P, the first file ID and, for revision 4
		/// without metadata encryption, four 0xFF bytes. The key length in bits is keyLength, else
		/// /Length, else 40. It is at least 40, must be a multiple of 8 and may be at most 128. The
		/// key is then verified against /U.
		/// </summary>
		private static byte[] ComputeRc4Key(PDFObj encryptDict, byte[] password, PDFTextStream pdf, bool encryptMetadata, object keyLength, EncryptionInfo info)
		{
			byte[] array = PadPassword(password);
			java.security.MessageDigest messageDigest = pdf.GetMd5Digest();
			messageDigest.reset();
			messageDigest.update(array);
			string text = (string)pdf.ResolveObject(encryptDict.getDictEntry("/O"));
			if (text == null)
			{
				string message = new java.lang.StringBuilder().append("No owner key, cannot generate decryption key (").append(pdf.getName()).append(
					')').toString();
				throw new EncryptedPDFException(message, EncryptedPDFException.ERROR_SYNTAX);
			}
			messageDigest.update(MiscUtilities.getStringBytes(java.lang.CharSequence.Cast(text)));
			object permissions = pdf.ResolveObject(encryptDict.getDictEntry("/P"));
			if (permissions == null || !(permissions is java.lang.Number))
			{
				string message = new java.lang.StringBuilder().append("Invalid permissions indicator found (").append(permissions).append("), cannot generate decryption key (").append(
					pdf.getName()).append(')').toString();
				throw new EncryptedPDFException(message, EncryptedPDFException.ERROR_SYNTAX);
			}
			int num = ((java.lang.Number)permissions).intValue();
			// /P is fed low byte first; for example, -4 (0xFFFFFFFC) contributes FC FF FF FF.
			messageDigest.update((byte)num);
			messageDigest.update((byte)(num >> 8));
			messageDigest.update((byte)(num >> 16));
			messageDigest.update((byte)(num >> 24));
			string[] fileIds = pdf.GetFileIds();
			if (fileIds == null || fileIds.Length == 0)
			{
				string message = new java.lang.StringBuilder().append("PDF file ID not found, could not generate decryption key  (").append(pdf.getName()).append(')').toString();
				throw new EncryptedPDFException(message, EncryptedPDFException.ERROR_SYNTAX);
			}
			messageDigest.update(MiscUtilities.getStringBytes(java.lang.CharSequence.Cast(fileIds[0])));
			object revisionObject = pdf.ResolveObject(encryptDict.getDictEntry("/R"));
			if (revisionObject == null || !(revisionObject is java.lang.Number))
			{
				throw new EncryptedPDFException(new java.lang.StringBuilder().append("Could not determine revision number of encryption method (").append(pdf.ResolveObject(
					encryptDict.getDictEntry("/R"))).append(") (").append(pdf.getName()).append(')').toString(), EncryptedPDFException.ERROR_SYNTAX);
			}
			int revision = ((java.lang.Number)revisionObject).intValue();
			// Only revision 4 mixes in the metadata flag, so the retry below changes the key for
			// revision 4 alone.
			if (revision == 4 && !encryptMetadata)
			{
				messageDigest.update(0xFF);
				messageDigest.update(0xFF);
				messageDigest.update(0xFF);
				messageDigest.update(0xFF);
			}
			byte[] key = messageDigest.digest();
			if (keyLength == null)
			{
				keyLength = pdf.ResolveObject(encryptDict.getDictEntry("/Length"));
			}
			int bits;
			if (keyLength == null)
			{
				bits = 40;
			}
			else
			{
				if (!(keyLength is java.lang.Number))
				{
					string message = new java.lang.StringBuilder().append("Invalid key length (").append(keyLength).append("), cannot generate decryption key (").append(
						pdf.getName()).append(')').toString();
					throw new EncryptedPDFException(message, EncryptedPDFException.ERROR_SYNTAX);
				}
				// For example, /Length 128 gives 128 bits and keyBytes 16, while /Length 32 is
				// raised to 40.
				bits = System.Math.Max(40, ((java.lang.Number)keyLength).intValue());
			}
			if (bits % 8 != 0)
			{
				string message = new java.lang.StringBuilder().append("Could not determine key length to use, specified length not a multiple of 8 (").append(
					bits).append(')').toString();
				throw new EncryptedPDFException(message, EncryptedPDFException.ERROR_SYNTAX);
			}
			// The MD5 digest is 16 bytes, so any length above 128 bits fails here.
			if (bits / 8 > key.Length)
			{
				string message = new java.lang.StringBuilder().append("Cannot generate decrypt key, specified key length (").append(
					bits / 8).append(") is greater than generated key digest length (").append(key.Length).append(") (").append(
					pdf.getName()).append(')').toString();
				throw new EncryptedPDFException(message, EncryptedPDFException.ERROR_SYNTAX);
			}
			info.SetBitLength(bits);
			int keyBytes = bits / 8;
			// Each of the 50 rounds hashes only the first keyBytes of the previous digest;
			// digest() resets the hasher between rounds.
			if (revision == 3 || revision == 4)
			{
				for (int i = 0; i < 50; i++)
				{
					messageDigest.update(key, 0, keyBytes);
					key = messageDigest.digest();
				}
			}
			// Revisions 3 and 4 keep keyBytes bytes and revision 2 keeps 5. Any other revision
			// keeps the full 16-byte digest.
			if (revision == 3 || revision == 4)
			{
				byte[] truncated = new byte[bits / 8];
				java.lang.System.arraycopy(key, 0, truncated, 0, truncated.Length);
				key = truncated;
			}
			else if (revision == 2)
			{
				byte[] truncated = new byte[5];
				java.lang.System.arraycopy(key, 0, truncated, 0, 5);
				key = truncated;
			}
			string userKeyText = (string)pdf.ResolveObject(encryptDict.getDictEntry("/U"));
			byte[] userKey = GetUserKeyBytes(userKeyText, pdf);
			byte[] check;
			// Revisions 3 and 4 RC4-encrypt MD5(padding, first file ID) with the key, then make 19
			// more passes with the key XORed by the round number 1..19. Only the first 16 bytes of
			// /U are compared.
			if (revision == 3 || revision == 4)
			{
				messageDigest.reset();
				messageDigest.update(PasswordPadding, 0, 32);
				messageDigest.update(MiscUtilities.getStringBytes(java.lang.CharSequence.Cast(fileIds[0])));
				check = RC4Engine.CryptBytes(key, messageDigest.digest());
				int num9 = key.Length;
				for (int j = 1; j < 20; j++)
				{
					byte[] roundKey = (byte[])key.Clone();
					for (int k = 0; k < num9; k++)
					{
						roundKey[k] = (byte)(roundKey[k] ^ j);
					}
					check = RC4Engine.CryptBytes(roundKey, check);
				}
				byte[] expected = new byte[16];
				java.lang.System.arraycopy(userKey, 0, expected, 0, 16);
				if (BytesEqual(check, expected))
				{
					return key;
				}
				// The retry passes encryptMetadata false, so a second mismatch falls through to
				// ThrowBadPassword instead of recursing again.
				if (encryptMetadata)
				{
					log.info(new java.lang.StringBuilder().append("Regenerating rev. 3 decryption key; metadata appears to be unencrypted (").append(
						pdf.getName()).append(')').toString());
					return ComputeRc4Key(encryptDict, password, pdf, false, keyLength, info);
				}
			}
			else
			{
				// Other revisions RC4-encrypt the padding and compare it with the whole /U, so the
				// lengths must match too.
				check = RC4Engine.CryptBytes(key, PasswordPadding);
				if (BytesEqual(check, userKey))
				{
					return key;
				}
			}
			// Reached only when no password check matched.
			return ThrowBadPassword(pdf);
		}
	}
}
