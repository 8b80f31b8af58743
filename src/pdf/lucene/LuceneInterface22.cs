using System;



using java.util;
using IKVM.Attributes;

namespace com.fenbebex.pdf.lucene
{
    
	[SourceFile("SourceFile")]
	[Implements(new string[]
		{
			"com.fenbebex.pdf.lucene.LuceneInterface"
		})]
	public class LuceneInterface22 : java.lang.Object, LuceneInterface
	{
		[LineNumberTable(15)]
		public LuceneInterface22()
		{
		}
		
		[LineNumberTable(18), NameSig("addField", "(Lorg.apache.lucene.document.Document;Ljava.lang.String;Ljava.lang.String;ZZZ)V")]
		public virtual void addField(object document, string fieldName, string value, bool store, bool index, bool tokenize)
		{
			// document is cast to Lucene's Document first, so an argument of the wrong type fails
			// on that cast. The three flags become the field's type.
			((Lucene.Net.Documents.Document)document).Add(new Lucene.Net.Documents.Field(fieldName, value, new Lucene.Net.Documents.FieldType { IsStored = store, IsIndexed = index, IsTokenized = tokenize }));
		}
		
		[LineNumberTable(23), Throws(new string[]
			{
				"org.apache.lucene.queryParser.ParseException"
			}), NameSig("parseQuery", "(Ljava.lang.String;Ljava.lang.String;)Lorg.apache.lucene.search.Query;")]
		public virtual object parseQuery(string query, string defaultField)
		{
			// A syntax error in the query throws Lucene's ParseException.
			return new Lucene.Net.QueryParsers.Classic.QueryParser(Lucene.Net.Util.LuceneVersion.LUCENE_48, defaultField, new Lucene.Net.Analysis.Standard.StandardAnalyzer(Lucene.Net.Util.LuceneVersion.LUCENE_48)).Parse(query);
		}
		
		[LineNumberTable(27)]
		public virtual string dateToString(Date date)
		{
			return Lucene.Net.Documents.DateTools.DateToString(System.DateTimeOffset.FromUnixTimeMilliseconds(date.getTime()).UtcDateTime, Lucene.Net.Documents.DateResolution.MILLISECOND);
		}
	}
}
