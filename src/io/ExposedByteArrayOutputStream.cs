/*
 * Byte-array output stream whose protected buffer and count are exposed, so callers can take the
 * written bytes without the copy that toByteArray makes, adopt an existing array, or change how
 * many bytes count as written.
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
			public class ExposedByteArrayOutputStream : global::java.io.ByteArrayOutputStream
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				[LineNumberTable(13)]
				public ExposedByteArrayOutputStream(global::System.Int32 size)
					: base(size)
				{
				}

				/// <summary>
				/// Returns the backing array without copying; only its first size() bytes are
				/// written data, and it may be longer than that.
				/// </summary>
				public global::System.Byte[] getBytes()
				{
					return this.buf;
				}

				[MethodImpl(MethodImplOptions.NoInlining)]
				[LineNumberTable(12)]
				public ExposedByteArrayOutputStream()
				{
				}

				/// <summary>
				/// Adopts bytes as the buffer and treats all of it as already written, so size()
				/// starts at bytes.Length and further writes append after it.
				/// </summary>
				[MethodImpl(MethodImplOptions.NoInlining)]
				[LineNumberTable(new byte[]
				{
					159,
					156,
					104,
					103,
					104
				})]
				public ExposedByteArrayOutputStream(global::System.Byte[] bytes)
				{
					this.buf = bytes;
					this.count = bytes.Length;
				}

				/// <summary>
				/// Sets the number of bytes that size, toByteArray and getString treat as written.
				/// </summary>
				public virtual void setCount(global::System.Int32 count)
				{
					this.count = count;
				}

				/// <summary>
				/// Decodes the first size() bytes of the backing array into a string.
				/// </summary>
				[MethodImpl(MethodImplOptions.NoInlining)]
				[LineNumberTable(39)]
				public virtual global::System.String getString()
				{
					return global::java.lang.String.newhelper(this.buf, 0, this.size());
				}
			}
		}
	}
}
