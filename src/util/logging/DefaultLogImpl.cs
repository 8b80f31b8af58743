/*
 * Adapts a commons_logging Log to this package's Log interface. Each of the six level checks and
 * each message call, with or without an exception, goes straight to the wrapped log with the same
 * arguments. Any result comes back unchanged, so this class adds no filtering or formatting of its
 * own.
 */
using System;

namespace com.fenbebex.util.logging
{
	/// <summary>
	/// Passes every call on to the wrapped commons_logging Log.
	/// </summary>
	public class DefaultLogImpl : java.lang.Object, Log
	{
		private readonly commons_logging.Log log;

		/// <summary>
		/// The log is stored without a null check, so a null here first shows up as a
		/// NullReferenceException on the first call, not at construction.
		/// </summary>
		public DefaultLogImpl(commons_logging.Log log)
		{
			this.log = log;
		}

		public virtual bool isTraceEnabled() { return log.isTraceEnabled(); }
		public virtual bool isDebugEnabled() { return log.isDebugEnabled(); }
		public virtual bool isInfoEnabled() { return log.isInfoEnabled(); }
		public virtual bool isWarnEnabled() { return log.isWarnEnabled(); }
		public virtual bool isErrorEnabled() { return log.isErrorEnabled(); }
		public virtual bool isFatalEnabled() { return log.isFatalEnabled(); }
		public virtual void trace(object obj) { log.trace(obj); }
		/// <summary>
		/// Exception is System.Exception through the using directive, so any .NET exception, not
		/// only a Java Throwable, is accepted and handed on as given.
		/// </summary>
		public virtual void trace(object obj, Exception t) { log.trace(obj, t); }
		public virtual void debug(object obj) { log.debug(obj); }
		public virtual void debug(object obj, Exception t) { log.debug(obj, t); }
		public virtual void info(object obj) { log.info(obj); }
		public virtual void info(object obj, Exception t) { log.info(obj, t); }
		public virtual void warn(object obj) { log.warn(obj); }
		public virtual void warn(object obj, Exception t) { log.warn(obj, t); }
		public virtual void error(object obj) { log.error(obj); }
		public virtual void error(object obj, Exception t) { log.error(obj, t); }
		public virtual void fatal(object obj) { log.fatal(obj); }
		public virtual void fatal(object obj, Exception t) { log.fatal(obj, t); }
	}
}
