using com.fenbebex.io;

namespace com.fenbebex.pdf.util
{
	/// <summary>
	/// Receives the bytes of a stream object. decodeStreamData() tells the stream reader whether to
	/// apply the stream's filters first (the default) or hand over the stored bytes as they are.
	/// </summary>
	public class PDFRedirectionOutputStream : ExposedByteArrayOutputStream
	{
		private bool decode = true;

		public PDFRedirectionOutputStream(int size)
			: base(size)
		{
		}

		public virtual bool decodeStreamData()
		{
			return decode;
		}

		public virtual void setDecodeStreamData(bool value)
		{
			decode = value;
		}

		/// <summary>
		/// Empties the buffer and goes back to decoding, so a buffer reused after a caller asked for
		/// stored bytes decodes again unless told otherwise.
		/// </summary>
		public override void reset()
		{
			base.reset();
			decode = true;
		}
	}
}
