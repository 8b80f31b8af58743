// Replaces the Java class library (java.util.Collections, Arrays) for the converted code.
namespace java.util
{
	public class Collections : java.lang.Object
	{
		public static void sort(List list) { sort(list, null); }

		public static void sort(List list, Comparator c)
		{
			object[] a = list.toArray();
			Arrays.sort(a, 0, a.Length, c);
			for (int i = 0; i < a.Length; i++) list.set(i, a[i]);
		}

		public static void reverse(List list)
		{
			for (int i = 0, j = list.size() - 1; i < j; i++, j--)
			{
				object t = list.get(i);
				list.set(i, list.get(j));
				list.set(j, t);
			}
		}

		public static Set unmodifiableSet(Set s) { return new UnmodifiableSet(s); }

		/// <summary>
		/// Each call builds a new set, whereas Java's emptySet returns one shared instance.
		/// </summary>
		public static Set emptySet() { return new UnmodifiableSet(new HashSet()); }

		public static Map unmodifiableMap(Map m) { return new UnmodifiableMap(m); }

		private sealed class UnmodifiableSet : AbstractCollection, Set
		{
			private readonly Collection set;

			internal UnmodifiableSet(Collection set) { this.set = set; }

			public override int size() { return set.size(); }

			public override bool contains(object o) { return set.contains(o); }

			public override Iterator iterator() { return new ReadOnlyIterator(set.iterator()); }

			public override bool equals(object obj) { return obj == this || set.Equals(obj); }

			public override int hashCode() { return set.GetHashCode(); }
		}

		private sealed class ReadOnlyIterator : java.lang.Object, Iterator
		{
			private readonly Iterator it;

			internal ReadOnlyIterator(Iterator it) { this.it = it; }

			public bool hasNext() { return it.hasNext(); }

			public object next() { return it.next(); }
		}

		private sealed class UnmodifiableMap : java.lang.Object, Map
		{
			private readonly Map map;

			internal UnmodifiableMap(Map map) { this.map = map; }

			public int size() { return map.size(); }

			public object get(object key) { return map.get(key); }

			public bool containsKey(object key) { return map.containsKey(key); }

			public object put(object key, object value) { throw new java.lang.UnsupportedOperationException(); }

			public object remove(object key) { throw new java.lang.UnsupportedOperationException(); }

			public Set keySet() { return new UnmodifiableSet(map.keySet()); }

			/// <summary>
			/// Entries pass through unwrapped, so setValue on a HashMap entry writes to the wrapped
			/// map; Java's unmodifiable entry set throws UnsupportedOperationException instead.
			/// </summary>
			public Set entrySet() { return new UnmodifiableSet(map.entrySet()); }

			public override bool equals(object obj) { return obj == this || map.Equals(obj); }

			public override int hashCode() { return map.GetHashCode(); }

			public override string toString() { return map.ToString(); }
		}
	}

	public class Arrays : java.lang.Object
	{
		// A fixed-size list that reads and writes through to the array.
		public static List asList(params object[] a) { return new ArrayView(a); }

		// Stable: equal elements keep their order.
		public static void sort(object[] a, int fromIndex, int toIndex, Comparator c)
		{
			if (fromIndex > toIndex) throw new java.lang.IllegalArgumentException("fromIndex(" + fromIndex + ") > toIndex(" + toIndex + ")");
			if (fromIndex < 0 || toIndex > a.Length) throw new java.lang.ArrayIndexOutOfBoundsException();
			object[] part = new object[toIndex - fromIndex];
			System.Array.Copy(a, fromIndex, part, 0, part.Length);
			object[] sorted = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.OrderBy(part, x => x, new ComparatorAdapter(c)));
			System.Array.Copy(sorted, 0, a, fromIndex, sorted.Length);
		}

		public static void sort(int[] a) { System.Array.Sort(a); }

		// Orders as Double.compare does: -0.0 before 0.0, NaN after everything.
		public static void sort(double[] a)
		{
			System.Array.Sort(a, (x, y) =>
			{
				if (x < y) return -1;
				if (x > y) return 1;
				long bx = double.IsNaN(x) ? 0x7ff8000000000000L : System.BitConverter.DoubleToInt64Bits(x);
				long by = double.IsNaN(y) ? 0x7ff8000000000000L : System.BitConverter.DoubleToInt64Bits(y);
				return bx == by ? 0 : (bx < by ? -1 : 1);
			});
		}

		public static int binarySearch(int[] a, int key)
		{
			// .NET's ~insertionPoint equals Java's -(insertionPoint + 1).
			return System.Array.BinarySearch(a, key);
		}

		public static void fill(object[] a, object val)
		{
			for (int i = 0; i < a.Length; i++) a[i] = val;
		}

		public static void fill(float[] a, float val) { System.Array.Fill(a, val); }

		private sealed class ArrayView : AbstractList
		{
			private readonly object[] a;

			internal ArrayView(object[] a)
			{
				if (a == null) throw new java.lang.NullPointerException();
				this.a = a;
			}

			public override int size() { return a.Length; }

			/// <summary>
			/// A bad index throws .NET's IndexOutOfRangeException, where the list from Java's
			/// asList throws ArrayIndexOutOfBoundsException.
			/// </summary>
			public override object get(int index) { return a[index]; }

			public override object set(int index, object element)
			{
				object old = a[index];
				a[index] = element;
				return old;
			}

			public override object[] toArray() { return (object[])a.Clone(); }
		}
	}
}
