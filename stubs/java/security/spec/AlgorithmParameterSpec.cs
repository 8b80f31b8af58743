// Replaces the Java class library (java.security.spec.AlgorithmParameterSpec) for the converted code.
namespace java.security.spec
{
	public interface AlgorithmParameterSpec
	{
	}
}
