namespace com.fenbebex.io
{
	/// <summary>
	/// Byte input that also offers unread for one value, an array or a slice.
	/// </summary>
	public interface BackupInputStream
	{
		/// <exception cref="java.io.IOException"></exception>
		int read();

		/// <exception cref="java.io.IOException"></exception>
		void unread(byte[] barr);

		/// <exception cref="java.io.IOException"></exception>
		void unread(byte[] barr, int i1, int i2);

		/// <exception cref="java.io.IOException"></exception>
		void unread(int i);
	}
}
