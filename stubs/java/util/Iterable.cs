// Replaces the Java class library (java.lang.Iterable) for the converted code.
namespace java.lang
{
	public interface Iterable
	{
		java.util.Iterator iterator();
	}
}
