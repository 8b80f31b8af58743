/*
 * IntMap entry that stores an int value under an int key.
 */
namespace com.fenbebex.util
{
	internal sealed class IntEntry : IntMap.Entry
	{
		internal int Value;

		public IntEntry(int entryKey, int value)
		{
			key = entryKey;
			Value = value;
		}
	}
}
