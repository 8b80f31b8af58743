/*
 * Undoes the row predictors a PDF stream declares in /DecodeParms. CreateDecoder reads the
 * parameters and either returns the input untouched or wraps it in a PredictorStream. Each read
 * serves one byte from the current decoded row. When the row is used up, FillBuffer reads the next
 * encoded row from the source and undoes either the PNG filter named by the row's leading tag byte
 * (predictor 10 and up) or the horizontal differencing of predictor 2, then rewinds the position.
 * The decoded row stays in the buffer because the next row's filters refer to it.
 */
namespace com.fenbebex.pdf
{
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Super)]
	[global::IKVM.Attributes.SourceFile("SourceFile")]
	internal sealed class PredictorStream : global::java.io.InputStream
	{
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private global::java.io.InputStream source;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private int predictor;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private int columns;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private int colors;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private int bitsPerComponent;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private int samplesPerRow;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private int bytesPerPixel;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private int rowLength;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private int[] row;

		private int position;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 189, 113, 133, 113, 108, 130, 113 })]
		public static global::java.io.InputStream CreateDecoder(global::java.io.InputStream input, global::com.fenbebex.pdf.PDFObj decodeObject) 
		{
			// A missing /DecodeParms dictionary means no prediction, so the input is returned as
			// is.
			global::java.util.Map parms = (global::java.util.Map)decodeObject.getDictEntry("/DecodeParms");
			if (parms == null) {
				return input;
			}

			global::java.lang.Integer predictorValue = (global::java.lang.Integer)parms.@get("/Predictor");
			// Predictor 1 also means none. Predictors 3 to 9 are not rejected here; FillBuffer
			// copies their bytes unchanged.
			if (predictorValue == null || predictorValue.intValue() == 1) {
				return input;
			}

			global::java.lang.Integer columnsValue = (global::java.lang.Integer)parms.@get("/Columns");
			global::java.lang.Integer colorsValue = (global::java.lang.Integer)parms.@get("/Colors");
			global::java.lang.Integer bitsValue = (global::java.lang.Integer)parms.@get("/BitsPerComponent");
			// Absent /Columns and /Colors default to 1, and an absent /BitsPerComponent defaults
			// to 8.
			return new global::com.fenbebex.pdf.PredictorStream(input, predictorValue.intValue(), columnsValue != null ? columnsValue.intValue() : 1, colorsValue != null ? colorsValue.intValue() : 1, bitsValue != null ? bitsValue.intValue() : 8);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 168, 104, 103, 103, 103, 104, 136, 115, 119, 126, 113, 108 })]
		private PredictorStream(global::java.io.InputStream source, int predictor, int columns, int colors, int bitsPerComponent)
		{
			// Sizes are first computed in long so the range check cannot itself wrap. Example: 5
			// columns, 3 colors and 8 bits give 3 bytes per pixel and a row of 15 + 3 = 18 bytes.
			long pixelBytes = (long)colors * bitsPerComponent + 7 >> 3;
			long rowBytes = ((long)columns * colors * bitsPerComponent + 7 >> 3) + pixelBytes;
			if (columns < 1 || rowBytes > int.MaxValue) {
				throw new global::java.lang.IllegalArgumentException("Invalid /Columns value: " + columns);
			}

			this.source = source;
			this.predictor = predictor;
			this.columns = columns;
			this.colors = colors;
			this.bitsPerComponent = bitsPerComponent;
			this.samplesPerRow = this.columns * this.colors;
			// Each row is stored after bytesPerPixel bytes of zero padding, so index -
			// bytesPerPixel at the first pixel reads 0 as the left neighbour.
			this.bytesPerPixel = this.colors * this.bitsPerComponent + 7 >> 3;
			this.rowLength = (this.samplesPerRow * this.bitsPerComponent + 7 >> 3) + this.bytesPerPixel;
			// The new array is all zeros, which serves as the row above the first row.
			this.row = new int[this.rowLength];
			// Starting at rowLength makes the first read() call FillBuffer.
			this.position = this.rowLength;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 18, 231, 72, 106, 112, 130, 135, 199, 127, 9, 117, 102, 102, 102, 140, 147, 159, 3, 124, 133, 117, 133, 127, 9, 133, 114, 107, 106, 106, 107, 101, 107, 101, 107, 101, 108, 112, 102, 144, 142, 162, 235, 25, 235, 109, 108, 108, 113, 149, 112, 255, 1, 61, 232, 69, 105, 117, 63, 5, 200, 127, 9, 111, 102, 102, 107, 112, 106, 124, 134, 102, 102, 102, 158, 114, 107, 107, 101, 249, 50, 235, 81, 101, 249, 70, 140 })]
		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		internal bool FillBuffer() 
		{
			// Holds recently overwritten bytes of the row above. It is one longer than
			// bytesPerPixel so the above-left byte is still present, and one longer than colors
			// for the predictor 2 pass below.
			int[] previous = new int[global::System.Math.Max(this.bytesPerPixel, this.colors) + 1];
			int rowPredictor;
			if (this.predictor >= 10) {
				// PNG predictors prefix each row with a tag byte; adding 10 maps tags 0 to 4 onto
				// cases 10 to 14. End of input before the tag ends the stream.
				if ((rowPredictor = this.source.read()) == -1) {
					return false;
				}

				rowPredictor += 10;
			}
			 else {
				// Other predictors have no tag byte, so their bytes fall to the default case and
				// predictor 2 is undone afterwards.
				rowPredictor = this.predictor;
			}

			// row still holds the previous decoded row, so row[index] is the byte above until it
			// is overwritten. previous[bytesPerPixel] is then the byte above-left.
			for (int index = this.bytesPerPixel; index < this.rowLength; index++) 
			{
				global::System.Array.Copy(previous, 0, previous, 1, previous.Length - 1);
				previous[0] = this.row[index];
				int value;
				// End of input inside a row returns false with position still at rowLength, so the
				// partly decoded row is never served.
				if ((value = this.source.read()) == -1) {
					return false;
				}

				switch (rowPredictor)
				{
					// Sub: adds the decoded byte one pixel to the left, which is a padding zero
					// for the first pixel.
					case 11:
					{
						this.row[index] = (this.row[index - this.bytesPerPixel] + value) & 255;
						break;
					}

					// Up: row[index] still holds the byte above.
					case 12:
					{
						this.row[index] = (this.row[index] + value) & 255;
						break;
					}

					// Average: adds the floor of the mean of left and above; for example, left 7
					// and above 10 add 8.
					case 13:
					{
						this.row[index] = ((this.row[index - this.bytesPerPixel] + this.row[index] >> 1) + value) & 255;
						break;
					}

					case 14:
					{
						int left = this.row[index - this.bytesPerPixel];
						int up = this.row[index];
						int upLeft = previous[this.bytesPerPixel];
						// Paeth: uses whichever of left, above and above-left is nearest to left +
						// above - above-left, preferring left and then above on ties. Example:
						// left 10, above 20 and above-left 15 give an estimate of 15 and distances
						// 5, 5 and 0, so above-left is used.
						int estimate = left + up - upLeft;
						int leftDistance = global::System.Math.Abs(estimate - left);
						int upDistance = global::System.Math.Abs(estimate - up);
						int upLeftDistance = global::System.Math.Abs(estimate - upLeft);
						if (leftDistance <= upDistance && leftDistance <= upLeftDistance)
						{
							this.row[index] = (left + value) & 255;
						}
						 else if (upDistance <= upLeftDistance)
						{
							this.row[index] = (up + value) & 255;
						}
						 else
						{
							this.row[index] = (upLeft + value) & 255;
						}

						break;
					}

					// Tag 0 and any unknown tag take the byte unchanged.
					case 10:
					default:
					{
						this.row[index] = value;
						break;
					}
				}
			}

			// Predictor 2 stores each sample as its difference from the same component of the
			// pixel to its left; the passes below add those differences back.
			if (this.predictor == 2)
			{
				if (this.bitsPerComponent == 1)
				{
					int bits = this.row[this.bytesPerPixel - 1];
					for (int index = this.bytesPerPixel; index < this.rowLength; index += 8)
					{
						bits = bits << 8 | this.row[index];
						this.row[index] = this.row[index] ^ bits >> this.colors;
					}
				}
				 else if (this.bitsPerComponent == 8)
				{
					// With 8-bit samples bytesPerPixel equals colors, so index - colors is the
					// same component one pixel to the left. Example with one color: 10, 5, 3
					// decode to 10, 15, 18.
					for (int index = this.bytesPerPixel; index < this.rowLength; index++)
					{
						this.row[index] = (this.row[index] + this.row[index - this.colors]) & 255;
					}
				}
				 else
				{
					// previous is reused as a history of decoded samples and zeroed, so the first
					// pixel's samples are added to zero.
					global::System.Array.Clear(previous, 0, previous.Length);
					// Keeps the low bitsPerComponent bits; for example, 4 bits give 15.
					int sampleMask = (1 << this.bitsPerComponent) - 1;
					int inputBits = 0;
					int outputBits = 0;
					int inputBitCount = 0;
					int outputBitCount = 0;
					int readIndex = this.bytesPerPixel;
					int writeIndex = this.bytesPerPixel;
					for (int sample = 0; sample < this.samplesPerRow; sample++)
					{
						// Pulls in one more byte when fewer than bitsPerComponent unread bits
						// remain.
						if (inputBitCount < this.bitsPerComponent)
						{
							inputBits = inputBits << 8 | this.row[readIndex++] & 255;
							inputBitCount += 8;
						}

						global::System.Array.Copy(previous, 0, previous, 1, previous.Length - 1);
						// After the shift, previous[colors] is the same component of the previous
						// pixel. The sum is masked to the sample width; for example, with 4 bits,
						// 12 plus a difference of 7 gives 19 & 15 = 3.
						previous[0] = previous[this.colors] + (inputBits >> inputBitCount - this.bitsPerComponent) & sampleMask;
						outputBits = outputBits << this.bitsPerComponent | previous[0];
						inputBitCount -= this.bitsPerComponent;
						outputBitCount += this.bitsPerComponent;
						if (outputBitCount > 8)
						{
							this.row[writeIndex++] = outputBits >> outputBitCount - 8;
						}
					}

					if (outputBitCount > 0)
					{
						this.row[writeIndex++] = outputBits << 8 - outputBitCount;
					}
				}
			}

			// Serving starts after the padding, so each row yields rowLength - bytesPerPixel
			// bytes.
			this.position = this.bytesPerPixel;
			return true;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 11, 152 })]
		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		public override int read() 
		{
			// Refills only once the row is used up; a failed refill returns -1 to mark the end of
			// the stream.
			if (this.position >= this.rowLength && !this.FillBuffer()) {
				return -1;
			}

			return this.row[this.position++];
		}
	}
}
