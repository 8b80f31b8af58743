/*
 * Adapts the entry walk to Iterator, where next returns each IntMap.Entry; it is created through
 * the InternalCtorTag constructor.
 */
using java.util;

namespace com.fenbebex.util
{
	public class IntMapIterator : IntMapEntryIterator, Iterator
	{
		internal IntMap intMap;

		public virtual object next()
		{
			return this.nextEntry();
		}

		internal IntMapIterator(IntMap map, InternalCtorTag tag) : this(map)
		{
		}

		private IntMapIterator(IntMap map) : base(map)
		{
			this.intMap = map;
		}
	}
}
