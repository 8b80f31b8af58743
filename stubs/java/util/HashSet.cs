// Replaces the Java class library (java.util.HashSet, TreeSet) for the converted code, over .NET's sets.
namespace java.util
{
	public class HashSet : AbstractCollection, Set
	{
		private readonly System.Collections.Generic.HashSet<object> set = new System.Collections.Generic.HashSet<object>();

		public HashSet() { }

		/// <summary>
		/// The capacity is ignored, and a negative one is accepted here, where Java's HashSet
		/// throws IllegalArgumentException.
		/// </summary>
		public HashSet(int initialCapacity) { }

		public HashSet(Collection c) { addAll(c); }

		protected HashSet(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) { }

		public override int size() { return set.Count; }

		public override bool contains(object o) { return set.Contains(o); }

		public override bool add(object o) { return set.Add(o); }

		public override bool remove(object o) { return set.Remove(o); }

		public override void clear() { set.Clear(); }

		public virtual bool removeAll(Collection c)
		{
			bool changed = false;
			for (Iterator it = c.iterator(); it.hasNext();) changed |= set.Remove(it.next());
			return changed;
		}

		/// <summary>
		/// The iterator walks a copy, so changes made during iteration go unseen instead of raising
		/// Java's ConcurrentModificationException.
		/// </summary>
		public override Iterator iterator() { return new SnapshotIterator(this, System.Linq.Enumerable.ToArray(set)); }

		public override bool equals(object obj) { return SetEquals(this, obj); }

		public override int hashCode() { return SetHash(this); }

		internal static bool SetEquals(Set self, object obj)
		{
			if (obj == self) return true;
			Set other = obj as Set;
			if (other == null || other.size() != self.size()) return false;
			for (Iterator it = other.iterator(); it.hasNext();)
				if (!self.contains(it.next())) return false;
			return true;
		}

		internal static int SetHash(Set self)
		{
			int h = 0;
			for (Iterator it = self.iterator(); it.hasNext();) h += Hash(it.next());
			return h;
		}
	}

	public class TreeSet : AbstractCollection, SortedSet
	{
		private readonly System.Collections.Generic.SortedSet<object> set;

		public TreeSet() : this((Comparator)null) { }

		public TreeSet(Comparator comparator) { set = new System.Collections.Generic.SortedSet<object>(new ComparatorAdapter(comparator)); }

		private TreeSet(System.Collections.Generic.SortedSet<object> view) { set = view; }

		public override int size() { return set.Count; }

		public override bool contains(object o) { return set.Contains(o); }

		public override bool add(object o) { return set.Add(o); }

		public override bool remove(object o) { return set.Remove(o); }

		public override void clear() { set.Clear(); }

		public override Iterator iterator() { return new SnapshotIterator(this, System.Linq.Enumerable.ToArray(set)); }

		public virtual object first()
		{
			if (set.Count == 0) throw new NoSuchElementException();
			return set.Min;
		}

		// A live view of the elements not less than fromElement.
		public virtual SortedSet tailSet(object fromElement)
		{
			object max = set.Count == 0 ? fromElement : set.Max;
			if (set.Comparer.Compare(fromElement, max) > 0) max = fromElement;
			// Unlike Java, whose tail set has no upper bound, this view ends at the current
			// largest element (or fromElement), so adding a larger element through it throws
			// .NET's ArgumentOutOfRangeException.
			return new TreeSet(set.GetViewBetween(fromElement, max));
		}

		public override bool equals(object obj) { return HashSet.SetEquals(this, obj); }

		public override int hashCode() { return HashSet.SetHash(this); }
	}

	// Orders by a Comparator, or by the elements' natural order when it is null.
	internal sealed class ComparatorAdapter : System.Collections.Generic.IComparer<object>
	{
		private readonly Comparator comparator;

		internal ComparatorAdapter(Comparator comparator) { this.comparator = comparator; }

		public int Compare(object a, object b)
		{
			if (comparator != null) return comparator.compare(a, b);
			if (a == null || b == null) throw new java.lang.NullPointerException();
			// Java compares strings by UTF-16 code units, not by culture.
			if (a is string && b is string) return string.CompareOrdinal((string)a, (string)b);
			return ((System.IComparable)a).CompareTo(b);
		}
	}

	// Walks a copy of a collection's elements; remove() removes the last one returned from the collection.
	internal sealed class SnapshotIterator : java.lang.Object, Iterator
	{
		private readonly Collection owner;
		private readonly object[] items;
		private int pos;
		private bool canRemove;

		internal SnapshotIterator(Collection owner, object[] items) { this.owner = owner; this.items = items; }

		public bool hasNext() { return pos < items.Length; }

		public object next()
		{
			if (pos >= items.Length) throw new NoSuchElementException();
			canRemove = true;
			return items[pos++];
		}

		public void remove()
		{
			if (!canRemove) throw new java.lang.IllegalStateException();
			canRemove = false;
			owner.remove(items[pos - 1]);
		}
	}
}
