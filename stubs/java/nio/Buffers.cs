// Replaces the Java class library (java.nio.Buffer/ByteBuffer/MappedByteBuffer) for the converted code, over byte arrays.
namespace java.nio
{
	public abstract class Buffer : java.lang.Object
	{
		private int positionValue;
		private int limitValue;
		private readonly int capacityValue;

		internal Buffer(int capacity)
		{
			capacityValue = capacity;
			limitValue = capacity;
		}

		public int capacity()
		{
			return capacityValue;
		}

		public int position()
		{
			return positionValue;
		}

		public Buffer position(int newPosition)
		{
			if (newPosition > limitValue || newPosition < 0)
				throw new java.lang.IllegalArgumentException("newPosition > limit: (" + newPosition + " > " + limitValue + ")");
			positionValue = newPosition;
			return this;
		}

		public Buffer limit(int newLimit)
		{
			if (newLimit > capacityValue || newLimit < 0)
				throw new java.lang.IllegalArgumentException("newLimit > capacity: (" + newLimit + " > " + capacityValue + ")");
			limitValue = newLimit;
			if (positionValue > newLimit)
				positionValue = newLimit;
			return this;
		}

		public Buffer clear()
		{
			positionValue = 0;
			limitValue = capacityValue;
			return this;
		}

		public Buffer flip()
		{
			limitValue = positionValue;
			positionValue = 0;
			return this;
		}

		public int remaining()
		{
			int rem = limitValue - positionValue;
			return rem > 0 ? rem : 0;
		}

		public bool hasRemaining()
		{
			return positionValue < limitValue;
		}

		// Advances the position by n and returns the old one, failing when fewer remain.
		internal int nextGetIndex(int n)
		{
			if (limitValue - positionValue < n)
				throw new BufferUnderflowException();
			int p = positionValue;
			positionValue += n;
			return p;
		}

		internal int checkIndex(int i)
		{
			if (i < 0 || i >= limitValue)
				throw new java.lang.IndexOutOfBoundsException();
			return i;
		}
	}

	public class ByteBuffer : Buffer
	{
		internal readonly byte[] hb;
		internal readonly int offset;

		internal ByteBuffer(byte[] hb, int offset, int capacity) : base(capacity)
		{
			this.hb = hb;
			this.offset = offset;
		}

		public static ByteBuffer allocate(int capacity)
		{
			if (capacity < 0)
				throw new java.lang.IllegalArgumentException("capacity < 0: (" + capacity + " < 0)");
			return new ByteBuffer(new byte[capacity], 0, capacity);
		}

		public static ByteBuffer wrap(byte[] array, int offset, int length)
		{
			if (offset < 0 || length < 0 || length > array.Length - offset)
				throw new java.lang.IndexOutOfBoundsException();
			ByteBuffer bb = new ByteBuffer(array, 0, array.Length);
			bb.limit(offset + length);
			bb.position(offset);
			return bb;
		}

		public byte get()
		{
			return hb[offset + nextGetIndex(1)];
		}

		public byte get(int index)
		{
			return hb[offset + checkIndex(index)];
		}

		public ByteBuffer get(byte[] dst, int off, int length)
		{
			if (off < 0 || length < 0 || length > dst.Length - off)
				throw new java.lang.IndexOutOfBoundsException();
			int p = nextGetIndex(length);
			System.Array.Copy(hb, offset + p, dst, off, length);
			return this;
		}

	}

	// Holds a file region read into memory; the content stays valid after its channel closes.
	public class MappedByteBuffer : ByteBuffer
	{
		internal MappedByteBuffer(byte[] content) : base(content, 0, content.Length)
		{
		}
	}

	public class BufferUnderflowException : java.lang.RuntimeException
	{
		public BufferUnderflowException() { }
	}
}
