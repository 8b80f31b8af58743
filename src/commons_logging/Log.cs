/*
 * Declares a logger with six levels, trace, debug, info, warn, error and fatal. Each level has an
 * enabled check and overloads with and without an exception, so callers can skip building messages
 * when a level is off.
 */
using System;

namespace com.fenbebex.commons_logging
{
	public interface Log
	{
		bool isDebugEnabled();
		bool isErrorEnabled();
		bool isFatalEnabled();
		bool isInfoEnabled();
		bool isTraceEnabled();
		bool isWarnEnabled();
		void trace(object obj);
		void trace(object obj, Exception t);
		void debug(object obj);
		void debug(object obj, Exception t);
		void info(object obj);
		void info(object obj, Exception t);
		void warn(object obj);
		void warn(object obj, Exception t);
		void error(object obj);
		void error(object obj, Exception t);
		void fatal(object obj);
		void fatal(object obj, Exception t);
	}
}
