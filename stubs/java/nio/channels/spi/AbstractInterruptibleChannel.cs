// Replaces the Java class library (java.nio.channels.spi.AbstractInterruptibleChannel) for the converted code.
namespace java.nio.channels.spi
{
	public abstract class AbstractInterruptibleChannel : java.lang.Object, Channel
	{
		private bool open = true;

		protected AbstractInterruptibleChannel()
		{
		}

		// Closes once; later calls do nothing.
		public void close()
		{
			if (!open)
				return;
			open = false;
			implCloseChannel();
		}

		public bool isOpen()
		{
			return open;
		}

		protected abstract void implCloseChannel();
	}
}
