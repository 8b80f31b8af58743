/*
 * Formats each warn, error or fatal call as a single tagged line and writes it to standard error,
 * with the exception's text on a following line when one is given.
 */
using System;

namespace com.fenbebex.commons_logging
{
	/// <summary>
	/// A plain Log: warnings and worse go to standard error, the lower levels are off.
	/// </summary>
	public class SimpleLog : java.lang.Object, Log
	{
		/// <summary>
		/// Printed in every line; LogFactory passes the class name here.
		/// </summary>
		private readonly string name;

		public SimpleLog(string name)
		{
			this.name = name;
		}

		/// <summary>
		/// These flags agree with the methods below: trace, debug and info discard their input,
		/// while warn, error and fatal print.
		/// </summary>
		public virtual bool isTraceEnabled() { return false; }
		public virtual bool isDebugEnabled() { return false; }
		public virtual bool isInfoEnabled() { return false; }
		public virtual bool isWarnEnabled() { return true; }
		public virtual bool isErrorEnabled() { return true; }
		public virtual bool isFatalEnabled() { return true; }
		public virtual void trace(object obj) { }
		public virtual void trace(object obj, Exception t) { }
		public virtual void debug(object obj) { }
		public virtual void debug(object obj, Exception t) { }
		public virtual void info(object obj) { }
		public virtual void info(object obj, Exception t) { }
		public virtual void warn(object obj) { Write("WARN", obj, null); }
		public virtual void warn(object obj, Exception t) { Write("WARN", obj, t); }
		public virtual void error(object obj) { Write("ERROR", obj, null); }
		public virtual void error(object obj, Exception t) { Write("ERROR", obj, t); }
		public virtual void fatal(object obj) { Write("FATAL", obj, null); }
		public virtual void fatal(object obj, Exception t) { Write("FATAL", obj, t); }

		/// <summary>
		/// Example: warn("x") on a log named "A" prints "[WARN] A - x"; a null message prints as
		/// "null" through String.valueOf.
		/// </summary>
		private void Write(string level, object obj, Exception t)
		{
			string line = "[" + level + "] " + name + " - " + java.lang.String.valueOf(obj);
			if (t != null)
			{
				// The exception's string form goes after a line break, so the message line stays
				// first.
				line += Environment.NewLine + t;
			}
			Console.Error.WriteLine(line);
		}
	}
}
