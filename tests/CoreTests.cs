/*
 * Checks, with xUnit, how PDFTextStream opens the PDF files in the data folder beside the test
 * binaries and what it reports about them. Each test opens a file through the Data or Open
 * helpers, reads page counts, Info attributes, XMP or extracted text, and disposes the document
 * with using or close. Merge tests write to a uniquely named temporary file and delete it in
 * finally, and two of them read the written bytes back as Latin-1 text. The last test shares one
 * captured exception variable between the test thread and a worker thread, which it joins before
 * each assertion.
 */
using System;
using System.IO;
using System.Threading;
using com.fenbebex.pdf;
using Xunit;

namespace Fenbebex.Tests
{
	/// <summary>
	/// Opening documents: the four sources, metadata, xref streams, encryption, merging, bad
	/// input and the licence rule, on the PDFs made by data/make_core.py.
	/// </summary>
	public class CoreTests
	{
		/// <summary>
		/// ASCII bytes of the user password, shared by every test that opens an encrypted file.
		/// </summary>
		private static readonly byte[] UserPassword = System.Text.Encoding.ASCII.GetBytes("user");

		/// <summary>
		/// Paths resolve against AppContext.BaseDirectory, so the data files must be copied next to
		/// the test binaries.
		/// </summary>
		private static string Data(string name)
		{
			return Path.Combine(AppContext.BaseDirectory, "data", name);
		}

		/// <summary>
		/// Without a password the constructor gets null, which is how the unencrypted files are
		/// opened.
		/// </summary>
		private static PDFTextStream Open(string name, byte[] password = null)
		{
			return new PDFTextStream(new java.io.File(Data(name)), password);
		}

		/// <summary>
		/// The metadata comes back as bytes and is decoded as UTF-8, so the assertions can search
		/// it as text.
		/// </summary>
		private static string Xmp(PDFTextStream pdf)
		{
			return System.Text.Encoding.UTF8.GetString(pdf.getXmlMetadata());
		}

		[Theory]
		[InlineData("path")]
		[InlineData("file")]
		[InlineData("stream")]
		[InlineData("buffer")]
		public void OpensFromEverySource(string source)
		{
			string path = Data("core.pdf");
			PDFTextStream pdf;
			// Every source must yield the same two pages and author; the default branch covers
			// "buffer".
			switch (source)
			{
				case "path":
					pdf = new PDFTextStream(path);
					break;
				case "file":
					pdf = new PDFTextStream(new java.io.File(path));
					break;
				case "stream":
					// The stream and buffer constructors also take a name, since there is no file
					// to take one from.
					pdf = new PDFTextStream(new java.io.FileInputStream(path), "core.pdf");
					break;
				default:
					byte[] bytes = File.ReadAllBytes(path);
					pdf = new PDFTextStream(java.nio.ByteBuffer.wrap(bytes, 0, bytes.Length), "core.pdf");
					break;
			}
			using (pdf)
			{
				Assert.Equal(2, pdf.getPageCnt());
				Assert.Equal("Ann Author", pdf.getAttribute(PDFTextStream.ATTR_AUTHOR));
			}
		}

		[Fact]
		public void ReadsInfoVersionAndXmp()
		{
			using (var pdf = Open("core.pdf"))
			{
				Assert.Equal("Core (test) title", pdf.getAttribute(PDFTextStream.ATTR_TITLE));
				Assert.Equal("Subject line", pdf.getAttribute(PDFTextStream.ATTR_SUBJECT));
				Assert.Equal("one two", pdf.getAttribute(PDFTextStream.ATTR_KEYWORDS));
				Assert.Equal("make_core.py", pdf.getAttribute(PDFTextStream.ATTR_CREATOR));
				// Assert.Same compares references, so the version must be the shared PDFVersion
				// constant itself.
				Assert.Same(PDFVersion.VERSION_1_4, pdf.getPDFVersion());
				Assert.Contains("<dc:title>Core XMP</dc:title>", Xmp(pdf));
			}
		}

		[Fact]
		public void ReadsXrefStreamAndObjectStreams()
		{
			using (var pdf = Open("core_objstm.pdf"))
			{
				Assert.Equal(2, pdf.getPageCnt());
				Assert.Equal("Core (test) title", pdf.getAttribute(PDFTextStream.ATTR_TITLE));
				Assert.Same(PDFVersion.VERSION_1_5, pdf.getPDFVersion());
				Assert.Contains("<dc:title>Core XMP</dc:title>", Xmp(pdf));
			}
		}

		[Theory]
		[InlineData("core_rc4_40.pdf")]
		[InlineData("core_rc4_128.pdf")]
		[InlineData("core_aes128.pdf")]
		[InlineData("core_aes256.pdf")]
		public void DecryptsWithTheUserPassword(string name)
		{
			using (var pdf = Open(name, UserPassword))
			{
				Assert.Equal(2, pdf.getPageCnt());
				Assert.Equal("Core (test) title", pdf.getAttribute(PDFTextStream.ATTR_TITLE));
				Assert.Contains("<dc:title>Core XMP</dc:title>", Xmp(pdf));
			}
		}

		[Fact]
		public void AesStreamsWithoutAUsableLengthAreDecryptedToTheirEnd()
		{
			using (var pdf = Open("core_aes128_nolength.pdf", UserPassword))
			{
				// Text piped through an OutputTarget ends up in this StringWriter, so both pages
				// can be checked in one string.
				var text = new java.io.StringWriter();
				pdf.pipe(new OutputTarget(text));
				Assert.Contains("Hello core page one", text.toString());
				Assert.Contains("Page two", text.toString());
			}
		}

		[Theory]
		[InlineData("core_rc4_128.pdf")]
		[InlineData("core_aes256.pdf")]
		public void RejectsAWrongPassword(string name)
		{
			// The exception comes from the constructor, so there is no document to dispose.
			Assert.Throws<EncryptedPDFException>(() => Open(name, System.Text.Encoding.ASCII.GetBytes("wrong")));
		}

		[Fact]
		public void MergedDocumentOpensWithThePagesOfBoth()
		{
			// A Guid in the name keeps concurrent runs apart, and finally deletes the file even
			// when an assertion fails.
			string merged = Path.Combine(Path.GetTempPath(), "core_merged_" + Guid.NewGuid().ToString("N") + ".pdf");
			try
			{
				var inputs = new java.io.File[] { new java.io.File(Data("core.pdf")), new java.io.File(Data("plain.pdf")) };
				MergeUtil.mergeDocuments(inputs, new java.io.FileOutputStream(new java.io.File(merged)));
				using (var pdf = new PDFTextStream(merged))
				{
					Assert.Equal(3, pdf.getPageCnt());
				}
			}
			finally
			{
				File.Delete(merged);
			}
		}

		[Fact]
		public void MergeKeepsTheFirstOutlineAndItsNamedDestinations()
		{
			string merged = Path.Combine(Path.GetTempPath(), "core_merged_" + Guid.NewGuid().ToString("N") + ".pdf");
			string again = merged + ".again.pdf";
			try
			{
				// forms_extra.pdf's catalogue holds its outline and a /Dests name tree whose /Names
				// array nests [4 0 R /XYZ 0 200 0]; plain.pdf comes second.
				var inputs = new java.io.File[] { new java.io.File(Data("forms_extra.pdf")), new java.io.File(Data("plain.pdf")) };
				MergeUtil.mergeDocuments(inputs, new java.io.FileOutputStream(new java.io.File(merged)));
				// Merged again, every object, the nested page reference too, moves up one id.
				MergeUtil.mergeDocuments(new java.io.File[] { new java.io.File(merged) }, new java.io.FileOutputStream(new java.io.File(again)));
				foreach (string path in new[] { merged, again })
				{
					using (var pdf = new PDFTextStream(path))
					{
						Bookmark mark = pdf.getBookmarks().getChild(0);
						Assert.Equal("Named", mark.getTitle());
						Assert.Equal(1, mark.getPageNumber());
					}
				}
			}
			finally
			{
				File.Delete(merged);
				File.Delete(again);
			}
		}

		[Fact]
		public void MergedXrefHoldsNoInUseObjectAtOffsetZero()
		{
			string merged = Path.Combine(Path.GetTempPath(), "core_merged_" + Guid.NewGuid().ToString("N") + ".pdf");
			try
			{
				// core_multi.pdf keeps a stream's /Length in an object of its own.
				var inputs = new java.io.File[] { new java.io.File(Data("core_multi.pdf")), new java.io.File(Data("core_objstm.pdf")) };
				MergeUtil.mergeDocuments(inputs, new java.io.FileOutputStream(new java.io.File(merged)));
				// Latin-1 maps each byte to one char, so the xref text can be searched as written.
				// An entry with offset zero marked in use would match this string.
				Assert.DoesNotContain("0000000000 00000 n", File.ReadAllText(merged, System.Text.Encoding.Latin1));
			}
			finally
			{
				File.Delete(merged);
			}
		}

		[Fact]
		public void MergedEncryptedDocumentGetsTheLengthOfItsDecryptedStreams()
		{
			string merged = Path.Combine(Path.GetTempPath(), "core_merged_" + Guid.NewGuid().ToString("N") + ".pdf");
			try
			{
				var inputs = new PDFTextStream[] { Open("core_strings_aes128.pdf", UserPassword) };
				// This overload takes already opened documents, so the encrypted input is
				// decrypted with its password before merging; the second argument is null.
				MergeUtil.mergeDocuments(inputs, null, new java.io.FileOutputStream(new java.io.File(merged)));
				string text = File.ReadAllText(merged, System.Text.Encoding.Latin1);
				// Group 1 captures the /Length value; the lazy group skips the remaining
				// dictionary lines up to the stream keyword.
				var streams = System.Text.RegularExpressions.Regex.Matches(text, "/Length (\\d+)\n(?:[^\n]*\n)*?>>\nstream\n");
				Assert.NotEmpty(streams);
				foreach (System.Text.RegularExpressions.Match m in streams)
				{
					// Stream data starts right after the match, so end is where the data should
					// stop. For example, a match at index 100, 40 chars long, with /Length 25
					// gives 165, where "\nendstream" must begin.
					int end = m.Index + m.Length + int.Parse(m.Groups[1].Value);
					Assert.Equal("\nendstream", text.Substring(end, 10));
				}
			}
			finally
			{
				File.Delete(merged);
			}
		}

		[Fact]
		public void MergeKeepsCharactersBeyondOneByteInStrings()
		{
			string merged = Path.Combine(Path.GetTempPath(), "core_merged_" + Guid.NewGuid().ToString("N") + ".pdf");
			try
			{
				// One document: its /Info is written too.
				MergeUtil.mergeDocuments(new java.io.File[] { new java.io.File(Data("core_strings.pdf")) }, new java.io.FileOutputStream(new java.io.File(merged)));
				using (var pdf = new PDFTextStream(merged))
				{
					// Ordinal comparison, so a stray byte order mark or other invisible char fails
					// the test.
					Assert.True(string.Equals("Titre\u2019n\u00e9", (string)pdf.getAttribute(PDFTextStream.ATTR_TITLE), StringComparison.Ordinal));
				}
			}
			finally
			{
				File.Delete(merged);
			}
		}

		[Fact]
		public void Utf16InfoStringLosesItsByteOrderMark()
		{
			using (var pdf = Open("core_strings.pdf"))
			{
				// Ordinal: a culture-aware compare passes over a leading U+FEFF.
				Assert.True(string.Equals("Titre\u2019n\u00e9", (string)pdf.getAttribute(PDFTextStream.ATTR_TITLE), StringComparison.Ordinal));
			}
		}

		[Fact]
		public void AesStringsLoseTheirPaddingAndCMapStringsAreNotDecryptedAgain()
		{
			using (var pdf = Open("core_strings_aes128.pdf", UserPassword))
			{
				// Both Info strings must match exactly after decryption, with nothing left over
				// from the padding.
				Assert.True(string.Equals("Titre\u2019n\u00e9", (string)pdf.getAttribute(PDFTextStream.ATTR_TITLE), StringComparison.Ordinal));
				Assert.True(string.Equals("Ann Author", (string)pdf.getAttribute(PDFTextStream.ATTR_AUTHOR), StringComparison.Ordinal));
				var text = new java.io.StringWriter();
				pdf.pipe(new OutputTarget(text));
				Assert.Contains("Strings page", text.toString());
			}
		}

		[Fact]
		public void NonPdfFileIsRejectedAsFaulty()
		{
			Assert.Throws<FaultyPDFException>(() => Open("notpdf.pdf"));
		}

		[Fact]
		public void CreationDateParsesToTheInstantItNames()
		{
			using (var pdf = Open("core.pdf"))
			{
				// The raw Info date string is passed unchanged to the parser.
				java.util.Date date = PDFDateParser.parseDateString((string)pdf.getAttribute(PDFTextStream.ATTR_CREATION_DATE));
				// D:20240315143000+02'00' is 12:30 UTC.
				Assert.Equal(new DateTimeOffset(2024, 3, 15, 12, 30, 0, TimeSpan.Zero).ToUnixTimeMilliseconds(), date.getTime());
			}
		}

		[Fact]
		public void NewestXrefSectionWinsOverTheOneItUpdates()
		{
			using (var pdf = Open("core_update.pdf"))
			{
				Assert.Equal("Updated title", pdf.getAttribute(PDFTextStream.ATTR_TITLE));
				Assert.Equal(2, pdf.getPageCnt());
			}
		}

		[Fact]
		public void BrokenStartxrefIsRepairedByScanningTheFile()
		{
			using (var pdf = Open("core_badxref.pdf"))
			{
				Assert.Equal(2, pdf.getPageCnt());
				Assert.Equal("Ann Author", pdf.getAttribute(PDFTextStream.ATTR_AUTHOR));
			}
		}

		[Fact]
		public void ContentArrayStreamsAreReadOneAfterTheOther()
		{
			using (var pdf = Open("core_multi.pdf"))
			{
				var text = new System.Text.StringBuilder();
				int c;
				// read returns -1 at the end, and each other value is taken as one char.
				while ((c = pdf.read()) != -1)
				{
					text.Append((char)c);
				}
				Assert.Contains("First", text.ToString());
				Assert.Contains("Second", text.ToString());
			}
		}

		[Fact]
		public void MadeUpLicenceFileIsNotAccepted()
		{
			string license = Path.Combine(Path.GetTempPath(), "core_" + Guid.NewGuid().ToString("N") + ".license");
			// A plain key=value file that the loader must refuse.
			File.WriteAllText(license, "product=PDFTextStream\nversion=2\nlicensee=Someone\n");
			try
			{
				Assert.False(PDFTextStream.loadLicense(license));
				// A refused file must also leave the library unlicensed afterwards.
				Assert.False(PDFTextStream.isLicensed());
			}
			finally
			{
				File.Delete(license);
			}
		}

		[Fact]
		public void UnlicensedUseIsLimitedToOneThreadUntilClose()
		{
			Exception fromOtherThread = null;
			// Opens and closes plain.pdf on a new thread, then joins it, so fromOtherThread holds
			// that attempt's outcome: the exception, or null on success.
			void OpenElsewhere()
			{
				var thread = new Thread(() =>
				{
					try
					{
						Open("plain.pdf").close();
						fromOtherThread = null;
					}
					catch (Exception ex)
					{
						fromOtherThread = ex;
					}
				});
				thread.Start();
				thread.Join();
			}
			// Kept open without using, so the other thread tries while this document is still
			// held.
			var pdf = Open("core.pdf");
			OpenElsewhere();
			pdf.close();
			// IsType checks the exact type, so a subclass of IOException would fail.
			Assert.IsType<java.io.IOException>(fromOtherThread);
			Assert.Contains("one application thread at a time", fromOtherThread.Message);
			// After close, a second attempt from another thread must succeed and reset
			// fromOtherThread to null.
			OpenElsewhere();
			Assert.Null(fromOtherThread);
		}
	}
}
