/*
 * xUnit tests that open PDFs from a data folder beside the test assembly, pull their text out
 * through PDFTextStream and check the resulting order, spacing and geometry. The small helpers
 * build the file path, open a stream and pipe a whole document into a string, and most tests
 * compare that string or its lines. Tests that need geometry call getPage or getTextContent and
 * keep using the returned objects after close. Each test closes the streams it opens once it has
 * read from them.
 */
using System;
using System.IO;
using System.Linq;
using com.fenbebex.pdf;
using com.fenbebex.pdf.layout;
using com.fenbebex.pdf.util;
using Xunit;

namespace Fenbebex.Tests
{
	/// <summary>
	/// Text extraction and layout, on the PDFs made by data/make_layout.py.
	/// </summary>
	public class LayoutTests
	{
		/// <summary>
		/// Resolves names under AppContext.BaseDirectory, so the PDFs must be copied into a data
		/// folder next to the built tests.
		/// </summary>
		private static java.io.File DataFile(string name)
		{
			return new java.io.File(Path.Combine(AppContext.BaseDirectory, "data", name));
		}

		private static PDFTextStream Open(string name)
		{
			return new PDFTextStream(DataFile(name));
		}

		/// <summary>
		/// Sends every page into an OutputTarget over a StringWriter, and several tests treat this
		/// string as the reference text.
		/// </summary>
		private static string Pipe(PDFTextStream pdf)
		{
			java.io.StringWriter writer = new java.io.StringWriter();
			pdf.pipe(new OutputTarget(writer));
			return writer.toString();
		}

		private static string[] Lines(string text)
		{
			// Trimming a trailing '\r' and spaces lets comparisons hold whether breaks are "\n" or
			// "\r\n" and whatever padding ends a line.
			return text.Split('\n').Select(line => line.TrimEnd('\r', ' ')).ToArray();
		}

		[Fact]
		public void PipeWritesTheLinesInReadingOrder()
		{
			PDFTextStream pdf = Open("lines.pdf");
			string[] lines = Lines(Pipe(pdf));
			pdf.close();
			// Blank lines are dropped and indentation trimmed here, so this assertion checks only
			// the order and wording of the four text lines.
			string[] text = lines.Where(line => line.Length > 0).Select(line => line.Trim()).ToArray();
			Assert.Equal(new[] { "The quick brown fox", "jumps over the lazy dog.", "Third line of text.", "A new paragraph starts here." }, text);
			// The paragraph gap gives a blank line, the lines of a paragraph none.
			int third = Array.FindIndex(lines, line => line.Contains("Third"));
			Assert.Equal("", lines[third + 1]);
			Assert.Contains("jumps", lines[third - 1]);
		}

		[Fact]
		public void ConfiguredLinebreakSeparatesTheLines()
		{
			// System properties come from the environment here.
			Environment.SetEnvironmentVariable("pdfts.linebreak", "<br>");
			PDFTextStreamConfig config;
			try
			{
				// The variable is set only around the constructor and cleared in finally, so the
				// config picks up "<br>" while later tests never see it, even if construction
				// throws.
				config = new PDFTextStreamConfig();
			}
			finally
			{
				Environment.SetEnvironmentVariable("pdfts.linebreak", null);
			}
			PDFTextStream pdf = new PDFTextStream(DataFile("lines.pdf"), null, config);
			string text = Pipe(pdf);
			pdf.close();
			// No "\n" anywhere shows that the configured break replaces the default rather than
			// being added to it.
			Assert.DoesNotContain("\n", text);
			Assert.Contains("The quick brown fox<br>jumps over the lazy dog.<br>", text);
		}

		[Fact]
		public void ColumnsComeOneAfterTheOther()
		{
			PDFTextStream pdf = Open("columns.pdf");
			string text = Pipe(pdf);
			pdf.close();
			// Comparing the last left-column hit with the first right-column hit requires the
			// whole left column to come out before any of the right.
			int lastLeft = text.LastIndexOf("Left column line 8");
			int firstRight = text.IndexOf("Right column line 1");
			Assert.True(lastLeft >= 0 && firstRight > lastLeft, text);
			Assert.True(text.IndexOf("Left column line 1") < text.IndexOf("Left column line 2"), text);
		}

		[Fact]
		public void ColumnPartitionsInQuartersSplitTheColumns()
		{
			PDFTextStream pdf = Open("columns.pdf");
			Page page = pdf.getPage(0);
			// The partition goes on the page before that single page is piped, and the left column
			// must still end before the right begins.
			page.addColumnPartition(Page.COLUMN_POSITION_QUARTERS);
			java.io.StringWriter writer = new java.io.StringWriter();
			page.pipe(new OutputTarget(writer));
			pdf.close();
			string text = writer.toString();
			Assert.True(text.LastIndexOf("Left column line 8") < text.IndexOf("Right column line 1"), text);
		}

		[Fact]
		public void VisualOutputKeepsTheColumnsSideBySide()
		{
			PDFTextStream pdf = Open("columns.pdf");
			java.lang.StringBuilder buffer = new java.lang.StringBuilder();
			pdf.pipe(new VisualOutputTarget(buffer));
			pdf.close();
			string[] lines = Lines(buffer.toString());
			string row = lines.Single(line => line.Contains("Left column line 3"));
			// Left text, then at least three spaces, then the right text at the end of the trimmed
			// row: the visual target pads the gap instead of stacking the columns.
			Assert.Matches("^\\s*Left column line 3 has some words\\s{3,}Right column line 3 has more words$", row);
			// Equal offsets of "Right" in rows 3 and 7 show that the right column starts at one
			// fixed character column.
			Assert.Equal(row.IndexOf("Right"), lines.Single(line => line.Contains("Left column line 7")).IndexOf("Right"));
		}

		[Fact]
		public void RegionOutputTargetGivesTheTextOfEachRegion()
		{
			PDFTextStream pdf = Open("columns.pdf");
			RegionOutputTarget regions = new RegionOutputTarget();
			regions.addRegion(60, 600, 240, 120, "left");
			// This region has no name, so it is read back below by its index 1.
			regions.addRegion(320, 670, 250, 40);
			pdf.pipe(regions);
			pdf.close();
			string left = regions.getRegionText("left");
			Assert.Contains("Left column line 1 has some words", left);
			Assert.Contains("Left column line 8", left);
			Assert.DoesNotContain("Right", left);
			string right = regions.getRegionText(1);
			Assert.Contains("Right column line 2", right);
			Assert.DoesNotContain("Right column line 5", right);
			Assert.DoesNotContain("Left", right);
		}

		[Fact]
		public void SelectionOutputTargetGivesTheTextBetweenTwoPoints()
		{
			PDFTextStream pdf = Open("lines.pdf");
			java.lang.StringBuffer buffer = new java.lang.StringBuffer();
			// From the start of "jumps" to just after "Third".
			pdf.pipe(new SelectionOutputTarget(buffer, 72, 710, 98, 695));
			pdf.close();
			string text = buffer.toString().Trim();
			Assert.StartsWith("jumps over the lazy dog.", text);
			Assert.EndsWith("Third", text);
			Assert.DoesNotContain("fox", text);

			// An end point in the gap under "Third line" ends the selection on that line.
			pdf = Open("lines.pdf");
			buffer = new java.lang.StringBuffer();
			// Only the end y changes; a point in the gap under the line still ends the selection
			// on "Third".
			pdf.pipe(new SelectionOutputTarget(buffer, 72, 710, 98, 672));
			pdf.close();
			Assert.EndsWith("Third", buffer.toString().Trim());
		}

		[Fact]
		public void TextContentHasBlocksAndLinesWhereThePageHasThem()
		{
			PDFTextStream pdf = Open("lines.pdf");
			BlockParent content = pdf.getPage(0).getTextContent();
			pdf.close();
			java.util.ArrayList lines = new java.util.ArrayList();
			// getAllLines adds to the list passed in, so the lines of every top-level block end up
			// in one list in order.
			for (int i = 0; i < content.getChildCnt(); i++)
			{
				((BaseBlockImpl)content.getChild(i)).getAllLines(lines);
			}
			Assert.Equal(4, lines.size());
			BaseLineImpl first = (BaseLineImpl)lines.get(0);
			Assert.Equal("The quick brown fox", Text(first));
			// The last argument is the number of decimal places compared, so positions must match
			// to one decimal.
			Assert.Equal(72f, first.xpos(), 1);
			Assert.Equal(720f, first.ypos(), 1);
			// Helvetica capitals rise 0.718 em above the baseline.
			Assert.Equal(720f + 12 * 0.718f, first.endypos(), 1);
			Assert.Equal("A new paragraph starts here.", Text((BaseLineImpl)lines.get(3)));
			Assert.Equal(650f, ((BaseLineImpl)lines.get(3)).ypos(), 1);
		}

		/// <summary>
		/// Pipes one layout line into its own buffer, so layout objects can be compared by their
		/// text.
		/// </summary>
		private static string Text(BaseLineImpl line)
		{
			java.lang.StringBuffer buffer = new java.lang.StringBuffer();
			line.pipe(new OutputTarget(buffer));
			return buffer.toString();
		}

		[Fact]
		public void RuledTableConvertsToCsv()
		{
			PDFTextStream pdf = Open("table.pdf");
			string[] tables = TableUtils.convertTablesToCSV(pdf.getPage(0), ',');
			pdf.close();
			// The result holds one string per table, with every field quoted and each row ended by
			// "\n".
			Assert.Equal(new[] { "\"Name\",\"Qty\",\"Price\"\n\"Apple\",\"3\",\"1.20\"\n\"Pear\",\"5\",\"0.80\"\n" }, tables);
		}

		[Fact]
		public void TouchingFillsOfOneColourAndWidthBoundOneBlock()
		{
			// bands.pdf: three grey fills of one width side by side, joined into one rect as fills
			// of unequal widths are, so the three cells stay on one line.
			PDFTextStream pdf = Open("bands.pdf");
			string text = Pipe(pdf);
			pdf.close();
			// " +" allows any run of spaces between the cells, but they must share one output
			// line.
			Assert.Matches("Cell 1 +Cell 2 +Cell 3", text);
		}

		[Fact]
		public void ReadingTheDocumentAsAReaderGivesThePipedText()
		{
			PDFTextStream piped = Open("columns.pdf");
			string expected = Pipe(piped);
			piped.close();
			PDFTextStream pdf = Open("columns.pdf");
			System.Text.StringBuilder read = new System.Text.StringBuilder();
			// A seven-character buffer is smaller than the text, so many read calls are needed
			// before read returns -1 at the end.
			char[] chunk = new char[7];
			int count;
			while ((count = pdf.read(chunk, 0, chunk.Length)) != -1)
			{
				read.Append(chunk, 0, count);
			}
			pdf.close();
			Assert.Equal(expected, read.ToString());
		}

		/// <summary>
		/// An empty subclass, used only to check that setPageClass decides the type of the pages
		/// created.
		/// </summary>
		public class TaggedPage : BlockLayout
		{
		}

		public class Wrapper : PageBeanWrapper
		{
			public Wrapper(Page p, OutputHandlerFactory ohf) : base(p, ohf)
			{
			}
		}

		[Fact]
		public void CustomPageClassAndPageBeanWrapperGiveThePageText()
		{
			CustomPagePDFTextStream pdf = new CustomPagePDFTextStream(DataFile("lines.pdf"));
			// The class is set before getPage, so page 0 is created as a TaggedPage.
			pdf.setPageClass(ikvm.@internal.ClassLiteral<TaggedPage>.Value);
			Page page = pdf.getPage(0);
			OutputHandlerFactory factory = new OutputHandlerFactory(ikvm.@internal.ClassLiteral<OutputTarget>.Value);
			java.io.StringWriter writer = new java.io.StringWriter();
			// The same factory feeds both the direct pipe and the wrapper, so their two texts must
			// be equal.
			page.pipe(factory.forWriter(writer));
			string text = new Wrapper(page, factory).getText();
			pdf.close();
			Assert.IsType<TaggedPage>(page);
			Assert.Contains("The quick brown fox", text);
			Assert.Equal(text, writer.toString());
		}

		[Fact]
		public void PageWithoutContentGivesNoText()
		{
			PDFTextStream pdf = Open("nocontent.pdf");
			string text = Pipe(pdf);
			pdf.close();
			// Trim lets whitespace through, but a page with no content must yield no visible text.
			Assert.Equal("", text.Trim());
		}

		[Fact]
		public void ContentSplitOverStreamsIsReadAsOne()
		{
			PDFTextStream pdf = Open("multi.pdf");
			Page page = pdf.getPage(0);
			java.util.ArrayList lines = new java.util.ArrayList();
			BlockParent content = page.getTextContent();
			for (int i = 0; i < content.getChildCnt(); i++)
			{
				((BaseBlockImpl)content.getChild(i)).getAllLines(lines);
			}
			pdf.close();
			Assert.Equal(2, lines.size());
			Assert.Equal("First stream", Text((BaseLineImpl)lines.get(0)));
			// The Q opening the second stream undoes the turn made after q in the first.
			BaseLineImpl second = (BaseLineImpl)lines.get(1);
			Assert.Equal("Second stream", Text(second));
			// Theta 0 means the second line is laid out upright, so the rotation from the first
			// stream no longer applies to it.
			Assert.Equal(0f, second.head().getTheta());
			Assert.Equal(230f, second.ypos(), 1);
		}

		[Fact]
		public void RotatedTextComesOutWhole()
		{
			PDFTextStream pdf = Open("rotated.pdf");
			string text = Pipe(pdf);
			pdf.close();
			Assert.Contains("Upright heading", text);
			Assert.Contains("Rotated text runs upward", text);
			Assert.Contains("Page turned by its Rotate entry", text);
		}

		[Fact]
		public void RotateEntryTurnsThePageBeforeLayout()
		{
			PDFTextStream pdf = Open("rotated.pdf");
			Page page = pdf.getPage(1);
			BlockParent content = page.getTextContent();
			pdf.close();
			// Rotation is read from the page; the expected 720 is the page height after turning
			// (792) minus the 72 offset.
			Assert.Equal(90, page.getRotationTheta());
			BaseLineImpl line = ((BaseBlockImpl)content.getChild(0)).getFirstLine();
			// Drawn running up the 792x612 page from (72, 72), it reads left to right from
			// (72, 792 - 72) once the page is turned.
			Assert.Equal("Page turned by its Rotate entry", Text(line));
			Assert.Equal(0f, line.head().getTheta());
			Assert.Equal(72f, line.xpos(), 1);
			Assert.Equal(720f, line.ypos(), 1);
		}

		[Fact]
		public void FormXObjectTextIsExtracted()
		{
			PDFTextStream pdf = Open("table.pdf");
			string text = Pipe(pdf);
			pdf.close();
			// This text is drawn inside a form XObject on the table page, so it appears only if
			// form content is followed.
			Assert.Contains("Footer drawn by a form", text);
		}
	}
}
