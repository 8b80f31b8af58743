// Replaces the Java class library (java.text.ParseException) for the converted code.
namespace java.text
{
	public class ParseException : java.lang.Exception
	{
		public ParseException(string message, int errorOffset) : base(message)
		{
		}
	}
}
