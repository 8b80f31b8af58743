using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.io;

namespace com.fenbebex.io
{
	[Implements(new string[]
	{
		"com.fenbebex.io.BackupInputStream"
	})]
	[SourceFile("SourceFile")]
	public class BackupByteArrayInputStream : ByteArrayInputStream, BackupInputStream
	{
		[LineNumberTable(new byte[]
		{
			159,
			154,
			103
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BackupByteArrayInputStream(byte[] array) : base(array)
		{
		}

		[LineNumberTable(new byte[]
		{
			159,
			158,
			105
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BackupByteArrayInputStream(byte[] array, int offset, int length) : base(array, offset, length)
		{
		}

		[LineNumberTable(new byte[]
		{
			159,
			162,
			111
		})]
		[Throws(new string[]
		{
			"java.io.IOException"
		})]
		public virtual void unread(byte[] array)
		{
			// Only the length is used and the buffer is not rewritten, so the array should hold
			// the bytes just read.
			this.pos -= array.Length;
		}

		[LineNumberTable(new byte[]
		{
			159,
			166,
			110
		})]
		[Throws(new string[]
		{
			"java.io.IOException"
		})]
		public virtual void unread(byte[] array, int offset, int length)
		{
			this.pos -= length;
		}

		[LineNumberTable(new byte[]
		{
			159,
			170,
			110
		})]
		[Throws(new string[]
		{
			"java.io.IOException"
		})]
		public virtual void unread(int i)
		{
			// Steps back one byte; the value passed is not written back.
			this.pos--;
		}

		[HideFromJava]
		int BackupInputStream.read()
		{
			// Forwards to the inherited read, returning 0 to 255, or -1 at end.
			return read();
		}
	}
}
