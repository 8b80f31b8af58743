/*
 * Declares calls onto Lucene: adding a field with three flags to an untyped document, parsing a
 * query, and formatting a date.
 */
using java.util;

namespace com.fenbebex.pdf.lucene
{
	public interface LuceneInterface
	{
		void addField(object d, string fieldName, string str2, bool b1, bool b2, bool b3);

		/// <exception cref="org.apache.lucene.queryParser.ParseException"></exception>
		object parseQuery(string query, string str2);

		string dateToString(Date d);
	}
}
