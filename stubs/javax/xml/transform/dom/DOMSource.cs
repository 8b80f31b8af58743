// Replaces the Java class library (javax.xml.transform.dom.DOMSource) for the converted code.
namespace javax.xml.transform.dom
{
	public class DOMSource : java.lang.Object, Source
	{
		private readonly org.w3c.dom.Node node;

		public DOMSource(org.w3c.dom.Node node) { this.node = node; }

		public virtual org.w3c.dom.Node getNode() { return node; }
	}
}
