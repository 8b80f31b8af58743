// Replaces the Java class library (java.io.Closeable) for the converted code.
namespace java.io
{
	public interface Closeable
	{
		void close();
	}
}
