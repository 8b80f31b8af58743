/*
 * Declares read access to a PDF annotation's contents, page, rectangle, name, modification date
 * and type code.
 */
namespace com.fenbebex.pdf.annot
{
	public interface Annotation
	{
		string getContents();

		int getPageNumber();

		layout.Rectangle getRect();

		string getName();

		string getModificationDate();

		string getTypeCd();
	}
}
