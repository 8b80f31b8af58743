// Replaces the Java class library (java.util.ArrayList, Vector, LinkedList) for the converted code, over a .NET list.
namespace java.util
{
	public class ArrayList : AbstractList
	{
		internal readonly System.Collections.Generic.List<object> items;

		public ArrayList() { items = new System.Collections.Generic.List<object>(); }

		public ArrayList(int initialCapacity)
		{
			if (initialCapacity < 0) throw new java.lang.IllegalArgumentException("Illegal Capacity: " + initialCapacity);
			items = new System.Collections.Generic.List<object>(initialCapacity);
		}

		public ArrayList(Collection c) { items = new System.Collections.Generic.List<object>(c.toArray()); }

		public override int size() { return items.Count; }

		public override object get(int index) { Check(index, items.Count); return items[index]; }

		public override object set(int index, object element)
		{
			Check(index, items.Count);
			object old = items[index];
			items[index] = element;
			return old;
		}

		public override bool add(object o) { items.Add(o); return true; }

		public override void add(int index, object element) { Check(index, items.Count + 1); items.Insert(index, element); }

		public override object remove(int index)
		{
			Check(index, items.Count);
			object old = items[index];
			items.RemoveAt(index);
			return old;
		}

		public override bool remove(object o)
		{
			int i = indexOf(o);
			if (i < 0) return false;
			items.RemoveAt(i);
			return true;
		}

		public override bool addAll(Collection c)
		{
			object[] a = c.toArray();
			items.AddRange(a);
			return a.Length != 0;
		}

		public override void clear() { items.Clear(); }

		public override int indexOf(object o)
		{
			for (int i = 0; i < items.Count; i++)
				if (Eq(o, items[i])) return i;
			return -1;
		}

		public override object[] toArray() { return items.ToArray(); }

		public virtual void ensureCapacity(int minCapacity)
		{
			if (minCapacity > items.Capacity) items.Capacity = minCapacity;
		}

		private void Check(int index, int limit)
		{
			if (index < 0 || index >= limit)
				throw new java.lang.IndexOutOfBoundsException("Index: " + index + ", Size: " + items.Count);
		}
	}

	/// <summary>
	/// No method here is synchronized, unlike Java's Vector.
	/// </summary>
	public class Vector : ArrayList
	{
		public Vector() { }

		public virtual void addElement(object o) { add(o); }

		public virtual object elementAt(int index) { return get(index); }

		public virtual void removeAllElements() { clear(); }
	}

	/// <summary>
	/// Stored in the same .NET list as ArrayList, so adding or removing at the front shifts every
	/// element, where Java's LinkedList does it in constant time.
	/// </summary>
	public class LinkedList : ArrayList
	{
		public LinkedList() { }
	}
}
