using System;
using java.lang;
using com.fenbebex.util.logging;

#pragma warning disable 1591
namespace com.fenbebex.util.logging
{
	/// <summary>
	/// <p>The default LogFactory for PDFTextStream. It wraps the logs handed out by the underlying
	/// commons-logging factory.</p>
	/// </summary>
	public class DefaultLogFactory : java.lang.Object, LogFactory
	{
		private commons_logging.LogFactory factory;
		
		public DefaultLogFactory() : base()
		{
			// The underlying factory is fetched once, when this factory is built, and both getLog
			// methods reuse it.
			this.factory = commons_logging.LogFactory.getFactory();
		}
		
		/// <summary>
		/// Every call wraps a new DefaultLogImpl, even for the same class.
		/// </summary>
		public virtual Log getLog(Class @class)
		{
			return new DefaultLogImpl(this.factory.getInstance(@class));
		}
		
		public virtual Log getLog(string str)
		{
			return new DefaultLogImpl(this.factory.getInstance(str));
		}

	}
}
