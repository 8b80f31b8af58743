/*
 * Empty class; its private constructor lets no other type create one.
 */
namespace com.fenbebex.pdf.parser
{
	internal sealed class ParseContext : java.lang.Object
	{
		private ParseContext()
		{
		}
	}
}
