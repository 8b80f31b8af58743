/*
 * Integer view of a string configuration property. The text is parsed once in the constructor, and
 * later SetValue calls change only the cached int.
 */
using java.lang;

namespace com.fenbebex.pdf
{
	internal sealed class IntConfigProperty : Object
	{
		public IntConfigProperty(string name, int defaultValue)
		{
			this.property = new StringConfigProperty(name, Integer.toString(defaultValue));
			this.value = Integer.parseInt(this.property.GetValue());
		}

		public int GetValue()
		{
			return this.value;
		}

		public void SetValue(int value)
		{
			this.value = value;
		}

		private StringConfigProperty property;

		private int value;
	}
}
