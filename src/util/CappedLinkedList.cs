/*
 * Keeps at most cap values with the newest first. Each add goes to the head, and once count
 * reaches cap, the oldest node at the tail is moved to the head and reused instead of allocating a
 * new one. The tail stays null while only one node exists. A negative cap is never reached, so the
 * list then grows without limit. iterator hands out one shared TypedIterator that is rewound on
 * every call, so two walks running at once move the same position. TypedIterator adds typed reads
 * that fail with the list's name.
 */
using java.lang;
using java.util;

namespace com.fenbebex.util
{
	public class CappedLinkedList : Object
	{
		private CappedListNode head;

		private CappedListNode tail;

		private readonly int cap;

		private readonly string capName;

		private int count;

		private CappedLinkedList.TypedIterator itr;

		/// <summary>
		/// The same instance is returned each time, so starting a new walk rewinds any walk still
		/// in progress.
		/// </summary>
		public virtual CappedLinkedList.TypedIterator iterator()
		{
			this.itr.Reset();
			return this.itr;
		}

		public CappedLinkedList(int cap, string capName)
		{
			this.itr = new CappedLinkedList.TypedIterator(this);
			this.cap = cap;
			this.capName = capName;
		}

		public virtual void add(object value)
		{
			CappedListNode cllNode;
			if (this.count == this.cap)
			{
				// Full: the oldest node is unlinked and reused for the new value.
				if (this.tail == null)
				{
					// Capacity zero keeps nothing.
					if (this.head == null)
					{
						return;
					}
					// Only one node exists: it is both head and oldest.
					cllNode = this.head;
					this.head = null;
				}
				else
				{
					// With a cap of 3 holding C,B,A, adding D unlinks A, makes B the tail and
					// reuses A as D, giving D,C,B.
					cllNode = this.tail;
					this.tail = cllNode.Previous;
					this.tail.Next = null;
				}
			}
			else
			{
				cllNode = new CappedListNode(this, null);
				if (this.tail == null)
				{
					// The second node added turns the lone head into the tail.
					this.tail = this.head;
				}
				this.count++;
			}
			cllNode.Next = this.head;
			cllNode.Value = value;
			cllNode.Previous = null;
			if (this.head != null)
			{
				this.head.Previous = cllNode;
			}
			this.head = cllNode;
		}

		public virtual int size()
		{
			return this.count;
		}

		public virtual object getFirst()
		{
			return (this.head != null) ? this.head.Value : null;
		}

		public override string toString()
		{
			StringBuffer stringBuffer = new StringBuffer(256);
			stringBuffer.append("CappedLinkedList: [");
			// Uses a fresh iterator so the shared one keeps its position.
			CappedLinkedList.TypedIterator typedIterator = new CappedLinkedList.TypedIterator(this);
			while (typedIterator.hasNext())
			{
				stringBuffer.append(typedIterator.next());
				stringBuffer.append(", ");
			}
			stringBuffer.deleteCharAt(stringBuffer.length() - 1);
			stringBuffer.append(']');
			return stringBuffer.toString();
		}

		internal static CappedListNode GetHead(CappedLinkedList list)
		{
			return list.head;
		}

		internal static string GetName(CappedLinkedList list)
		{
			return list.capName;
		}

		public class TypedIterator : Object, Iterator
		{
			internal CappedLinkedList owner;

			private CappedListNode pos;

			/// <summary>
			/// The type is checked before advancing, so on a mismatch the position stays on the
			/// offending value and the exception names its class and the list.
			/// </summary>
			public virtual Number nextNumber()
			{
				if (this.pos.Value is Number)
				{
					return (Number)this.next();
				}
				throw new IllegalStateException(new StringBuilder().append("Number requested from capped list; encountered [").append(Object.instancehelper_getClass(this.pos.Value).getName()).append("] instead (").append(CappedLinkedList.GetName(this.owner)).append(')').toString());
			}

			public virtual string nextString()
			{
				if (this.pos.Value is string)
				{
					return (string)this.next();
				}
				throw new IllegalStateException(new StringBuilder().append("String requested from capped list; encountered [").append(Object.instancehelper_getClass(this.pos.Value).getName()).append("] instead (").append(CappedLinkedList.GetName(this.owner)).append(')').toString());
			}

			public virtual bool hasNext()
			{
				return this.pos != null;
			}

			public virtual bool isNumberNext()
			{
				return this.hasNext() && this.pos.Value is Number;
			}

			/// <summary>
			/// Captures the head at construction; Reset reads it again later.
			/// </summary>
			public TypedIterator(CappedLinkedList cll)
			{
				this.owner = cll;
				this.pos = CappedLinkedList.GetHead(this.owner);
			}

			internal virtual void Reset()
			{
				this.pos = CappedLinkedList.GetHead(this.owner);
			}

			/// <summary>
			/// next returns the current value and moves one node toward the oldest.
			/// </summary>
			[System.Obsolete]
			public virtual object next()
			{
				object result;
				try
				{
					result = this.pos.Value;
				}
				finally
				{
					if (this.pos != null)
					{
						this.pos = this.pos.Next;
					}
				}
				return result;
			}

			public virtual bool isStringNext()
			{
				return this.hasNext() && this.pos.Value is string;
			}

			public virtual void remove()
			{
				throw new UnsupportedOperationException();
			}
		}
	}
}
