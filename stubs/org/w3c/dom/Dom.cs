// Replaces the Java class library (org.w3c.dom) for the converted code; javax.xml.parsers supplies the implementation over System.Xml.
namespace org.w3c.dom
{
	public interface Node
	{
		Node appendChild(Node newChild);

		string getNodeName();

		Node getParentNode();
	}

	public interface Document : Node
	{
		Element createElement(string tagName);

		Text createTextNode(string data);
	}

	public interface Element : Node
	{
		void setAttribute(string name, string value);
	}

	public interface Text : Node
	{
	}
}
