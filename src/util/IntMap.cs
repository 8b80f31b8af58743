/*
 * Maps int keys to object values with a chained hash table whose bucket count is always a value
 * from PRIMES. put wraps the pair in an Entry, and putEntry pushes it onto the front of its
 * bucket's chain, first growing the table if the entry count has reached the bucket count.
 * getEntry walks the same chain and returns the first match. put never replaces an existing entry,
 * so a key put twice is stored and counted twice.
 */
namespace com.fenbebex.util
{
	using global::System.Diagnostics;

	using Log = com.fenbebex.util.logging.Log;
	using LoggingRegistry = com.fenbebex.util.logging.LoggingRegistry;

	using global::IKVM.Attributes;

	using Modifiers = global::IKVM.Attributes.Modifiers;

	[SourceFile("SourceFile")]
	public class IntMap : global::java.lang.Object
	{
		[Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Static)]
		public static int DEFAULT_INIT_SIZE;
		private int capacity;
		private int numUsed;
		/// <summary>
		/// Kept equal to capacity, so numUsed never exceeds the bucket count.
		/// </summary>
		private int maxUsed;
		private IntMap.Entry[] buckets;
		[Modifiers(Modifiers.Private | Modifiers.Final | Modifiers.Static)]
		private static int[] PRIMES;

		[LineNumberTable(new byte[] {
			159, 164, 232, 52, 
			103, 231, 76, 140, 
			148, 145, 110
		})]
		public IntMap(int initSize)
		{
			// Rounds the request up to a table prime: 64 becomes 97, and 53 stays 53.
			capacity = nextPrime(initSize);
			if (capacity <= 0)
			{
				capacity = DEFAULT_INIT_SIZE;
			}
			buckets = new IntMap.Entry[capacity];
			maxUsed = capacity;
		}

		[LineNumberTable(new byte[] {
			10, 104
		})]
		public virtual object get(int key)
		{
			IntMap.Entry entry = getEntry(key);
			// A missing key and a key mapped to null both yield null.
			return (entry != null) ? entry.val : null;
		}

		[LineNumberTable(new byte[] {
			23, 109
		})]
		public virtual void put(int key, object val)
		{
			putEntry(new IntMap.Entry(key, val));
		}

		[LineNumberTable(184)]
		public virtual global::java.util.Iterator entries()
		{
			return new IntMapIterator(this, null);
		}

		[LineNumberTable(new byte[] {
			3, 137, 103, 108
		})]
		public virtual void clear()
		{
			// Skips the fill when already empty; the bucket array keeps its length.
			if (numUsed != 0)
			{
				numUsed = 0;
				global::java.util.Arrays.fill(buckets, null);
			}
		}

		[LineNumberTable(192)]
		public virtual IntMap.IntMapKeyIterator keys()
		{
			return new IntMap.IntMapKeyIterator(this);
		}

		public int size()
		{
			return numUsed;
		}

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		[LineNumberTable(new byte[] {
			160, 82, 114, 136
		})]
		private int hash(int x)
		{
			// The remainder keeps the sign of x, so negatives are flipped: -7 with capacity 53
			// gives -7, returned as 7.
			int index = x % capacity;
			if (index < 0)
			{
				index = -index;
			}
			return index;
		}

		[LineNumberTable(new byte[] {
			37, 147, 112, 103, 
			169, 108, 108, 108
		})]
		private void rehash()
		{
			// Grows to the next prime above the current one, for example 97 to 193. It relinks the
			// existing Entry objects through putEntry, which overwrites each entry's next link.
			IntMap intMap = new IntMap(nextPrime(capacity + 1));
			IntMapIterator iterator = new IntMapIterator(this, null);
			while (iterator.hasNext())
			{
				IntMap.Entry entry = iterator.nextEntry();
				intMap.putEntry(entry);
			}
			// Only the table shape is adopted; numUsed stays, because the entry count is
			// unchanged.
			capacity = intMap.capacity;
			buckets = intMap.buckets;
			maxUsed = intMap.maxUsed;
		}

		[LineNumberTable(new byte[] {
			15, 104, 108, 43, 
			169
		})]
		protected internal IntMap.Entry getEntry(int key)
		{
			int num = hash(key);
			IntMap.Entry entry = buckets[num];
			while (entry != null)
			{
				if (entry.key == key)
				{
					return entry;
				}
				entry = entry.next;
			}
			return null;
		}

		[LineNumberTable(new byte[] {
			160, 219, 108, 111
		})]
		public static int nextPrime(int i)
		{
			// On a miss, binarySearch returns -(insertion point) - 1, so -num - 1 indexes the
			// smallest larger prime: 64 gives -2, hence 97. The last element is the largest int,
			// so every int has a result.
			int num = global::java.util.Arrays.binarySearch(PRIMES, i);
			if (num >= 0)
			{
				return PRIMES[num];
			}
			return PRIMES[-num - 1];
		}

		[LineNumberTable(new byte[] {
			28, 148, 109, 110, 
			105, 110
		})]
		protected internal void putEntry(IntMap.Entry ime)
		{
			// Growth is checked before inserting: with 97 buckets, the 98th entry triggers a
			// rehash.
			if (numUsed >= maxUsed)
			{
				rehash();
			}
			int num = hash(ime.key);
			ime.next = buckets[num];
			buckets[num] = ime;
			numUsed++;
		}

		[LineNumberTable(new byte[] {
			159, 161, 104
		})]
		public IntMap() : this(64)
		{
		}

		[LineNumberTable(new byte[] {
			159, 174, 232, 42, 
			103, 231, 86, 108, 
			108, 114, 140, 137, 
			110, 105, 133, 238, 
			60, 230, 70
		})]
		public IntMap(IntMap im)
		{
			// Deep copy of the chains; the value objects are shared with im.
			capacity = im.capacity;
			numUsed = im.numUsed;
			buckets = new IntMap.Entry[im.buckets.Length];
			maxUsed = im.maxUsed;
			if (numUsed == 0)
			{
				return;
			}
			for (int i = 0; i < buckets.Length; i++)
			{
				IntMap.Entry entry = im.buckets[i];
				if (entry != null)
				{
					buckets[i] = new IntMap.Entry(entry);
				}
			}
		}

		[LineNumberTable(188)]
		public virtual global::java.util.Iterator valueIterator()
		{
			return new ValueIterator(this, null);
		}

		[Modifiers(Modifiers.Static | Modifiers.Synthetic)]
		[LineNumberTable(7)]
		internal static int GetCapacity(IntMap map)
		{
			return map.capacity;
		}

		/// <summary>
		/// Returns the live bucket array, not a copy.
		/// </summary>
		[Modifiers(Modifiers.Static | Modifiers.Synthetic)]
		[LineNumberTable(7)]
		internal static IntMap.Entry[] GetBuckets(IntMap map)
		{
			return map.buckets;
		}

		public static void InitStatics()
		{
		}

		[LineNumberTable(new byte[] {
			160, 132, 255, 160, 
			145, 160, 92
		})]
		static IntMap()
		{
			PRIMES = new int[] {
				53, 97, 193, 389, 769, 1543, 3079, 6151, 12289, 24593, 49157, 98317, 196613, 393241,
				786433, 1572869, 3145739, 6291469, 12582917, 25165843, 50331653, 100663319,
				201326611, 402653189, 805306457, 1610612741, 2147483647
			};
			// Must follow the PRIMES assignment, since nextPrime searches it; yields 97.
			DEFAULT_INIT_SIZE = nextPrime(64);
		}

		/// <summary>
		/// Chain node holding one key, its value and the next node in the same bucket.
		/// </summary>
		[SourceFile("SourceFile")]
		[InnerClass(null, Modifiers.Public | Modifiers.Static)]
		public class Entry : global::java.lang.Object
		{
			internal object val;
			protected internal int key;
			protected internal IntMap.Entry next;

			public virtual int getKey()
			{
				return key;
			}

			public virtual object getValue()
			{
				return val;
			}

			/// <summary>
			/// Copies the chain from ime by recursion, one call level per node.
			/// </summary>
			[LineNumberTable(new byte[] {
				160, 96, 104, 108, 
				140, 121
			})]
			public Entry(IntMap.Entry ime)
			{
				key = ime.key;
				val = ime.val;
				if (ime.next != null)
				{
					next = new IntMap.Entry(ime.next);
				}
			}

			[LineNumberTable(new byte[] {
				160, 91, 104, 103, 
				103
			})]
			public Entry(int key, object val)
			{
				this.key = key;
				this.val = val;
			}

			[LineNumberTable(203)]
			public Entry()
			{
			}
		}

		[SourceFile("SourceFile")]
		[InnerClass(null, Modifiers.Public)]
		public class IntMapKeyIterator : IntMapIterator
		{
			[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
			internal IntMap map2;

			[LineNumberTable(230)]
			[Modifiers(Modifiers.Bridge | Modifiers.Synthetic | Modifiers.Public)]
			public override bool hasNext()
			{
				return base.hasNext();
			}

			[LineNumberTable(230)]
			[Modifiers(Modifiers.Bridge | Modifiers.Synthetic | Modifiers.Public)]
			public override object next()
			{
				return base.next();
			}

			/// <summary>
			/// Advances like nextEntry and returns only the reached entry's key.
			/// </summary>
			[LineNumberTable(new byte[] {
				160, 118, 103
			})]
			public virtual int nextKey()
			{
				IntMap.Entry entry = nextEntry();
				return entry.key;
			}

			[LineNumberTable(230)]
			public IntMapKeyIterator(IntMap im)
				: base(im, null)
			{
				map2 = im;
			}

			[LineNumberTable(230)]
			[Modifiers(Modifiers.Bridge | Modifiers.Synthetic | Modifiers.Public)]
			public override IntMap.Entry nextEntry()
			{
				return base.nextEntry();
			}

			[LineNumberTable(230)]
			[Modifiers(Modifiers.Bridge | Modifiers.Synthetic | Modifiers.Public)]
			public override void remove()
			{
				base.remove();
			}
		}
	}
}
