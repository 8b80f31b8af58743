// Replaces the Java class library (javax.xml.parsers) for the converted code: DOM documents over System.Xml's XmlDocument.
namespace javax.xml.parsers
{
	using System.Xml;
	using org.w3c.dom;

	public class DocumentBuilderFactory : java.lang.Object
	{
		protected DocumentBuilderFactory() { }

		public static DocumentBuilderFactory newInstance() { return new DocumentBuilderFactory(); }

		public virtual DocumentBuilder newDocumentBuilder() { return new DocumentBuilder(); }
	}

	public class DocumentBuilder : java.lang.Object
	{
		protected internal DocumentBuilder() { }

		public virtual Document newDocument() { return new DomDocument(); }
	}

	/// <summary>An XmlDocument whose elements and text nodes are also the org.w3c.dom nodes, so a node's parent is the same object each time.</summary>
	internal sealed class DomDocument : XmlDocument, Document
	{
		public override XmlElement CreateElement(string prefix, string localName, string namespaceURI) { return new DomElement(prefix, localName, namespaceURI, this); }

		public override XmlText CreateTextNode(string text) { return new DomText(text, this); }

		public Element createElement(string tagName) { return (Element)CreateElement(tagName); }

		public Text createTextNode(string data) { return (Text)CreateTextNode(data); }

		/// <summary>
		/// Errors come from System.Xml's AppendChild as .NET exceptions, not as the DOMException
		/// that Java's DOM throws for a child it refuses.
		/// </summary>
		public Node appendChild(Node newChild) { return (Node)AppendChild((XmlNode)newChild); }

		public string getNodeName() { return Name; }

		public Node getParentNode() { return null; }
	}

	internal sealed class DomElement : XmlElement, Element
	{
		internal DomElement(string prefix, string localName, string namespaceURI, XmlDocument doc) : base(prefix, localName, namespaceURI, doc) { }

		public void setAttribute(string name, string value) { SetAttribute(name, value); }

		public Node appendChild(Node newChild) { return (Node)AppendChild((XmlNode)newChild); }

		public string getNodeName() { return Name; }

		public Node getParentNode() { return (Node)ParentNode; }
	}

	internal sealed class DomText : XmlText, Text
	{
		internal DomText(string data, XmlDocument doc) : base(data, doc) { }

		public Node appendChild(Node newChild) { return (Node)AppendChild((XmlNode)newChild); }

		public string getNodeName() { return Name; }

		public Node getParentNode() { return (Node)ParentNode; }
	}
}
