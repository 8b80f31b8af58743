/*
 * Pushback input stream that implements BackupInputStream by forwarding each of its explicit
 * interface members to the inherited read and unread. Unlike the cursor-only implementations,
 * these unread calls copy the given bytes into a pushback buffer of the size given at
 * construction, and the base class throws IOException when that buffer has no room left.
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
			[Implements(new string[]
			{
				"com.fenbebex.io.BackupInputStream"
			})]
			public class ExposedPushbackInputStream : global::java.io.PushbackInputStream, global::com.fenbebex.io.BackupInputStream
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				[LineNumberTable(new byte[]
				{
					159,
					155,
					104
				})]
				public ExposedPushbackInputStream(global::java.io.InputStream input, global::System.Int32 size)
					: base(input, size)
				{
				}

				// Calculated from the inherited pushback cursor and the pushback buffer's
				// capacity; the base class starts the cursor at the capacity and moves it down as
				// bytes are unread.
				[LineNumberTable(17)]
				public virtual global::System.Int32 pushbackLength()
				{
					return this.pos - this.buf.Length;
				}

				[IKVM.Attributes.HideFromJava]
				int BackupInputStream.read()
				{
					return this.read();
				}

				// These forwarders let code that holds only a BackupInputStream use the base
				// class's pushback behaviour.
				[IKVM.Attributes.HideFromJava]
				void BackupInputStream.unread(global::System.Byte[] bytes)
				{
					this.unread(bytes);
				}

				[IKVM.Attributes.HideFromJava]
				void BackupInputStream.unread(global::System.Byte[] bytes, global::System.Int32 offset, global::System.Int32 length)
				{
					this.unread(bytes, offset, length);
				}

				[IKVM.Attributes.HideFromJava]
				void BackupInputStream.unread(global::System.Int32 value)
				{
					this.unread(value);
				}
			}
		}
	}
}
