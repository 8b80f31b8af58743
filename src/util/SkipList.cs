/*
 * Keeps key/value pairs sorted by a comparator in a skip list whose head and every tower end at
 * one shared sentinel. add walks down from the highest used level, recording in the shared update
 * array the last node at or below the key on each level, then splices in a node of random height.
 * Range lookups descend the same way to the first key not below the low bound. The iterator
 * classes walk level 0 from a start node until the sentinel; the range iterator cuts the walk
 * short past its upper bound, and remove unlinks the last node an iterator returned.
 */
using System;
using IKVM.Runtime;
using com.fenbebex.util;
using java.lang;
using java.util;
using Iterator = java.util.Iterator;
using Comparator = java.util.Comparator;

#pragma warning disable 1591
namespace com.fenbebex.util
{
	/// <summary>
	/// <p>Skip list of key/value entries kept in the order given by a comparator. Equal keys may occur more
	/// than once; a new entry is placed after the entries with equal keys.</p>
	/// </summary>
	public class SkipList : java.lang.Object
	{
		private static java.util.Random random;
		/// <summary>
		/// Shared end marker for every list: Compare ranks it above any key, so every descent stops
		/// there, and its single link points back to itself.
		/// </summary>
		private static Entry sentinel;
		private int maxLevels;
		/// <summary>
		/// Highest level RandomLevel may return, one below the number of link slots in the head.
		/// </summary>
		private int maxLevel;
		private Comparator comparator;
		private Entry head;
		/// <summary>
		/// Scratch array refilled by each add; a node's height can never exceed its length.
		/// </summary>
		private Entry[] update;
		/// <summary>
		/// Highest level that has held a node so far; searches begin their descent here.
		/// </summary>
		private int level;
		private int count;
		
		public virtual int size()
		{
			return this.count;
		}
		
		public virtual Iterator valueIterator()
		{
			return new ValueIterator2(this, null);
		}

		internal static Entry[] GetUpdateArray(SkipList skipList)
		{
			return skipList.update;
		}
		
		internal static SkipList.Entry GetSentinel()
		{
			return SkipList.sentinel;
		}
		
		internal static void RemoveEntry(SkipList skipList, Entry entry)
		{
			skipList.Remove(entry);
		}

		internal static Entry GetHead(SkipList skipList)
		{
			return skipList.head;
		}
		
		public SkipList(Comparator comparator) : base()
		{
			this.level = 0;
			this.count = 0;
			this.maxLevels = 16;
			this.maxLevel = this.maxLevels - 1;
			this.comparator = comparator;
			this.update = new Entry[this.maxLevels];
			this.head = new Entry(null, null, this.maxLevels);
			// An empty list has every head link pointing straight at the sentinel.
			this.head.FillForward(SkipList.sentinel);
		}
		
		private int Compare(Entry entry, object key)
		{
			// The sentinel carries no key, so it is ranked above all keys instead of being passed
			// to the comparator.
			if (entry == SkipList.sentinel)
				return 1;
			return this.comparator.compare(SkipList.Entry.KeyOf(entry), key);
		}
		
		private void Remove(Entry entry)
		{
			// The unlinked node's links are copied onto its level-0 predecessor; where the node is
			// taller, its predecessor on each extra level is found by walking from the head.
			if (entry.previous.forward.Length < entry.forward.Length)
			{
				ByteCodeHelper.arraycopy(entry.forward, 0, entry.previous.forward, 0, entry.previous.forward.Length);
				for (int i = entry.previous.forward.Length; i < entry.forward.Length; i++)
				{
					Entry pred = this.head;
					while (pred.GetNext(i) != entry)
						pred = pred.GetNext(i);
					pred.SetNext(i, entry.GetNext(i));
				}
			}
			else
				ByteCodeHelper.arraycopy(entry.forward, 0, entry.previous.forward, 0, entry.forward.Length);
			// Only the level-0 chain keeps back links, so just the successor's previous pointer
			// needs repointing.
			entry.GetNext(0).previous = entry.previous;
			this.count--;
		}

		private Entry FindFirstInRange(object low, object high)
		{
			Entry entry = this.head;
			for (int i = this.level; i >= 0; i--)
			{
				while (i <= entry.LevelCount())
				{
					Entry entry1 = entry.GetNext(i);
					// Stops before the first node whose key is at least low, so after the descent
					// the level-0 successor is the first candidate.
					if (this.Compare(entry1, low) >= 0)
						break;
					entry = entry1;
				}
			}
			entry = entry.GetNext(0);
			// Gives the sentinel when that candidate is above high or the list is empty.
			if (this.Compare(entry, high) <= 0)
				return entry;
			return SkipList.sentinel;
		}
		
		private int RandomLevel()
		{
			int num = 0;
			// Each extra level is granted with probability one half, giving height 0 about half
			// the time and 1 a quarter of the time, capped at 15.
			while (num < this.maxLevel && SkipList.random.nextFloat() < 0.5f)
				num++;
			return num;
		}
		
		public SkipList() : this( new NaturalComparator())
		{
		}
		
		public virtual Collection asCollection()
		{
			return new SkipListValues(this);
		}
		
		public virtual Iterator entryIterator()
		{
			return new EntryIterator(this, null);
		}
		
		public virtual Iterator rangeSearchValueIterator(object obj1, object obj2)
		{
			return new RangeValueIterator(this, FindFirstInRange(obj1, obj2), obj2);
		}

		public virtual object findFirst(object obj)
		{
			// A range whose bounds are both obj yields the first node whose key compares equal;
			// null is returned both for no match and for a stored null value.
			Entry entry = this.FindFirstInRange(obj, obj);
			if (entry != SkipList.sentinel)
				return entry.getValue();
			return null;
		}
		
		public virtual void add(object key, object value)
		{
			Arrays.fill( update, this.head);
			Entry entry = this.head;
			int num = this.level;
			Entry entry1;
			while (num >= 0)
			{
				while (num <= entry.LevelCount())
				{
					entry1 = entry.GetNext(num);
					// Breaking only on a strictly greater key passes over equal keys, so inserting
					// 5 into 3, 5, 7 leaves update[0] at the existing 5 and places the new node
					// between it and 7.
					if (this.Compare(entry1, key) > 0)
						break;
					entry = entry1;
				}
				this.update[num] = entry;
				num += -1;
			}
			num = this.RandomLevel();
			// Levels above the old top have no nodes yet, so the head is their predecessor.
			if (num > this.level)
			{
				for (int i = this.level + 1; i <= num; i++)
					this.update[i] = this.head;
				this.level = num;
			}
			// Height num means num + 1 link slots, levels 0 through num.
			entry = new Entry(key, value, num + 1);
			entry.previous = this.update[0];
			entry1 = entry.previous.GetNext(0);
			// The sentinel is shared by all lists, so its previous pointer is never set.
			if (entry1 != SkipList.sentinel)
				entry1.previous = entry;
			
			int slot = num;
			// Each level links the new node to its recorded predecessor's old successor before the
			// predecessor is repointed, so no successor is lost.
			while (slot >= 0)
			{
				Entry entry2 = this.update[slot];
				entry.SetNext(slot, entry2.GetNext(slot));
				entry2.SetNext(slot, entry);
				slot += -1;
			}
			this.count++;
		}
		
		public virtual Iterator iterator()
		{
			return this.valueIterator();
		}
		
		internal static int CompareEntry(SkipList skipList, Entry entry, object key)
		{
			return skipList.Compare(entry, key);
		}

		static SkipList()
		{
			SkipList.random = new java.util.Random();
			SkipList.sentinel = new Entry(null, null, 1);
			SkipList.sentinel.SetNext(0, SkipList.sentinel);
		}

		public class Entry : java.lang.Object
		{
			internal Entry previous;
			internal Entry[] forward;
			private object key;
			private object value;
			
			internal virtual Entry GetNext(int i)
			{
				return this.forward[i];
			}

			internal Entry(object key, object value, int levels) : base()
			{
				this.key = key;
				this.value = value;
				this.forward = new Entry[levels];
			}
			
			internal virtual void FillForward(Entry entry)
			{
				Arrays.fill( forward, entry);
			}
			
			internal virtual int LevelCount()
			{
				return this.forward.Length;
			}
			
			internal virtual void SetNext(int i, Entry entry)
			{
				this.forward[i] = entry;
			}
			
			internal static object KeyOf(Entry entry)
			{
				return entry.key;
			}
			
			public virtual object getValue()
			{
				return this.value;
			}
			
			public virtual object getKey()
			{
				return this.key;
			}
		}
	}

	internal sealed class SkipListValues : AbstractCollection
	{
		internal SkipList skipList;
		
		internal SkipListValues(SkipList skipList) : base()
		{
			this.skipList = skipList;
		}
		
		public override Iterator iterator()
		{
			return this.skipList.valueIterator();
		}
		
		public override int size()
		{
			return this.skipList.size();
		}
	}

	internal abstract class SkipListIterator : java.lang.Object, Iterator
	{
		private SkipList.Entry lastReturned;
		/// <summary>
		/// Node the following call to Advance will return; the sentinel means the walk is over.
		/// </summary>
		protected internal SkipList.Entry nextEntry;
		internal SkipList owner;
		private SkipList.Entry[] update;

		public abstract object next();
		
		protected internal void Initialize()
		{
			this.nextEntry = this.FirstEntry();
			this.update = new SkipList.Entry[SkipList.GetUpdateArray(this.owner).Length];
			Arrays.fill( update, SkipList.GetHead(this.owner));
		}
		
		public virtual SkipList.Entry FirstEntry()
		{
			return SkipList.GetHead(this.owner).GetNext(0);
		}
		
		public bool hasNext()
		{
			// The walk ends at the sentinel, which also makes an empty list report no elements.
			return this.nextEntry != SkipList.GetSentinel();
		}
		
		public SkipListIterator(SkipList skipList) : base()
		{
			this.owner = skipList;
			this.Initialize();
		}
		
		public virtual SkipList.Entry Advance()
		{
			// Once exhausted, Advance gives null rather than throwing, and next passes that null
			// through.
			if (this.hasNext())
			{
				this.lastReturned = this.nextEntry;
				this.nextEntry = this.nextEntry.GetNext(0);
				return this.lastReturned;
			}
			return null;
		}
		
		public void remove()
		{
			// Clearing lastReturned after each removal makes a second remove without an
			// intervening next throw.
			if (this.lastReturned == null)
			{
				throw new IllegalStateException("No entry to remove");
			}
			SkipList.RemoveEntry(this.owner, this.lastReturned);
			this.lastReturned = null;
		}
	}
	
	internal sealed class NaturalComparator : java.lang.Object, Comparator
	{
		internal NaturalComparator() : base()
		{
		}
		
		public int compare(object first, object second)
		{
			// Keys must implement IComparable; the cast fails for any other key.
			return java.lang.Comparable.__Helper.compareTo((IComparable) first, second);
		}

		bool Comparator.equals(object other)
		{
			return java.lang.Object.instancehelper_equals(this, other);
		}
	}
	
	internal class ValueIterator2 : SkipListIterator
	{
		private SkipList.Entry current;
		internal SkipList sourceList;
		
		internal ValueIterator2(SkipList skipList, SkipListValues unused) : this(skipList)
		{
		}
		
		private ValueIterator2(SkipList skipList) : base(skipList)
		{
			sourceList = skipList;
		}
		
		public override object next()
		{
			current = Advance();
			return current == null?null:current.getValue();
		}
	}
	
	internal sealed class EntryIterator : SkipListIterator
	{
		internal SkipList skipList;
		
		internal EntryIterator(SkipList skipList, SkipListValues unused) : this(skipList)
		{
		}
		
		private EntryIterator(SkipList skipList) : base(skipList)
		{
			this.skipList = skipList;
		}

		public override object next()
		{
			return Advance();
		}
	}
	
	internal sealed class RangeValueIterator : ValueIterator2
	{
		internal SkipList rangeSource;
		private object upperBound;
		private SkipList.Entry startEntry;
		
		/// <summary>
		/// The base constructor already ran Initialize while startEntry was still unset, so it is
		/// run again here to start the walk at the given node.
		/// </summary>
		public RangeValueIterator(SkipList skipList, SkipList.Entry entry, object upperBound) : base(skipList, null)
		{
			this.rangeSource = skipList;
			this.upperBound = upperBound;
			this.startEntry = entry;
			Initialize();
		}
		
		public override SkipList.Entry FirstEntry()
		{
			return this.startEntry;
		}
		
		public override SkipList.Entry Advance()
		{
			SkipList.Entry entry = base.Advance();
			// After stepping, a next node above the upper bound is replaced by the sentinel: with
			// keys 1, 3, 5, 7 and range 2 to 5, the walk yields 3 and 5, then 7 is cut off and
			// hasNext turns false.
			if (this.nextEntry != SkipList.GetSentinel() && SkipList.CompareEntry(this.rangeSource, this.nextEntry, this.upperBound) > 0)
				this.nextEntry = SkipList.GetSentinel();
			return entry;
		}
	}
}
