// Replaces the Java class library (java.nio.charset) for the converted code: src only imports the namespace.
namespace java.nio.charset
{
	public abstract class Charset : java.lang.Object
	{
	}
}
