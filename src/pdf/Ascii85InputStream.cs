using java.io;

namespace com.fenbebex.pdf
{
	/// <summary>
	/// Decodes /ASCII85Decode data: groups of five characters '!'..'u' give four bytes, 'z' gives
	/// four zero bytes, whitespace is skipped and "~>" (or the end of input) ends the data.
	/// </summary>
	internal sealed class Ascii85InputStream : InputStream
	{
		private readonly InputStream input;

		private readonly byte[] decoded = new byte[4];

		private int decodedCount;

		private int decodedPos;

		private bool ended;

		public Ascii85InputStream(InputStream input)
		{
			this.input = input;
		}

		public override int read()
		{
			if (this.decodedPos == this.decodedCount)
			{
				if (this.ended || !this.DecodeGroup())
				{
					return -1;
				}
			}
			return this.decoded[this.decodedPos++] & 0xFF;
		}

		private bool DecodeGroup()
		{
			long value = 0;
			int digits = 0;
			while (digits < 5)
			{
				int c = this.input.read();
				if (c == -1 || c == '~')
				{
					this.ended = true;
					break;
				}
				if (c == 'z' && digits == 0)
				{
					this.decoded[0] = this.decoded[1] = this.decoded[2] = this.decoded[3] = 0;
					this.decodedCount = 4;
					this.decodedPos = 0;
					return true;
				}
				if (c < '!' || c > 'u')
				{
					// Whitespace and stray bytes carry no data.
					continue;
				}
				value = value * 85 + (c - '!');
				digits++;
			}
			if (digits == 0)
			{
				return false;
			}
			// A short final group is padded with 'u' and yields one byte fewer than its digits.
			int produced = digits - 1;
			for (int i = digits; i < 5; i++)
			{
				value = value * 85 + 84;
			}
			if (digits == 5)
			{
				produced = 4;
			}
			for (int i = 3; i >= 0; i--)
			{
				this.decoded[i] = (byte)(value & 0xFF);
				value >>= 8;
			}
			this.decodedCount = produced;
			this.decodedPos = 0;
			return produced > 0;
		}

		public override void close()
		{
			this.input.close();
		}
	}
}
