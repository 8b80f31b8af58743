using com.fenbebex.pdf.layout;
using IKVM.Attributes;
using java.io;

namespace com.fenbebex.pdf
{
	/// <summary>
	/// Receives the content of a document as PDFTextStream and its pages walk it: documents, pages,
	/// blocks, lines, text units and the whitespace between them. Every callback does nothing by
	/// default, so a subclass overrides only the events it needs.
	/// </summary>
	[SourceFile("SourceFile")]
	public abstract class OutputHandler : java.lang.Object
	{
		public OutputHandler()
		{
		}

		/// <exception cref="java.io.IOException"></exception>
		[Throws(new string[] { "java.io.IOException" })]
		public virtual void startPDF(string str, File f)
		{
		}

		/// <exception cref="java.io.IOException"></exception>
		[Throws(new string[] { "java.io.IOException" })]
		public virtual void endPDF(string str, File f)
		{
		}

		public virtual void startPage(Page p)
		{
		}

		public virtual void endPage(Page p)
		{
		}

		public virtual void startBlock(Block b)
		{
		}

		public virtual void endBlock(Block b)
		{
		}

		public virtual void startLine(Line l)
		{
		}

		public virtual void endLine(Line l)
		{
		}

		public virtual void textUnit(TextUnit tu)
		{
		}

		public virtual void spaces(int i)
		{
		}

		public virtual void linebreaks(int i)
		{
		}
	}
}
