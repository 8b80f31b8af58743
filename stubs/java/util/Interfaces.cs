// Replaces the Java class library (java.util's collection interfaces) for the converted code; elements are plain objects.
namespace java.util
{
	public interface Iterator
	{
		bool hasNext();

		object next();

		void remove() { throw new java.lang.UnsupportedOperationException("remove"); }
	}

	public interface ListIterator : Iterator
	{
	}

	public interface Enumeration
	{
		bool hasMoreElements();

		object nextElement();
	}

	public interface Comparator
	{
		int compare(object o1, object o2);

		bool equals(object obj);
	}

	/// <summary>
	/// Declares fewer methods than java.util.Collection: clear, containsAll, removeAll and
	/// retainAll, among others, are not part of it.
	/// </summary>
	public interface Collection : java.lang.Iterable
	{
		int size();

		bool isEmpty();

		bool contains(object o);

		bool add(object o);

		bool remove(object o);

		bool addAll(Collection c);

		object[] toArray();

		object[] toArray(object[] a);
	}

	public interface List : Collection
	{
		object get(int index);

		object set(int index, object element);

		void add(int index, object element);

		object remove(int index);

		ListIterator listIterator();
	}

	public interface Set : Collection
	{
	}

	public interface SortedSet : Set
	{
		object first();
	}

	public interface Map
	{
		int size();

		object get(object key);

		object put(object key, object value);

		object remove(object key);

		bool containsKey(object key);

		Set keySet();

		Set entrySet();

		public interface Entry
		{
			object getKey();

			object getValue();

			object setValue(object value);
		}
	}
}
