/*
 * Checks RC4 streams against a fixed ciphertext for one key and text, and checks ASCIIHex decoding
 * of an odd number of digits.
 */
using com.fenbebex.pdf;
using Xunit;

namespace Fenbebex.Tests
{
	public class StreamTests
	{
		[Fact]
		public void Rc4StreamsEncryptToTheKnownVectorAndBack()
		{
			byte[] key = System.Text.Encoding.ASCII.GetBytes("Key");
			var encrypted = new java.io.ByteArrayOutputStream();
			java.io.OutputStream output = RC4Engine.newRC4OutputStream(key, encrypted);
			output.write(System.Text.Encoding.ASCII.GetBytes("Plaintext"));
			output.close();
			Assert.Equal("BBF316E8D940AF0AD3", System.Convert.ToHexString(encrypted.toByteArray()));

			java.io.InputStream input = RC4Engine.newRC4InputStream(key, new java.io.ByteArrayInputStream(encrypted.toByteArray()));
			// Decrypting with the same key must give the plaintext back, since RC4 is symmetric.
			Assert.Equal("Plaintext", System.Text.Encoding.ASCII.GetString(com.fenbebex.io.CommonOps.readStream(input)));
		}

		[Fact]
		public void AsciiHexWithAnOddDigitCountPadsTheLastDigit()
		{
			var input = new ASCIIHexInputStream(new java.io.ByteArrayInputStream(System.Text.Encoding.ASCII.GetBytes("414>")));
			// 41 gives 0x41, the lone 4 is padded with 0 to give 0x40, and > ends the data.
			Assert.Equal(new byte[] { 0x41, 0x40 }, com.fenbebex.io.CommonOps.readStream(input));
		}
	}
}
