/*
 * Duplicates writes: each byte or byte range goes first to the primary redirection stream and then
 * to the trace output obtained from a TempTraceInputStream. A failure on the trace side is logged
 * and turned into an IllegalStateException.
 */
using com.fenbebex.pdf.util;
using IKVM.Runtime;
using java.io;

namespace com.fenbebex.pdf
{
	internal sealed class TeeOutputStream : PDFRedirectionOutputStream
	{
		public override void write(byte[] buffer, int offset, int length)
		{
			this.Primary.write(buffer, offset, length);
			// The primary write happens first, so if the trace write fails, the primary stream
			// already holds the bytes.
			try
			{
				TempTraceInputStream.GetTraceOutput(this.TraceSink).write(buffer, offset, length);
			}
			catch (IOException caught)
			{
				IOException ex = ByteCodeHelper.MapException<IOException>(caught, ByteCodeHelper.MapFlags.NoRemapping);
				PDFTextStream.log.error(ex, ex);
				throw new java.lang.IllegalStateException("IOException thrown in TmpTraceInputStream");
			}
		}

		/// <summary>
		/// initialSize goes to the base stream, but the write overrides here send data only to
		/// Primary and the trace output.
		/// </summary>
		internal TeeOutputStream(TempTraceInputStream traceSink, int initialSize, PDFRedirectionOutputStream primary) : base(initialSize)
		{
			this.TraceSink = traceSink;
			this.Primary = primary;
		}

		public override void write(byte[] buffer)
		{
			this.write(buffer, 0, buffer.Length);
		}

		public override void write(int value)
		{
			this.Primary.write(value);
			try
			{
				TempTraceInputStream.GetTraceOutput(this.TraceSink).write(value);
			}
			catch (IOException caught)
			{
				IOException ex = ByteCodeHelper.MapException<IOException>(caught, ByteCodeHelper.MapFlags.NoRemapping);
				PDFTextStream.log.error(ex, ex);
				throw new java.lang.IllegalStateException("IOException thrown in TmpTraceInputStream");
			}
		}

		internal PDFRedirectionOutputStream Primary;

		internal TempTraceInputStream TraceSink;
	}
}
