// Replaces the Java class library (javax.xml.transform) for the converted code: an identity transform that writes a DOM as XML text with System.Xml's XmlWriter.
namespace javax.xml.transform
{
	using System.Xml;
	using javax.xml.transform.dom;
	using javax.xml.transform.stream;

	public interface Source
	{
	}

	public interface Result
	{
	}

	public static class OutputKeys
	{
		public const string ENCODING = "encoding";
		public const string INDENT = "indent";
		public const string OMIT_XML_DECLARATION = "omit-xml-declaration";
	}

	public class TransformerException : java.lang.Exception
	{
		public TransformerException(string message) : base(message) { }
		public TransformerException(System.Exception cause) : base(cause) { }
	}

	public class TransformerFactory : java.lang.Object
	{
		protected TransformerFactory() { }

		public static TransformerFactory newInstance() { return new TransformerFactory(); }

		public virtual Transformer newTransformer() { return new Transformer(); }
	}

	/// <summary>
	/// Copies a DOMSource to a StreamResult unchanged. Honours the output properties encoding (default UTF-8),
	/// indent ("yes"), omit-xml-declaration ("yes") and {http://xml.apache.org/xslt}indent-amount (default 4).
	/// </summary>
	public class Transformer : java.lang.Object
	{
		private const string IndentAmount = "{http://xml.apache.org/xslt}indent-amount";

		private readonly System.Collections.Generic.Dictionary<string, string> properties = new System.Collections.Generic.Dictionary<string, string>();

		protected internal Transformer() { }

		/// <summary>
		/// Any name is stored here, whereas Java throws IllegalArgumentException for an unsupported
		/// name that has no namespace.
		/// </summary>
		public virtual void setOutputProperty(string name, string value) { properties[name] = value; }

		private string GetProperty(string name, string fallback)
		{
			string value;
			return properties.TryGetValue(name, out value) ? value : fallback;
		}

		public virtual void transform(Source source, Result result)
		{
			DOMSource from = source as DOMSource;
			StreamResult to = result as StreamResult;
			if (from == null || to == null || from.getNode() == null)
			{
				throw new TransformerException("Only a DOMSource with a node can be written, and only to a StreamResult");
			}
			string encodingName = GetProperty(OutputKeys.ENCODING, "UTF-8");
			System.Text.Encoding encoding;
			try
			{
				encoding = System.Text.Encoding.GetEncoding(encodingName);
			}
			catch (System.ArgumentException)
			{
				throw new TransformerException("Unsupported encoding: " + encodingName);
			}
			if (encoding is System.Text.UTF8Encoding)
			{
				encoding = new System.Text.UTF8Encoding(false);
			}
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Encoding = encoding;
			settings.OmitXmlDeclaration = GetProperty(OutputKeys.OMIT_XML_DECLARATION, "no") == "yes";
			settings.ConformanceLevel = ConformanceLevel.Document;
			settings.CheckCharacters = false;
			settings.NewLineHandling = NewLineHandling.Entitize;
			settings.Indent = GetProperty(OutputKeys.INDENT, "no") == "yes";
			settings.IndentChars = new string(' ', int.Parse(GetProperty(IndentAmount, "4")));
			XmlNode node = (XmlNode)from.getNode();
			try
			{
				// Characters the encoding cannot hold come out as character references.
				System.IO.MemoryStream buffer = new System.IO.MemoryStream();
				using (XmlWriter writer = XmlWriter.Create(buffer, settings))
				{
					// The declaration names the encoding as it was asked for; a document says standalone="no".
					writer.WriteProcessingInstruction("xml", "version=\"1.0\" encoding=\"" + encodingName + "\"" + (node is XmlDocument ? " standalone=\"no\"" : ""));
					if (node is XmlDocument)
					{
						node.WriteContentTo(writer);
					}
					else
					{
						node.WriteTo(writer);
					}
				}
				byte[] bytes = buffer.ToArray();
				int preamble = encoding.GetPreamble().Length;
				to.getWriter().write(encoding.GetString(bytes, preamble, bytes.Length - preamble));
				to.getWriter().flush();
			}
			catch (System.Exception e) when (!(e is TransformerException))
			{
				throw new TransformerException(e);
			}
		}
	}
}
