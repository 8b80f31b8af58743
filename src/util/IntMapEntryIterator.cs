/*
 * Walks every entry of an IntMap by scanning its bucket array and following each bucket's chain.
 * The next entry is always found ahead of time and held in pending, so hasNext only checks it for
 * null. nextEntry hands out the pending entry and looks for the following one before returning.
 */
using java.lang;
using java.util;

namespace com.fenbebex.util
{
	public class IntMapEntryIterator : Object
	{
		private IntMap.Entry pending;

		internal IntMap map;

		private int index;

		public virtual bool hasNext()
		{
			return this.pending != null;
		}

		public virtual IntMap.Entry nextEntry()
		{
			if (this.pending == null)
			{
				throw new NoSuchElementException();
			}
			IntMap.Entry entry = this.pending;
			this.pending = this.nextEntry(this.pending);
			return entry;
		}

		/// <summary>
		/// Follows the chain from e first. When the chain ends, it reads buckets from index onward
		/// until it finds a non-null one. index moves past every bucket it reads, so no bucket is
		/// scanned twice.
		/// </summary>
		private IntMap.Entry nextEntry(IntMap.Entry e)
		{
			IntMap.Entry entry = e;
			if (entry != null)
			{
				entry = entry.next;
			}
			while (entry == null && this.index < IntMap.GetCapacity(this.map))
			{
				IntMap.Entry[] buckets = IntMap.GetBuckets(this.map);
				entry = buckets[this.index++];
			}
			return entry;
		}

		public IntMapEntryIterator(IntMap map)
		{
			this.map = map;
			this.index = 0;
			this.pending = this.nextEntry(null);
		}

		public virtual void remove()
		{
			throw new UnsupportedOperationException();
		}
	}
}
