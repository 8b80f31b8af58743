// Replaces the Java class library (javax.crypto.CipherInputStream) for the converted code.
namespace javax.crypto
{
	// Reads the underlying stream through a Cipher. At end of input the cipher is finished; if
	// the final block is incomplete or badly padded, its bytes are dropped, as Java 8 did.
	public class CipherInputStream : java.io.FilterInputStream
	{
		private readonly Cipher cipher;
		private readonly byte[] inputBuffer = new byte[512];
		private byte[] output;
		private int outputPos;
		private bool done;
		private bool closed;

		public CipherInputStream(java.io.InputStream @is, Cipher c) : base(@is)
		{
			cipher = c;
		}

		// Fills the output buffer; -1 when the stream and the cipher are exhausted.
		private int more()
		{
			while (output == null || outputPos >= output.Length)
			{
				if (done)
					return -1;
				int n = @in.read(inputBuffer, 0, inputBuffer.Length);
				outputPos = 0;
				if (n == -1)
				{
					done = true;
					try
					{
						output = cipher.doFinal();
					}
					catch (IllegalBlockSizeException)
					{
						output = null;
					}
					catch (BadPaddingException)
					{
						output = null;
					}
				}
				else
				{
					output = cipher.update(inputBuffer, 0, n);
				}
			}
			return output.Length - outputPos;
		}

		public override int read()
		{
			if (more() < 0)
				return -1;
			return output[outputPos++];
		}

		public override int read(byte[] b)
		{
			return read(b, 0, b.Length);
		}

		public override int read(byte[] b, int off, int len)
		{
			if (off < 0 || len < 0 || len > b.Length - off)
				throw new java.lang.IndexOutOfBoundsException();
			if (len == 0)
				return 0;
			int avail = more();
			if (avail < 0)
				return -1;
			int n = System.Math.Min(avail, len);
			System.Array.Copy(output, outputPos, b, off, n);
			outputPos += n;
			return n;
		}

		public override int available()
		{
			return output == null ? 0 : output.Length - outputPos;
		}

		// Closes the underlying stream and finishes the cipher so it is ready for reuse.
		public override void close()
		{
			if (closed)
				return;
			closed = true;
			@in.close();
			if (!done)
			{
				try
				{
					cipher.doFinal();
				}
				catch (java.security.GeneralSecurityException)
				{
				}
			}
		}
	}
}
