/*
 * Extends Form with two writeUpdatedDocument overloads, one to a file and one to an output stream.
 * It also gives the set of XFA packet names, a packet's bytes by name, and the whole XFA content
 * as one byte array.
 */
using java.io;
using java.util;

namespace com.fenbebex.pdf.forms
{
	public interface AcroForm : Form
	{
		FormField getField(string str);

		Enumeration getFieldNames();

		/// <exception cref="java.io.IOException"></exception>
		bool writeUpdatedDocument(File f);

		/// <exception cref="java.io.IOException"></exception>
		bool writeUpdatedDocument(OutputStream os);

		/// <exception cref="java.io.IOException"></exception>
		Set getXFAPacketNames();

		/// <exception cref="java.io.IOException"></exception>
		byte[] getXFAPacketContents(string str);

		/// <exception cref="java.io.IOException"></exception>
		byte[] getXFAContents();
	}
}
