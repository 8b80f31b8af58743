/*
 * Holds a named string setting whose starting value comes from MiscUtilities.getProperty with the
 * given default. The default and the starting value are kept, while the current value can change.
 */
using com.fenbebex.util;
using java.lang;

namespace com.fenbebex.pdf
{
	internal sealed class StringConfigProperty : Object
	{
		public StringConfigProperty(string name, string defaultValue)
		{
			this.name = name;
			this.defaultValue = defaultValue;
			this.initialValue = (this.value = MiscUtilities.getProperty(name, defaultValue));
		}

		public string GetValue()
		{
			return this.value;
		}

		public void SetValue(string value)
		{
			// Null is rejected, and the error names the property.
			if (value == null)
			{
				throw new java.lang.IllegalArgumentException("Cannot set null value on configuration property " + this.name);
			}
			this.value = value;
		}

		private string name;

		private string defaultValue;

		private string initialValue;

		private string value;
	}
}
