/*
 * Wraps a string configuration property as an on/off switch. The text is read once at construction
 * and matched against a short list of true spellings. A separate availability flag, set by running
 * an optional enabler, can force the switch off, so IsEnabled is true only when both flags hold.
 */
using System.Runtime.CompilerServices;
using IKVM.Runtime;
using java.lang;

namespace com.fenbebex.pdf
{
	internal sealed class BooleanConfigProperty : Object
	{
		[SpecialName]
		public static void EnsureInitialized()
		{
		}

		public BooleanConfigProperty(string name, bool defaultValue, Runnable enabler)
		{
			this.property = new StringConfigProperty(name, BooleanConfigProperty.ToText(defaultValue));
			try
			{
				// A null enabler counts as success. An enabler that throws marks the switch
				// unavailable and is logged as a warning, and construction still completes.
				if (enabler != null)
				{
					enabler.run();
				}
				this.available = true;
			}
			catch (System.Exception caught)
			{
				System.Exception ex = ByteCodeHelper.MapException<System.Exception>(caught, ByteCodeHelper.MapFlags.None);
				PDFTextStreamConfig.log.warn("Boolean PDFTextStreamConfig property " + name + " cannot be set to `true': " + String.valueOf(Throwable.instancehelper_getMessage(ex)), ex);
				this.available = false;
			}
			this.enabled = BooleanConfigProperty.IsTrueValue(this.property.GetValue());
		}

		private static bool IsTrueValue(string value)
		{
			// Matching ignores case: "TRUE" becomes "true" and matches, while "yes" or "on" match
			// nothing and give false.
			value = String.instancehelper_toLowerCase(value);
			for (int i = 0; i < BooleanConfigProperty.trueValues.Length; i++)
			{
				if (value.Equals(BooleanConfigProperty.trueValues[i]))
				{
					return true;
				}
			}
			return false;
		}

		private static string ToText(bool value)
		{
			return Boolean.toString(value);
		}

		public bool IsEnabled()
		{
			return this.available && this.enabled;
		}

		public void SetEnabled(bool enabled)
		{
			this.enabled = enabled;
		}

		static BooleanConfigProperty()
		{
			string[] array = new string[]
			{
				"y",
				"1",
				"true",
				"t"
			};
			BooleanConfigProperty.trueValues = array;
		}

		private static string[] trueValues;

		private StringConfigProperty property;

		private bool available;

		private bool enabled;
	}
}
