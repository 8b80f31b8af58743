/*
 * Byte-array input stream that exposes its inherited backing array and end index and implements
 * BackupInputStream. Backing up only moves the read cursor back over data the array already holds,
 * so the bytes passed to unread are never written; only a count is taken from the arguments. The
 * explicit BackupInputStream.read forwards to the inherited single-byte read.
 */
using System;
using System.Runtime.CompilerServices;
using com.fenbebex.io;
using IKVM.Attributes;
using IKVM.Runtime;

namespace com
{
	namespace fenbebex
	{
		namespace io
		{
			[Implements(new string[]
			{
				"com.fenbebex.io.BackupInputStream"
			})]
			[SourceFile("SourceFile")]
			public class ExposedByteArrayInputStream : global::java.io.ByteArrayInputStream, global::com.fenbebex.io.BackupInputStream
			{
				// Reading starts at offset and covers length bytes of bytes, as the base class
				// defines; the array is used as given.
				[MethodImpl(MethodImplOptions.NoInlining)]
				[LineNumberTable(new byte[]
				{
					159,
					153,
					105
				})]
				public ExposedByteArrayInputStream(global::System.Byte[] bytes, global::System.Int32 offset, global::System.Int32 length)
					: base(bytes, offset, length)
				{
				}

				[MethodImpl(MethodImplOptions.NoInlining)]
				[LineNumberTable(new byte[]
				{
					159,
					157,
					103
				})]
				public ExposedByteArrayInputStream(global::System.Byte[] bytes)
					: base(bytes)
				{
				}

				// Returns the internal array itself, so changes made through it are visible to
				// later reads.
				public virtual global::System.Byte[] getBytes()
				{
					return this.buf;
				}

				// Returns the inherited count field, which is the index just past the last
				// readable byte rather than the number of bytes remaining.
				public virtual global::System.Int32 size()
				{
					return this.count;
				}

				// Only bytes.Length is used. For example, with the cursor at 10, a 4-byte array
				// moves it to 6, while with the cursor at 3 the same call throws.
				[MethodImpl(MethodImplOptions.NoInlining)]
				[LineNumberTable(new byte[]
				{
					159,
					169,
					127,
					38,
					111
				})]
				[Throws(new string[]
				{
					"java.io.IOException"
				})]
				public virtual void unread(global::System.Byte[] bytes)
				{
					if (this.pos < bytes.Length)
					{
						throw new global::java.io.IOException(new global::java.lang.StringBuilder().append("Cannot back up ").append(bytes.Length).append(", cursor already at ").append(this.pos).toString());
					}
					this.pos -= bytes.Length;
				}

				// Only length is used; bytes and offset are ignored, and the cursor moves back by
				// length if it is at least that far along.
				[MethodImpl(MethodImplOptions.NoInlining)]
				[Throws(new string[]
				{
					"java.io.IOException"
				})]
				[LineNumberTable(new byte[]
				{
					159,
					174,
					127,
					36,
					110
				})]
				public virtual void unread(global::System.Byte[] bytes, global::System.Int32 offset, global::System.Int32 length)
				{
					if (this.pos < length)
					{
						throw new global::java.io.IOException(new global::java.lang.StringBuilder().append("Cannot back up ").append(length).append(", cursor already at ").append(this.pos).toString());
					}
					this.pos -= length;
				}

				// The value is ignored; the cursor moves back one position, and at position zero
				// the call throws instead.
				[MethodImpl(MethodImplOptions.NoInlining)]
				[LineNumberTable(new byte[]
				{
					159,
					179,
					127,
					19,
					110
				})]
				[Throws(new string[]
				{
					"java.io.IOException"
				})]
				public virtual void unread(global::System.Int32 value)
				{
					if (this.pos == 0)
					{
						throw new global::java.io.IOException(new global::java.lang.StringBuilder().append("Cannot back up 1, cursor already at ").append(this.pos).toString());
					}
					this.pos--;
				}

				// Explicit interface member that forwards to the inherited single-byte read.
				[IKVM.Attributes.HideFromJava]
				int BackupInputStream.read()
				{
					return this.read();
				}
			}
		}
	}
}
