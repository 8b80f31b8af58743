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
	public class LuceneInterface14 : java.lang.Object, LuceneInterface
	{
		[LineNumberTable(15)]
		public LuceneInterface14()
		{
		}
		
		[LineNumberTable(18), NameSig("addField", "(Lorg.apache.lucene.document.Document;Ljava.lang.String;Ljava.lang.String;ZZZ)V")]
		public virtual void addField(object document, string fieldName, string value, bool store, bool index, bool tokenize)
		{
			// document is cast to Lucene's Document first, so an argument of the wrong type fails
			// on that cast. Otherwise the call ends in NoClassDefFoundError for Field.
			IKVM.Runtime.ByteCodeHelper.DynamicCast(document, typeof(global::com.fenbebex.pdf.lucene.LuceneInterface14).TypeHandle, "org.apache.lucene.document.Document");
			throw new java.lang.NoClassDefFoundError("org.apache.lucene.document.Field");
		}
		
		[LineNumberTable(22), Throws(new string[]
			{
				"org.apache.lucene.queryParser.ParseException"
			}), NameSig("parseQuery", "(Ljava.lang.String;Ljava.lang.String;)Lorg.apache.lucene.search.Query;")]
		public virtual object parseQuery(string query, string defaultField)
		{
			// Always throws NoClassDefFoundError naming StandardAnalyzer, so no Query is returned.
			throw new java.lang.NoClassDefFoundError("org.apache.lucene.analysis.standard.StandardAnalyzer");
		}
		
		[LineNumberTable(26)]
		public virtual string dateToString(Date date)
		{
			// Always throws NoClassDefFoundError naming DateField.
			throw new java.lang.NoClassDefFoundError("org.apache.lucene.document.DateField");
		}
	}
}
