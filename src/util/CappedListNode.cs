/*
 * Doubly linked node holding a value, its neighbours and the owning list; the tag-taking
 * constructor ignores the tag and records the owner.
 */
namespace com.fenbebex.util
{
	internal sealed class CappedListNode : java.lang.Object
	{
		internal CappedLinkedList Owner;

		public object Value;

		internal CappedListNode(CappedLinkedList owner, PrivateCtorTag tag)
			: this(owner)
		{
		}

		public CappedListNode Next;

		public CappedListNode Previous;

		private CappedListNode(CappedLinkedList owner)
		{
			this.Owner = owner;
		}
	}
}
