/*
 * Marker type with only a private constructor; ValueIterator's internal constructor takes it.
 */
namespace com.fenbebex.util
{
	internal sealed class InternalCtorTag : java.lang.Object
	{
		private InternalCtorTag()
		{
		}
	}
}
