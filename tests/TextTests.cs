using System;
using System.IO;
using com.fenbebex.pdf;
using Xunit;

namespace Fenbebex.Tests
{
	/// <summary>
	/// Faults seen on TeX-made documents: a Type 1 font's built-in encoding, a font descriptor
	/// without ascent and descent, nested form XObjects, spaces between labels set apart and rotated
	/// text in the visual layout, and missing or damaged parts that are skipped, on the PDFs made by
	/// data/make_text.py.
	/// </summary>
	public class TextTests
	{
		private static string Text(string name, bool visual)
		{
			using (PDFTextStream pdf = new PDFTextStream(new java.io.File(Path.Combine(AppContext.BaseDirectory, "data", name))))
			{
				java.lang.StringBuilder buffer = new java.lang.StringBuilder();
				pdf.pipe(visual ? new VisualOutputTarget(buffer) : new OutputTarget(buffer));
				return buffer.toString();
			}
		}

		[Fact]
		public void TypeOneFontWithoutEncodingUsesItsProgramsEncoding()
		{
			Assert.Matches("\u201cA\\s+\ufb01elds", Text("text_builtin.pdf", false));
		}

		[Fact]
		public void ZeroAscentAndDescentKeepTheWordsOnOneLine()
		{
			Assert.Matches("Words\\s+on\\s+one\\s+line", Text("text_zeroascent.pdf", false));
		}

		[Fact]
		public void TextAfterANestedFormIsRead()
		{
			string text = Text("text_nestedform.pdf", false);
			foreach (string line in new[] { "Before the form", "Outer form", "Inner form", "Outer form again", "After the form" })
			{
				Assert.Contains(line, text);
			}
		}

		[Fact]
		public void LabelsSetApartKeepTheirSpaces()
		{
			Assert.Matches("R\\s+R\\s+R", Text("text_labels.pdf", false));
		}

		[Fact]
		public void VisualOutputPlacesRotatedTextOnce()
		{
			string text = Text("text_rotated.pdf", true);
			Assert.Equal(1, text.Split('U').Length - 1);
			Assert.Equal(1, text.Split('A').Length - 1);
			Assert.Contains("Horizontal line", text);
		}

		[Fact]
		public void MissingObjectsAndDamagedStreamsAreSkipped()
		{
			using (PDFTextStream pdf = new PDFTextStream(new java.io.File(Path.Combine(AppContext.BaseDirectory, "data", "text_skipped.pdf"))))
			{
				Assert.Null(pdf.getBookmarks());
				string[] texts = { "After the missing form", "Number cut short", "After an empty stream" };
				for (int i = 0; i < texts.Length; i++)
				{
					java.lang.StringBuilder buffer = new java.lang.StringBuilder();
					pdf.getPage(i).pipe(new OutputTarget(buffer));
					Assert.Contains(texts[i], buffer.toString());
				}
			}
		}
	}
}
