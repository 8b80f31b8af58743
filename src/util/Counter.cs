namespace com.fenbebex.util
{
	/// <summary>
	/// A running number: each nextInt() returns the current value and then moves on by one.
	/// </summary>
	public class Counter : java.lang.Object
	{
		private long value;

		public Counter(long start)
		{
			this.value = start;
		}

		public virtual int nextInt()
		{
			return (int)this.value++;
		}
	}
}
