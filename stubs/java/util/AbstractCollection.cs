// Replaces the Java class library (java.util.AbstractCollection, AbstractList) for the converted code.
namespace java.util
{
	public abstract class AbstractCollection : java.lang.Object, Collection
	{
		public abstract Iterator iterator();

		public abstract int size();

		public virtual bool isEmpty() { return size() == 0; }

		public virtual bool contains(object o)
		{
			for (Iterator it = iterator(); it.hasNext();)
				if (Eq(o, it.next())) return true;
			return false;
		}

		public virtual bool add(object o) { throw new java.lang.UnsupportedOperationException(); }

		public virtual bool remove(object o)
		{
			for (Iterator it = iterator(); it.hasNext();)
				if (Eq(o, it.next())) { it.remove(); return true; }
			return false;
		}

		public virtual bool addAll(Collection c)
		{
			bool changed = false;
			for (Iterator it = c.iterator(); it.hasNext();)
				changed |= add(it.next());
			return changed;
		}

		public virtual void clear()
		{
			for (Iterator it = iterator(); it.hasNext();) { it.next(); it.remove(); }
		}

		public virtual object[] toArray() { return toArray(new object[0]); }

		public virtual object[] toArray(object[] a)
		{
			int n = size();
			object[] r = a.Length >= n ? a : (object[])System.Array.CreateInstance(a.GetType().GetElementType(), n);
			int i = 0;
			for (Iterator it = iterator(); it.hasNext();) r[i++] = it.next();
			if (r.Length > n) r[n] = null;
			return r;
		}

		public override string toString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder("[");
			for (Iterator it = iterator(); it.hasNext();)
			{
				object e = it.next();
				sb.Append(e == this ? "(this Collection)" : Str(e));
				if (it.hasNext()) sb.Append(", ");
			}
			return sb.Append(']').ToString();
		}

		internal static bool Eq(object a, object b) { return a == null ? b == null : a.Equals(b); }

		internal static int Hash(object o) { return o == null ? 0 : o.GetHashCode(); }

		internal static string Str(object o) { return o == null ? "null" : o.ToString(); }
	}

	public abstract class AbstractList : AbstractCollection, List
	{
		public abstract object get(int index);

		public override bool add(object o) { add(size(), o); return true; }

		public virtual void add(int index, object element) { throw new java.lang.UnsupportedOperationException(); }

		public virtual object set(int index, object element) { throw new java.lang.UnsupportedOperationException(); }

		public virtual object remove(int index) { throw new java.lang.UnsupportedOperationException(); }

		public virtual int indexOf(object o)
		{
			for (int i = 0, n = size(); i < n; i++)
				if (Eq(o, get(i))) return i;
			return -1;
		}

		public override bool contains(object o) { return indexOf(o) >= 0; }

		public override Iterator iterator() { return listIterator(); }

		public virtual ListIterator listIterator() { return new Itr(this); }

		public override void clear()
		{
			for (int i = size() - 1; i >= 0; i--) remove(i);
		}

		public override bool equals(object obj)
		{
			if (obj == this) return true;
			List other = obj as List;
			if (other == null || other.size() != size()) return false;
			for (int i = 0, n = size(); i < n; i++)
				if (!Eq(get(i), other.get(i))) return false;
			return true;
		}

		public override int hashCode()
		{
			int h = 1;
			for (int i = 0, n = size(); i < n; i++) h = 31 * h + Hash(get(i));
			return h;
		}

		/// <summary>
		/// Unlike the iterator of Java's AbstractList, this one does not track changes made to the
		/// list outside it, so it never throws ConcurrentModificationException and may skip or
		/// repeat elements after such a change.
		/// </summary>
		private sealed class Itr : java.lang.Object, ListIterator
		{
			private readonly AbstractList list;
			private int cursor;
			private int lastRet = -1;

			internal Itr(AbstractList list) { this.list = list; }

			public bool hasNext() { return cursor < list.size(); }

			public object next()
			{
				if (cursor >= list.size()) throw new NoSuchElementException();
				lastRet = cursor;
				return list.get(cursor++);
			}

			public void remove()
			{
				if (lastRet < 0) throw new java.lang.IllegalStateException();
				list.remove(lastRet);
				cursor = lastRet;
				lastRet = -1;
			}
		}
	}

	public class ConcurrentModificationException : java.lang.RuntimeException
	{
		public ConcurrentModificationException() { }
	}

	public class NoSuchElementException : java.lang.RuntimeException
	{
		public NoSuchElementException() { }
	}
}
