using javax.xml.transform;
using javax.xml.transform.dom;
using javax.xml.transform.stream;
using org.w3c.dom;
using java.io;

namespace pdfts.examples
{
	/// <summary>
	/// Writes a DOM document to a writer as indented XML.
	/// </summary>
	public class XMLFormExport : java.lang.Object
	{
		/// <exception cref="javax.xml.transform.TransformerException"></exception>
		public static void serializeXMLDocument(Document doc, Writer writer)
		{
			Transformer transformer = TransformerFactory.newInstance().newTransformer();
			transformer.setOutputProperty(OutputKeys.INDENT, "yes");
			transformer.transform(new DOMSource(doc), new StreamResult(writer));
		}
	}
}
