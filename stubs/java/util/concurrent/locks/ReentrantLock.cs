// Replaces the Java class library (java.util.concurrent.locks.ReentrantLock) for the converted code, over a .NET monitor (owned per thread, re-entrant).
namespace java.util.concurrent.locks
{
	public class ReentrantLock : java.lang.Object
	{
		private readonly object sync = new object();

		public ReentrantLock() { }

		public virtual bool tryLock() { return System.Threading.Monitor.TryEnter(sync); }

		// Throws SynchronizationLockException when the current thread does not hold the lock.
		public virtual void unlock() { System.Threading.Monitor.Exit(sync); }

		public virtual bool isHeldByCurrentThread() { return System.Threading.Monitor.IsEntered(sync); }
	}
}
