using IKVM.Attributes;

namespace com.fenbebex.util
{
	/// <summary>
	/// Array-backed list of floats without boxing. Only the first count slots are live.
	/// </summary>
	[SourceFile("SourceFile")]
	public class FloatList : java.lang.Object
	{
		private float[] list;

		private int count;

		public FloatList(int capacity)
		{
			this.list = new float[capacity];
		}

		public virtual void add(float f)
		{
			// Capacity becomes 2n+1, so a list created with capacity 0 still grows.
			if (this.count == this.list.Length)
			{
				float[] destination = new float[this.list.Length * 2 + 1];
				System.Array.Copy(this.list, destination, this.count);
				this.list = destination;
			}
			this.list[this.count++] = f;
		}

		public virtual float get(int index)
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
	}
}
