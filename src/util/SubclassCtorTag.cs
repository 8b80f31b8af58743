/*
 * Marker type with only a private constructor; the split strategy constructors take it.
 */
namespace com.fenbebex.util
{
	internal sealed class SubclassCtorTag : java.lang.Object
	{
		private SubclassCtorTag()
		{
		}
	}
}
