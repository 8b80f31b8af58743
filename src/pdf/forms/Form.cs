/*
 * Declares lookup of form fields by name, plus a name enumeration and an iterator.
 */
using java.util;

namespace com.fenbebex.pdf.forms
{
	public interface Form
	{
		FormField getField(string str);

		Enumeration getFieldNames();

		Iterator iterator();
	}
}
