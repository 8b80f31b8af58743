/*
 * Random-access input stream over a java.nio.ByteBuffer, in which the buffer's position serves as
 * the read cursor. Reads move the position forward, and seek and every unread overload move it
 * directly, so backing up needs no copy. A subclass can use the protected no-argument constructor
 * and supply the buffer later through init, which accepts a buffer only while none is set.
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
			[SourceFile("SourceFile")]
			public class RandomAccessByteBufferInputStream : global::com.fenbebex.io.RandomAccessInputStream
			{
				/// <summary>
				/// The buffer's position is the stream cursor; close sets this field to null.
				/// </summary>
				private global::java.nio.ByteBuffer buffer;

				/// <summary>
				/// The buffer's capacity as recorded by init, and the value returned by length()
				/// and copyTo.
				/// </summary>
				private global::System.Int64 bufferLength;

				/// <summary>
				/// One-element scratch array reused by the single-byte read.
				/// </summary>
				private global::System.Byte[] singleByte;

				/// <summary>
				/// Attaches the buffer, rewinds it, and records its capacity as the stream length;
				/// this throws if a buffer is already attached.
				/// </summary>
				[MethodImpl(MethodImplOptions.NoInlining)]
				[LineNumberTable(new byte[]
				{
					159,
					174,
					152,
					103,
					103,
					109
				})]
				protected internal virtual void init(global::java.nio.ByteBuffer byteBuffer)
				{
					if (this.buffer != null)
					{
						throw new global::java.lang.IllegalStateException("Cannot reset inputstream with new ByteBuffer");
					}
					this.buffer = byteBuffer;
					// clear sets the position to 0 and the limit to the capacity, so reading
					// starts at the first byte and can reach the last one.
					byteBuffer.clear();
					this.bufferLength = byteBuffer.capacity();
				}

				/// <summary>
				/// Copies up to length bytes from the current position and advances it by that
				/// amount.
				/// </summary>
				[MethodImpl(MethodImplOptions.NoInlining)]
				[LineNumberTable(new byte[]
				{
					22,
					116,
					99,
					130,
					111
				})]
				public override global::System.Int32 read(global::System.Byte[] array, global::System.Int32 offset, global::System.Int32 length)
				{
					// The count is the smaller of the request and the bytes remaining; for
					// example, asking for 100 with 30 left copies 30, and a count of zero is
					// returned as -1.
					global::System.Int32 num = global::System.Math.Min(length, buffer.remaining());
					if (num == 0)
					{
						return -1;
					}
					this.buffer.get(array, offset, num);
					return num;
				}

				/// <summary>
				/// Creates the scratch byte and attaches the buffer at once.
				/// </summary>
				[MethodImpl(MethodImplOptions.NoInlining)]
				[LineNumberTable(new byte[]
				{
					159,
					159,
					232,
					61,
					204,
					103
				})]
				public RandomAccessByteBufferInputStream(global::java.nio.ByteBuffer byteBuffer)
					: base()
				{
					this.singleByte = new byte[1];
					this.init(byteBuffer);
				}

				/// <summary>
				/// Creates only the scratch byte; a subclass must call init before the stream is
				/// read.
				/// </summary>
				[MethodImpl(MethodImplOptions.NoInlining)]
				[LineNumberTable(new byte[]
				{
					159,
					164,
					232,
					56,
					236,
					73
				})]
				protected internal RandomAccessByteBufferInputStream()
					: base()
				{
					this.singleByte = new byte[1];
				}

				/// <summary>
				/// Only releases the buffer reference; subclasses that own resources close them
				/// after calling this.
				/// </summary>
				[Throws(new string[]
				{
					"java.io.IOException"
				})]
				public override void close()
				{
					this.buffer = null;
				}

				/// <summary>
				/// Writes every byte from index 0 up to the recorded length using absolute gets, so
				/// the result does not depend on the current position and the position does not
				/// move; the return value is that length.
				/// </summary>
				[MethodImpl(MethodImplOptions.NoInlining)]
				[LineNumberTable(new byte[]
				{
					159,
					182,
					108,
					51,
					198
				})]
				[Throws(new string[]
				{
					"java.io.IOException"
				})]
				public override global::System.Int64 copyTo(global::java.io.OutputStream output)
				{
					for (global::System.Int32 i = 0; i < this.bufferLength; i++)
					{
						output.write((sbyte)this.buffer.get(i));
					}
					return this.bufferLength;
				}

				/// <summary>
				/// The offset is narrowed to int because ByteBuffer positions are int; ByteBuffer
				/// rejects a position beyond its limit.
				/// </summary>
				[MethodImpl(MethodImplOptions.NoInlining)]
				[LineNumberTable(new byte[]
				{
					159,
					190,
					110
				})]
				public override void seek(global::System.Int64 offset)
				{
					buffer.position((global::System.Int32)offset);
				}

				[MethodImpl(MethodImplOptions.NoInlining)]
				[LineNumberTable(52)]
				public override global::System.Int64 position()
				{
					return buffer.position();
				}

				public override global::System.Int64 length()
				{
					return this.bufferLength;
				}

				/// <summary>
				/// Delegates to the array read with the scratch byte, returning -1 when nothing is
				/// left.
				/// </summary>
				[MethodImpl(MethodImplOptions.NoInlining)]
				[LineNumberTable(new byte[]
				{
					10,
					113,
					130
				})]
				public override global::System.Int32 read()
				{
					if (read(this.singleByte, 0, 1) == -1)
					{
						return -1;
					}
					// A C# byte is unsigned, so a stored 255 comes back as 255 and stays distinct
					// from the -1 end marker.
					return this.singleByte[0];
				}

				[MethodImpl(MethodImplOptions.NoInlining)]
				[LineNumberTable(68)]
				public override global::System.Int32 read(global::System.Byte[] array)
				{
					return read(array, 0, array.Length);
				}

				/// <summary>
				/// Moves the position back by array.Length without writing anything, since the
				/// buffer still holds those bytes; with the position at 2, a 3-byte array throws.
				/// </summary>
				[MethodImpl(MethodImplOptions.NoInlining)]
				[LineNumberTable(new byte[]
				{
					32,
					127,
					53,
					122
				})]
				[Throws(new string[]
				{
					"java.io.IOException"
				})]
				public override void unread(global::System.Byte[] array)
				{
					if (buffer.position() < array.Length)
					{
						throw new global::java.io.IOException(new global::java.lang.StringBuilder().append("Cannot back up ").append(array.Length).append("; cursor already at ").append(buffer.position()).toString());
					}
					buffer.position(buffer.position() - array.Length);
				}

				[MethodImpl(MethodImplOptions.NoInlining)]
				[Throws(new string[]
				{
					"java.io.IOException"
				})]
				[LineNumberTable(new byte[]
				{
					37,
					127,
					46,
					121
				})]
				public override void unread(global::System.Byte[] array, global::System.Int32 offset, global::System.Int32 length)
				{
					if (buffer.position() < length)
					{
						throw new global::java.io.IOException(new global::java.lang.StringBuilder().append("Cannot back up ").append(length).append("; cursor already at ").append(buffer.position()).toString());
					}
					buffer.position(buffer.position() - length);
				}

				/// <summary>
				/// The value is ignored; the position moves back one, and the call throws when it
				/// is already zero.
				/// </summary>
				[MethodImpl(MethodImplOptions.NoInlining)]
				[Throws(new string[]
				{
					"java.io.IOException"
				})]
				[LineNumberTable(new byte[]
				{
					42,
					125,
					121
				})]
				public override void unread(global::System.Int32 value)
				{
					if (buffer.position() == 0)
					{
						global::System.String message = "Cannot back up one byte; cursor already at zero";
						throw new global::java.io.IOException(message);
					}
					buffer.position(buffer.position() - 1);
				}
			}
		}
	}
}
