using IKVM.Attributes;
using java.lang;
using java.util;

namespace com.fenbebex.pdf.layout
{
	/// <summary>
	/// Walks the blocks of a BlockList from a start index up to, not including, an end index.
	/// </summary>
	[Implements(new string[] { "java.util.Iterator" })]
	internal sealed class BlockRangeIterator : java.lang.Object, Iterator
	{
		internal BlockList Blocks;

		internal int EndIndex;

		private int position;

		internal BlockRangeIterator(BlockList blocks, int startIndex, int endIndex)
		{
			this.Blocks = blocks;
			this.EndIndex = endIndex;
			this.position = startIndex;
		}

		public bool hasNext()
		{
			return position < this.EndIndex;
		}

		public object next()
		{
			if (position >= this.EndIndex)
			{
				throw new NoSuchElementException();
			}
			return Blocks.getChild(position++);
		}

		public void remove()
		{
			throw new UnsupportedOperationException();
		}
	}
}
