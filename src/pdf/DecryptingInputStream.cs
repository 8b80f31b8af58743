/*
 * Reads one byte at a time from a source and runs each byte through the cipher before returning
 * it.
 */
using IKVM.Attributes;
using java.io;

namespace com.fenbebex.pdf
{
	internal sealed class DecryptingInputStream : InputStream
	{
		internal DecryptingInputStream(InputStream source, RC4Engine cipher)
		{
			this.Source = source;
			this.Cipher = cipher;
		}

		[Throws(new string[]
		{
			"java.io.IOException"
		})]
		public override int read()
		{
			this.current = this.Source.read();
			// Masking with 255 keeps results in 0..255, so only the real end of input gives -1.
			return (this.current != -1) ? (this.Cipher.cryptByte((byte)this.current) & 255) : -1;
		}

		internal InputStream Source;

		internal RC4Engine Cipher;

		private int current;
	}
}
