/*
 * IntMap entry that stores a float weight under an int key.
 */
namespace com.fenbebex.util
{
	internal sealed class WeightedEntry : IntMap.Entry
	{
		internal float Weight;

		public WeightedEntry(int entryKey, float weight)
		{
			key = entryKey;
			Weight = weight;
		}
	}
}
