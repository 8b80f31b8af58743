using java.lang;

namespace com.fenbebex.commons_logging
{
	/// <summary>
	/// The bundled commons-logging factory: every log it hands out is a SimpleLog.
	/// </summary>
	public class LogFactory : java.lang.Object
	{
		private static readonly LogFactory factory = new LogFactory();

		protected LogFactory()
		{
		}

		public static LogFactory getFactory()
		{
			return factory;
		}

		public virtual Log getInstance(Class c)
		{
			return getInstance(c.getName());
		}

		public virtual Log getInstance(string name)
		{
			return new SimpleLog(name);
		}
	}
}
