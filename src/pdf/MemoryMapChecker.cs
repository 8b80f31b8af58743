namespace com.fenbebex.pdf
{
    /// <summary>
    /// Runnable whose run returns normally only when the memory-mapped buffer class can be loaded.
    /// </summary>
    internal sealed class MemoryMapChecker : global::java.lang.Object, global::java.lang.Runnable
    {
		internal global::com.fenbebex.pdf.PDFTextStreamConfig Config;

        private static global::ikvm.@internal.CallerID callerId;

		internal MemoryMapChecker(global::com.fenbebex.pdf.PDFTextStreamConfig config)
		{
			Config = config;
		}

		public void run()
		{
			try
			{
				// Any exception raised while loading the class is caught and replaced by an
				// IllegalStateException, so the original cause is not passed on.
				global::java.lang.Class.forName("java.nio.MappedByteBuffer", GetCallerId());
			}
			catch (global::System.Exception)
			{
				string message = "Cannot enable PDF file memory-mapping; java.io.* packages not available in current environment.";
				throw new global::java.lang.IllegalStateException(message);
			}
		}

		private static global::ikvm.@internal.CallerID GetCallerId()
		{
			// Created lazily on first use, then kept in the static field and reused by every later
			// call.
			if (callerId == null)
			{
				callerId = new CallerIdImpl();
			}
			return callerId;
		}

		private sealed class CallerIdImpl : global::ikvm.@internal.CallerID
		{
            internal CallerIdImpl()
            {
            }
		}
    }
}
