/*
 * Declares a source of Log instances looked up by class or by name.
 */
using java.lang;

namespace com.fenbebex.util.logging
{
	public interface LogFactory
	{
		Log getLog(Class c);

		Log getLog(string str);
	}
}
