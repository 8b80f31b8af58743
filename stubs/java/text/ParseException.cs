// Replaces the Java class library (java.text.ParseException) for the converted code.
namespace java.text
{
	public class ParseException : java.lang.Exception
	{
		private readonly int errorOffset;

		public ParseException(string message, int errorOffset) : base(message)
		{
			this.errorOffset = errorOffset;
		}

		public virtual int getErrorOffset()
		{
			return errorOffset;
		}
	}
}
