/*
 * Abstract contract for input streams that support positioning, seeking, reporting a total length,
 * bulk copying and backing up through BackupInputStream. Subclasses provide the positioning
 * members and the three unread overloads, and the explicit BackupInputStream.read here forwards to
 * the subclass's InputStream.read.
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
			public abstract class RandomAccessInputStream : global::java.io.InputStream, global::com.fenbebex.io.BackupInputStream
			{
				// Current read offset from the start of the stream.
				[Throws(new string[]
				{
					"java.io.IOException"
				})]
				public abstract global::System.Int64 position();

				// Moves the read offset to an absolute position.
				[Throws(new string[]
				{
					"java.io.IOException"
				})]
				public abstract void seek(global::System.Int64 position);

				[Throws(new string[]
				{
					"java.io.IOException"
				})]
				public abstract global::System.Int64 length();

				// Writes the stream's content to target and returns the number of bytes written.
				[Throws(new string[]
				{
					"java.io.IOException"
				})]
				public abstract global::System.Int64 copyTo(global::java.io.OutputStream target);

				// Moves the cursor back by the array's length; subclasses decide whether the
				// contents are used.
				[HideFromReflection]
				public abstract void unread(global::System.Byte[] bytes);

				[HideFromReflection]
				public abstract void unread(global::System.Byte[] bytes, global::System.Int32 offset, global::System.Int32 length);

				[HideFromReflection]
				public abstract void unread(global::System.Int32 b);

				[MethodImpl(MethodImplOptions.NoInlining)]
				[LineNumberTable(7)]
				public RandomAccessInputStream()
				{
				}

				// Lets the interface's read reach the InputStream read that each subclass
				// provides.
				[IKVM.Attributes.HideFromJava]
				int BackupInputStream.read()
				{
					return this.read();
				}
			}
		}
	}
}
