/*
 * Declares a six-level logger: trace, debug, info, warn, error and fatal. Each level has an
 * enabled check and overloads with and without an exception. LogFactory hands out instances of
 * this type.
 */
using System;

namespace com.fenbebex.util.logging
{
	public interface Log
	{
		void warn(object obj, Exception t);

		void error(object obj, Exception t);

		bool isDebugEnabled();

		void debug(object obj, Exception t);

		void error(object obj);

		void info(object obj);

		bool isInfoEnabled();

		void fatal(object obj, Exception t);

		void debug(object obj);

		void warn(object obj);

		void fatal(object obj);

		bool isErrorEnabled();

		bool isFatalEnabled();

		bool isTraceEnabled();

		bool isWarnEnabled();

		void trace(object obj);

		void trace(object obj, Exception t);

		void info(object obj, Exception t);
	}
}
