using IKVM.Attributes;

namespace com.fenbebex.util
{
	/// <summary>
	/// Array-backed list of ints without boxing. Only the first count slots are live.
	/// </summary>
	[SourceFile("SourceFile")]
	public class IntList : java.lang.Object
	{
		private int[] list;

		private int count;

		public IntList() : this(10)
		{
		}

		public IntList(int capacity)
		{
			this.list = new int[capacity];
		}

		public virtual void add(int i)
		{
			// Capacity becomes 2n+1, so a list created with capacity 0 still grows.
			if (this.count == this.list.Length)
			{
				int[] destination = new int[this.list.Length * 2 + 1];
				System.Array.Copy(this.list, destination, this.count);
				this.list = destination;
			}
			this.list[this.count++] = i;
		}

		public virtual int get(int index)
		{
			if (index >= this.count)
			{
				throw new java.lang.IndexOutOfBoundsException(new java.lang.StringBuilder().append("Index: ").append(index).append(", Size: ").append(this.count).toString());
			}
			return this.list[index];
		}

		public virtual int size()
		{
			return this.count;
		}

		public virtual void clear()
		{
			this.count = 0;
		}

		/// <summary>
		/// Sorts the live values in ascending order.
		/// </summary>
		public virtual void sort()
		{
			System.Array.Sort(this.list, 0, this.count);
		}

		/// <summary>
		/// Removes and returns the last value.
		/// </summary>
		public virtual int pop()
		{
			if (this.count == 0)
			{
				throw new java.lang.IndexOutOfBoundsException("pop() on empty IntList");
			}
			return this.list[--this.count];
		}
	}
}
