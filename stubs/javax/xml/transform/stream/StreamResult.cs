// Replaces the Java class library (javax.xml.transform.stream.StreamResult) for the converted code.
namespace javax.xml.transform.stream
{
	/// <summary>Where a Transformer writes: a character Writer.</summary>
	public class StreamResult : java.lang.Object, Result
	{
		private readonly java.io.Writer writer;

		public StreamResult(java.io.Writer writer) { this.writer = writer; }

		public virtual java.io.Writer getWriter() { return writer; }
	}
}
