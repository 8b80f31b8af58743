/*
 * Declares a form field's name, UI name and untyped object value.
 */
namespace com.fenbebex.pdf.forms
{
	public interface FormField
	{
		string getName();

		string getUIName();

		object getValue();
	}
}
