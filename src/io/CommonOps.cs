/*
 * Static helpers for checking, reading, writing and copying files and streams; the class holds no
 * state and cannot be instantiated. The byte-file read checks the file first, picks an initial
 * buffer size from its length, then hands a buffered file stream to the stream reader. That reader
 * drains the input through the private copy loop into an ExposedByteArrayOutputStream and returns
 * its backing array directly when the array is filled exactly. The redirect overloads run the same
 * 1024-unit loop for byte streams and character streams, with the caller choosing whether the
 * destination is closed.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;

namespace com
{
	namespace fenbebex
	{
		namespace io
		{
			[SourceFile("SourceFile")]
			public sealed class CommonOps : global::java.lang.Object
			{
				/// <summary>
				/// Runs its checks in a fixed order (null, existence, directory, permission), so
				/// the exception message names the first problem found; for example, a missing path
				/// reports "does not exist" rather than a permission error.
				/// </summary>
				[MethodImpl(MethodImplOptions.NoInlining)]
				[LineNumberTable(new byte[]
				{
					28,
					99,
					112,
					104,
					127,
					21,
					104,
					127,
					11,
					104,
					159,
					21
				})]
				[Throws(new string[]
				{
					"java.io.IOException"
				})]
				private static void checkReadable(global::java.io.File file)
				{
					if (file == null)
					{
						throw new global::java.io.IOException("Cannot read from null File reference.");
					}
					if (!file.exists())
					{
						throw new global::java.io.IOException(new global::java.lang.StringBuilder().append("File '").append(file.getAbsolutePath()).append("' does not exist.").toString());
					}
					if (file.isDirectory())
					{
						throw new global::java.io.IOException(new global::java.lang.StringBuilder().append(file.getAbsolutePath()).append(" is a directory, cannot be read.").toString());
					}
					if (file.canRead())
					{
						return;
					}
					throw new global::java.io.IOException(new global::java.lang.StringBuilder().append("Cannot read ").append(file.getAbsolutePath()).append(", check permissions.").toString());
				}

				/// <summary>
				/// Moves bytes from source to target until the source reports end of stream, and
				/// returns the total count; a null source raises IllegalArgumentException rather
				/// than IOException.
				/// </summary>
				[MethodImpl(MethodImplOptions.NoInlining)]
				[LineNumberTable(new byte[]
				{
					113,
					147,
					139,
					99,
					114,
					105,
					167,
					143
				})]
				[Throws(new string[]
				{
					"java.io.IOException"
				})]
				[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
				private static global::System.Int64 copy(global::java.io.InputStream source, global::java.io.OutputStream target)
				{
					try
					{
						if (source == null)
						{
							throw new global::java.lang.IllegalArgumentException("Cannot read from null inputstream.");
						}
						// Each pass reads up to 1024 bytes and writes exactly the count returned,
						// so a short read never writes stale bytes from an earlier pass.
						global::System.Byte[] array = new global::System.Byte[1024];
						global::System.Int64 num = default(global::System.Int64);
						while (true)
						{
							global::System.Int32 num2;
							if ((num2 = source.read(array, 0, 1024)) > -1)
							{
								target.write(array, 0, num2);
								num += num2;
								continue;
							}
							return num;
						}
					}
					finally
					{
						// The source is closed whether the loop ends normally or throws, but the
						// target is left open for the caller.
						if (source != null)
						{
							source.close();
						}
					}
				}

				/// <summary>
				/// Reads the whole stream into memory, with initialSize as the starting capacity of
				/// the output buffer; the input is closed by copy.
				/// </summary>
				[MethodImpl(MethodImplOptions.NoInlining)]
				[Throws(new string[]
				{
					"java.io.IOException"
				})]
				[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
				[LineNumberTable(new byte[]
				{
					103,
					103,
					104,
					166
				})]
				public static global::System.Byte[] readStream(global::java.io.InputStream input, global::System.Int32 initialSize)
				{
					global::com.fenbebex.io.ExposedByteArrayOutputStream exposedByteArrayOutputStream = new global::com.fenbebex.io.ExposedByteArrayOutputStream(initialSize);
					global::com.fenbebex.io.CommonOps.copy(input, (global::java.io.OutputStream)(object)exposedByteArrayOutputStream);
					exposedByteArrayOutputStream.close();
					// If the data exactly fills the backing array, that array is returned with no
					// copy; otherwise a trimmed copy is made. With initialSize 1024, reading 1024
					// bytes returns the internal array, while 300 bytes returns a new 300-byte
					// array.
					if (exposedByteArrayOutputStream.size() != exposedByteArrayOutputStream.getBytes().Length)
					{
						return exposedByteArrayOutputStream.toByteArray();
					}
					return exposedByteArrayOutputStream.getBytes();
				}

				/// <summary>
				/// Private, so the class is used only through its static members.
				/// </summary>
				[MethodImpl(MethodImplOptions.NoInlining)]
				[LineNumberTable(11)]
				private CommonOps()
				{
				}

				/// <summary>
				/// Replaces the file's contents with all of content; content is checked before
				/// file, so when both are null the message is about the content.
				/// </summary>
				[MethodImpl(MethodImplOptions.NoInlining)]
				[Throws(new string[]
				{
					"java.io.IOException"
				})]
				[Obsolete]
				[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
				[LineNumberTable(new byte[]
				{
					159,
					162,
					99,
					112,
					99,
					176,
					103,
					106,
					102,
					102
				})]
				public static void writeFile(global::java.io.File file, global::System.Byte[] content)
				{
					if (content == null)
					{
						throw new global::java.io.IOException("Cannot write null content.");
					}
					if (file == null)
					{
						throw new global::java.io.IOException("Cannot write using null File reference.");
					}
					global::java.io.FileOutputStream fileOutputStream = new global::java.io.FileOutputStream(file);
					fileOutputStream.write(content, 0, content.Length);
					fileOutputStream.flush();
					fileOutputStream.close();
				}

				/// <summary>
				/// Encodes content with the named charset and replaces the file's previous
				/// contents, since the FileOutputStream is opened without append.
				/// </summary>
				[MethodImpl(MethodImplOptions.NoInlining)]
				[Throws(new string[]
				{
					"java.io.IOException"
				})]
				[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
				[LineNumberTable(new byte[]
				{
					159,
					175,
					109,
					103,
					102,
					102
				})]
				public static void writeFile(global::java.io.File file, global::System.String content, global::System.String encoding)
				{
					global::java.io.OutputStreamWriter outputStreamWriter = new global::java.io.OutputStreamWriter(new global::java.io.FileOutputStream(file), encoding);
					outputStreamWriter.write(content);
					outputStreamWriter.flush();
					outputStreamWriter.close();
				}

				/// <summary>
				/// Decodes the whole file as text with the named charset, reading 512 characters at
				/// a time; the reader is closed in the finally block even when decoding fails.
				/// </summary>
				[MethodImpl(MethodImplOptions.NoInlining)]
				[Throws(new string[]
				{
					"java.io.IOException"
				})]
				[LineNumberTable(new byte[]
				{
					159,
					182,
					102,
					147,
					114,
					117,
					139,
					114,
					172
				})]
				public static global::System.String readFile(global::java.io.File file, global::System.String encoding)
				{
					global::com.fenbebex.io.CommonOps.checkReadable(file);
					if (encoding == null)
					{
						throw new global::java.io.IOException("Cannot read file with null encoding.");
					}
					global::java.io.BufferedReader bufferedReader = new global::java.io.BufferedReader(new global::java.io.InputStreamReader(new global::java.io.FileInputStream(file), encoding));
					try
					{
						// The starting capacity is half the file's byte length; for example, a
						// 10,000-byte file starts with room for 5,000 characters, and the buffer
						// grows if more are decoded.
						global::java.lang.StringBuffer stringBuffer = new global::java.lang.StringBuffer((global::System.Int32)(file.length() / 2L));
						global::System.Char[] array = new global::System.Char[512];
						while (true)
						{
							global::System.Int32 num;
							if ((num = bufferedReader.read(array, 0, 512)) > -1)
							{
								stringBuffer.append(array, 0, num);
								continue;
							}
							break;
						}
						return stringBuffer.toString();
					}
					finally
					{
						bufferedReader.close();
					}
				}

				/// <summary>
				/// Reads the whole file as bytes after checkReadable has confirmed it exists, is
				/// not a directory and is readable.
				/// </summary>
				[MethodImpl(MethodImplOptions.NoInlining)]
				[Throws(new string[]
				{
					"java.io.IOException"
				})]
				[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
				[LineNumberTable(new byte[]
				{
					10,
					134,
					135,
					105,
					104,
					169,
					136,
					163
				})]
				public static global::System.Byte[] readFile(global::java.io.File file)
				{
					global::com.fenbebex.io.CommonOps.checkReadable(file);
					global::System.Int64 num = file.length();
					global::System.Int32 num2;
					// Files shorter than 256 bytes start with 256, and files up to just below
					// Int32.MaxValue start at their exact length, so a 5,000-byte file fills its
					// 5,000-byte buffer and comes back without a trimming copy; anything larger
					// starts at 8192.
					if (num >= 256L)
					{
						if (num < 2147483647L)
						{
							num2 = (global::System.Int32)num;
						}
						else
						{
							num2 = 8192;
						}
					}
					else
					{
						num2 = 256;
					}
					return global::com.fenbebex.io.CommonOps.readStream(new global::java.io.BufferedInputStream(new global::java.io.FileInputStream(file)), num2);
				}

				/// <summary>
				/// Copies input to output in 1024-byte chunks and returns the number of bytes
				/// moved; output is closed afterwards only when closeOutput is true.
				/// </summary>
				[MethodImpl(MethodImplOptions.NoInlining)]
				[LineNumberTable(new byte[]
				{
					159,
					118,
					67,
					131,
					139,
					114,
					105,
					167,
					102,
					102,
					147
				})]
				[Throws(new string[]
				{
					"java.io.IOException"
				})]
				[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
				public static global::System.Int64 redirect(global::java.io.InputStream input, global::java.io.OutputStream output, global::System.Boolean closeOutput)
				{
					try
					{
						global::System.Int64 num = default(global::System.Int64);
						global::System.Byte[] array = new global::System.Byte[1024];
						while (true)
						{
							global::System.Int32 num2;
							if ((num2 = input.read(array, 0, 1024)) > -1)
							{
								output.write(array, 0, num2);
								num += num2;
								continue;
							}
							// Flushing and closing the input happen only after a normal end of
							// stream; if a read or write throws, the input stays open.
							output.flush();
							input.close();
							return num;
						}
					}
					finally
					{
						// Runs on both success and failure, so with closeOutput set the output is
						// closed even after an exception.
						if (closeOutput)
						{
							output.close();
						}
					}
				}

				/// <summary>
				/// Character version of the stream redirect: it counts characters, not bytes, and
				/// closes the reader and flushes the writer only on a normal end.
				/// </summary>
				[MethodImpl(MethodImplOptions.NoInlining)]
				[Throws(new string[]
				{
					"java.io.IOException"
				})]
				[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
				[LineNumberTable(new byte[]
				{
					159,
					112,
					99,
					131,
					139,
					114,
					101,
					171,
					102,
					102,
					147
				})]
				public static global::System.Int64 redirect(global::java.io.Reader reader, global::java.io.Writer writer, global::System.Boolean closeWriter)
				{
					try
					{
						global::System.Int64 num = default(global::System.Int64);
						global::System.Char[] array = new global::System.Char[1024];
						while (true)
						{
							global::System.Int32 num2;
							if ((num2 = reader.read(array, 0, 1024)) != -1)
							{
								num += num2;
								writer.write(array, 0, num2);
								continue;
							}
							reader.close();
							writer.flush();
							return num;
						}
					}
					finally
					{
						if (closeWriter)
						{
							writer.close();
						}
					}
				}

				/// <summary>
				/// Same as the two-argument form with a starting capacity of 1024.
				/// </summary>
				[MethodImpl(MethodImplOptions.NoInlining)]
				[Throws(new string[]
				{
					"java.io.IOException"
				})]
				[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
				[LineNumberTable(149)]
				public static global::System.Byte[] readStream(global::java.io.InputStream input)
				{
					return global::com.fenbebex.io.CommonOps.readStream(input, 1024);
				}

				/// <summary>
				/// Fills buffer from offset one byte at a time until length bytes are stored or the
				/// stream ends, and returns the number stored; it returns -1 only when the stream
				/// is already at its end before the first byte.
				/// </summary>
				[MethodImpl(MethodImplOptions.NoInlining)]
				[Throws(new string[]
				{
					"java.io.IOException"
				})]
				[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
				[LineNumberTable(new byte[]
				{
					160,
					80,
					103,
					134,
					133,
					98,
					100,
					103,
					134,
					231,
					60,
					230,
					71
				})]
				public static global::System.Int32 readIntoBuffer(global::java.io.InputStream input, global::System.Byte[] buffer, global::System.Int32 offset, global::System.Int32 length)
				{
					// Reading the first byte on its own lets an immediate end of stream yield -1,
					// which keeps "no data" distinct from a short read.
					global::System.Int32 num = input.read();
					if (num == -1)
					{
						return -1;
					}
					buffer[offset] = (global::System.Byte)num;
					global::System.Int32 num2 = 1;
					while (true)
					{
						// For example, with length 4 and a stream holding two more bytes, two
						// bytes are stored, the third read returns -1, and the method returns 2.
						if (num2 < length)
						{
							num = input.read();
							if (num != -1)
							{
								buffer[offset + num2] = (global::System.Byte)num;
								num2++;
								continue;
							}
						}
						break;
					}
					return num2;
				}
			}
		}
	}
}
