using com.fenbebex.pdf.util;

namespace com.fenbebex.pdf
{
	/// <summary>
	/// What the object parser tells the input when it meets a stream: its length and filters, where
	/// its bytes go, and when its data starts.
	/// </summary>
	public interface StreamDecoder
	{
		void redirectStreamTo(PDFRedirectionOutputStream target);

		void setNextStreamLength(long length);

		void setNextStreamFilters(java.util.List filters);

		void startStream();

		/// <summary>
		/// Does nothing: for inputs that hold no stream data worth decoding.
		/// </summary>
		public static readonly StreamDecoder DUMMY = new NoStreamDecoder();

		private sealed class NoStreamDecoder : java.lang.Object, StreamDecoder
		{
			public void redirectStreamTo(PDFRedirectionOutputStream target)
			{
			}

			public void setNextStreamLength(long length)
			{
			}

			public void setNextStreamFilters(java.util.List filters)
			{
			}

			public void startStream()
			{
			}
		}
	}
}
