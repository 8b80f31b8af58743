using IKVM.Attributes;

namespace com.fenbebex.util
{
	/// <summary>
	/// The checked iterator of an IntervalTree: it fails with ConcurrentModificationException once
	/// the tree is changed other than through this iterator's own remove.
	/// </summary>
	[SourceFile("SourceFile")]
	internal sealed class CheckedNodeIterator : IntervalTree.NodeIterator
	{
		private int expectedModCount;

		internal CheckedNodeIterator(IntervalTree tree, PrivateCtorTag tag) : base(tree)
		{
			this.expectedModCount = tree.ModCount;
		}

		public override IntervalTree.Node nextNode()
		{
			if (this.Tree.ModCount != this.expectedModCount)
			{
				throw new java.util.ConcurrentModificationException();
			}
			return base.nextNode();
		}

		public override void remove()
		{
			if (this.Tree.ModCount != this.expectedModCount)
			{
				throw new java.util.ConcurrentModificationException();
			}
			base.remove();
			this.expectedModCount = this.Tree.ModCount;
		}
	}

	/// <summary>
	/// The condition every value meets; IntervalTree.Conditional.Default.
	/// </summary>
	[SourceFile("SourceFile")]
	internal sealed class DefaultConditional : IntervalTree.Conditional
	{
		public override bool isTrueFor(object @object)
		{
			return true;
		}
	}
}
