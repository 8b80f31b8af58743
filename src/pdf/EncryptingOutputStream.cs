/*
 * Output filter that runs every written byte through a cipher before passing it to the wrapped
 * stream. All three write overloads end in cryptByte, one byte at a time and in stream order.
 */
using IKVM.Attributes;
using java.io;

namespace com.fenbebex.pdf
{
	internal sealed class EncryptingOutputStream : FilterOutputStream
	{
		[Throws(new string[]
		{
			"java.io.IOException"
		})]
		public override void write(byte[] buffer, int offset, int length)
		{
			// Covers buffer[offset] through buffer[offset + length - 1]; a length of 0 writes
			// nothing.
			int num = offset;
			int num2 = offset + length;
			while (num < num2)
			{
				this.@out.write((sbyte)this.Cipher.cryptByte(buffer[num]));
				num++;
			}
		}

		internal EncryptingOutputStream(OutputStream target, RC4Engine cipher) : base(target)
		{
			this.Cipher = cipher;
		}

		[Throws(new string[]
		{
			"java.io.IOException"
		})]
		public override void write(int value)
		{
			this.@out.write((sbyte)this.Cipher.cryptByte((byte)value));
		}

		[Throws(new string[]
		{
			"java.io.IOException"
		})]
		public override void write(byte[] buffer)
		{
			this.write(buffer, 0, buffer.Length);
		}

		internal RC4Engine Cipher;
	}
}
