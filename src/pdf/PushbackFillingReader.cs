namespace com.fenbebex.pdf
{
	/// <summary>
	/// It has a private constructor, so a parameter of this type can only receive null.
	/// </summary>
	internal sealed class PushbackFillingReader : java.lang.Object
	{
		private PushbackFillingReader()
		{
		}
	}
}
