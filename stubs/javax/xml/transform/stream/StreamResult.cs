// Replaces the Java class library (javax.xml.transform.stream.StreamResult) for the converted code.
namespace javax.xml.transform.stream
{
	/// <summary>Where a Transformer writes: a character Writer or a byte OutputStream.</summary>
	public class StreamResult : java.lang.Object, Result
	{
		private readonly java.io.Writer writer;
		private readonly java.io.OutputStream outputStream;

		public StreamResult(java.io.Writer writer) { this.writer = writer; }

		public StreamResult(java.io.OutputStream outputStream) { this.outputStream = outputStream; }

		public virtual java.io.Writer getWriter() { return writer; }

		public virtual java.io.OutputStream getOutputStream() { return outputStream; }
	}
}
