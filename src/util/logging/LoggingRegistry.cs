using java.lang;

namespace com.fenbebex.util.logging
{
	/// <summary>
	/// Hands out the logs of every class, from the DefaultLogFactory.
	/// </summary>
	public sealed class LoggingRegistry : java.lang.Object
	{
		private static readonly LogFactory factory = new DefaultLogFactory();

		private LoggingRegistry()
		{
		}

		public static Log getLog(Class c)
		{
			return factory.getLog(c);
		}

		public static Log getLog(System.Type type)
		{
			return factory.getLog(ikvm.runtime.Util.getClassFromTypeHandle(type.TypeHandle));
		}
	}
}
