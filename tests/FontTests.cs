/*
 * Opens test PDFs from the data folder beside the test assembly and checks what fonts make of them
 * in two ways. Text pipes a whole document into an OutputTarget and returns the string. Lines and
 * LineAt take page 0's text content and find a line by its y position, so tests can check widths
 * and heights. Two tests skip the PDFs and call the AFM lookup and parser directly. Each helper
 * opens its own document, so the tests share no state.
 */
using System;
using System.IO;
using com.fenbebex.pdf;
using com.fenbebex.pdf.afm;
using com.fenbebex.pdf.layout;
using Xunit;

namespace Fenbebex.Tests
{
	/// <summary>
	/// Decoding text through fonts: standard fonts without widths, /Differences, /ToUnicode, the
	/// predefined CJK CMaps, Type 3 fonts, and the standard-font metrics, on the PDFs made by
	/// data/make_fonts.py.
	/// </summary>
	public class FontTests
	{
		/// <summary>
		/// Both CJK tests expect this exact string, one from a Unicode CMap and one through
		/// Shift-JIS.
		/// </summary>
		private const string Japanese = "日本語のテキスト";

		private static PDFTextStream Open(string name)
		{
			return new PDFTextStream(new java.io.File(Path.Combine(AppContext.BaseDirectory, "data", name)));
		}

		private static string Text(string name)
		{
			using (PDFTextStream pdf = Open(name))
			{
				java.lang.StringBuilder buffer = new java.lang.StringBuilder();
				pdf.pipe(new OutputTarget(buffer));
				return buffer.toString();
			}
		}

		private static java.util.ArrayList Lines(string name)
		{
			PDFTextStream pdf = Open(name);
			// The text content is taken before close, and its blocks are walked after it.
			BlockParent content = pdf.getPage(0).getTextContent();
			pdf.close();
			java.util.ArrayList lines = new java.util.ArrayList();
			// Every top-level block appends its lines to the same list, so the lines keep block
			// order.
			for (int i = 0; i < content.getChildCnt(); i++)
			{
				((BaseBlockImpl)content.getChild(i)).getAllLines(lines);
			}
			return lines;
		}

		private static BaseLineImpl LineAt(string name, float ypos)
		{
			java.util.ArrayList lines = Lines(name);
			for (int i = 0; i < lines.size(); i++)
			{
				BaseLineImpl line = (BaseLineImpl)lines.get(i);
				// The first line within half a unit wins, so a baseline of 139.7 matches 140.
				if (Math.Abs(line.ypos() - ypos) < 0.5f)
				{
					return line;
				}
			}
			throw new Xunit.Sdk.XunitException("No line at y=" + ypos);
		}

		[Fact]
		public void StandardFontsWithoutWidthsGiveTheTextWritten()
		{
			string text = Text("fonts_standard.pdf");
			Assert.Contains("Helvetica café € text", text);
			Assert.Contains("Times Roman line", text);
		}

		[Fact]
		public void StandardFontWithoutWidthsTakesWidthsAndAscentFromItsMetrics()
		{
			BaseLineImpl line = LineAt("fonts_standard.pdf", 140f);
			// "Times Roman line" at 12 pt is 88.668 wide in Times-Roman; capitals rise 0.683 em.
			Assert.Equal(20f + 88.668f, line.endxpos(), 2);
			// 140 + 8.196 gives 148.196, compared to two decimal places.
			Assert.Equal(140f + 12 * 0.683f, line.endypos(), 2);
		}

		[Fact]
		public void DifferencesMapGlyphNamesAndUnknownNamesFallBackToTheCode()
		{
			// x, uni263A, (nosuchglyph: the code, C), f_i, a.sc, u1F600
			Assert.Contains("x\u263ACfia\U0001F600", Text("fonts_standard.pdf"));
		}

		[Fact]
		public void SymbolFontWithoutEncodingUsesItsOwnCodes()
		{
			Assert.Contains("αβγ", Text("fonts_standard.pdf"));
		}

		[Fact]
		public void StandardFontMetricsAreFoundByName()
		{
			// The name is given as a PDF name with its slash, and getFontName returns it without
			// the slash.
			AfmInfo info = AfmInfoFactory.lookup("/Helvetica-Bold");
			Assert.Equal("Helvetica-Bold", info.getFontName());
			Assert.True(info.isWeightBold());
			Assert.Equal(718f, info.getAscent());
			Assert.Equal(-207f, info.getDescent());
			Assert.Equal(722, info.getCharWidthByName("/A").intValue());
			// Code 65 is A, so the lookup by code and the lookup by glyph name must agree.
			Assert.Equal(722, info.getCharWidth(65).intValue());
		}

		[Fact]
		public void AfmSyntaxErrorNamesTheTokenAndItsPlace()
		{
			byte[] afm = System.Text.Encoding.ASCII.GetBytes("StartFontMetrics 4.1\nFontName Test\nStartCharMetrics 1\nC 32 ; VV 1 2 ;\nEndCharMetrics\nEndFontMetrics\n");
			AFMParser parser = new AFMParser();
			parser.ReInit(new java.io.InputStreamReader(new java.io.ByteArrayInputStream(afm), "ASCII"), "test.afm");
			ParseException error = Assert.Throws<ParseException>(() => parser.run());
			Assert.StartsWith("Encountered \"VV\" at line 4, column 8.", error.getMessage());
		}

		[Fact]
		public void Type0FontIsDecodedByItsToUnicodeCMap()
		{
			Assert.Contains("Hé€fi", Text("fonts_type0.pdf"));
		}

		[Fact]
		public void JapaneseInPredefinedUnicodeCMapComesOut()
		{
			Assert.Contains(Japanese, Text("fonts_cjk.pdf"));
		}

		[Fact]
		public void JapaneseInShiftJisGoesThroughCidsToUnicode()
		{
			Assert.Contains(Japanese, Text("fonts_sjis.pdf"));
		}

		[Fact]
		public void Type3GlyphsGiveTextByNameAndHeightFromTheirProcedure()
		{
			// The second Type 3 font's glyph names tell no text, so its glyphs only advance.
			Assert.Equal("AB", Text("fonts_type3.pdf").Trim());
			BaseLineImpl line = LineAt("fonts_type3.pdf", 50f);
			// The glyph box is 400 of 1000 units high, at 10 pt.
			Assert.Equal(54f, line.endypos(), 2);
		}
	}
}
