/*
 * Indexes one document through each LuceneInterface adapter into an in-memory Lucene.Net index,
 * then searches it with the adapter's parsed queries. Two more tests check query parsing and date
 * strings.
 */
using com.fenbebex.pdf.lucene;
using Lucene.Net.Analysis.Standard;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.Search;
using Lucene.Net.Store;
using Lucene.Net.Util;
using Xunit;

namespace Fenbebex.Tests
{
	public class LuceneTests
	{
		public static TheoryData<LuceneInterface> Adapters()
		{
			return new TheoryData<LuceneInterface> { new LuceneInterface14(), new LuceneInterface20(), new LuceneInterface22() };
		}

		[Theory]
		[MemberData(nameof(Adapters))]
		public void AddedFieldsAreSearchableAndStoredOnlyWhenAsked(LuceneInterface lucene)
		{
			var doc = new Document();
			// The two fields differ only in the first flag, and only the title is stored and read
			// back.
			lucene.addField(doc, "title", "Quarterly Report", true, true, true);
			lucene.addField(doc, "body", "hidden words", false, true, true);
			using var dir = new RAMDirectory();
			// The writer is disposed before the reader opens, which commits the document.
			using (var writer = new IndexWriter(dir, new IndexWriterConfig(LuceneVersion.LUCENE_48, new StandardAnalyzer(LuceneVersion.LUCENE_48))))
			{
				writer.AddDocument(doc);
			}
			using var reader = DirectoryReader.Open(dir);
			var searcher = new IndexSearcher(reader);
			var byTitle = searcher.Search((Query)lucene.parseQuery("quarterly", "title"), 10);
			var byBody = searcher.Search((Query)lucene.parseQuery("hidden", "body"), 10);
			Assert.Equal(1, byTitle.TotalHits);
			Assert.Equal(1, byBody.TotalHits);
			var found = searcher.Doc(byBody.ScoreDocs[0].Doc);
			Assert.Equal("Quarterly Report", found.Get("title"));
			Assert.Null(found.Get("body"));
		}

		[Fact]
		public void QueryParsesAgainstTheDefaultFieldAndRejectsBadSyntax()
		{
			var query = (BooleanQuery)new LuceneInterface22().parseQuery("title:pdf text", "body");
			// The bare term goes to the default field, body, while the qualified term keeps title.
			Assert.Equal(new[] { "title:pdf", "body:text" }, System.Array.ConvertAll(query.GetClauses(), c => c.Query.ToString()));
			// The unclosed parenthesis makes the parse fail.
			Assert.Throws<Lucene.Net.QueryParsers.Classic.ParseException>(() => new LuceneInterface20().parseQuery("title:(pdf", "body"));
		}

		[Fact]
		public void DateStringMatchesDateTools()
		{
			// The millisecond count and the UTC DateTime below name the same instant, milliseconds
			// included.
			var date = new java.util.Date(1700000000123L);
			Assert.Equal(DateTools.DateToString(new System.DateTime(2023, 11, 14, 22, 13, 20, 123, System.DateTimeKind.Utc), DateResolution.MILLISECOND), new LuceneInterface14().dateToString(date));
		}
	}
}
