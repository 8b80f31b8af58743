namespace com.fenbebex.pdf.parser
{
	/// <summary>
	/// Free list of the tokenizer's token nodes. A node handed back is only reset when it is handed
	/// out again, because the tokenizer still reads a token (and its Child link) after returning it.
	/// </summary>
	internal sealed class TokenBuffer : java.lang.Object
	{
		private const int MaxFree = 16;

		private ListNode free;

		private int freeCount;

		internal TokenBuffer(PdfObjectParser owner, ParseContext unused)
		{
		}

		/// <summary>
		/// A cleared node, recycled when one is free.
		/// </summary>
		internal ListNode ObtainNode()
		{
			ListNode node = this.free;
			if (node == null)
			{
				return new ListNode();
			}
			this.free = node.Next;
			this.freeCount--;
			node.Reset();
			return node;
		}

		/// <summary>
		/// Takes back a node and the nodes chained to it through Next. The shared null token, and a
		/// node already free, are left alone.
		/// </summary>
		internal void RecycleNodes(ListNode node)
		{
			while (node != null && this.freeCount < MaxFree)
			{
				ListNode following = node.Next;
				if (node != PdfObjectParser.GetNullToken() && !this.IsFree(node))
				{
					node.Next = this.free;
					this.free = node;
					this.freeCount++;
				}
				node = following;
			}
		}

		private bool IsFree(ListNode node)
		{
			for (ListNode n = this.free; n != null; n = n.Next)
			{
				if (n == node)
				{
					return true;
				}
			}
			return false;
		}
	}
}
