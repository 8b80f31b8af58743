// Replaces the Java class library (java.beans) for the converted code: src/ only imports the namespace, so it holds no members.
namespace java.beans
{
	internal static class NamespaceAnchor
	{
	}
}
