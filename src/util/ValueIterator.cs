/*
 * Iterator over an IntMap that returns each entry's val field, advancing through the base class's
 * nextEntry; the tag is ignored.
 */
namespace com.fenbebex.util
{
	internal sealed class ValueIterator : IntMapEntryIterator, java.util.Iterator
	{
		internal IntMap Map;

		internal ValueIterator(IntMap map, InternalCtorTag tag)
			: this(map)
		{
		}

		private ValueIterator(IntMap map)
			: base(map)
		{
			Map = map;
		}

		public object next()
		{
			return nextEntry().val;
		}
	}
}
