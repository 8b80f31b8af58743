/*
 * Reads form fields, annotations and bookmarks from the test PDFs, changes field values, writes
 * the updated document and checks what was written. Every document opened through Open or Track
 * goes into one list that Dispose closes. xUnit makes a new instance for each test and disposes it
 * afterwards, so each test closes only its own documents. Written output goes either to a
 * temporary file that is reopened and then deleted, or to an in-memory stream whose bytes are
 * searched as Latin-1 text for the expected content-stream operators.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using com.fenbebex.pdf;
using com.fenbebex.pdf.annot;
using com.fenbebex.pdf.forms;
using Xunit;

namespace Fenbebex.Tests
{
	/// <summary>
	/// Forms, annotations and outlines, on the PDFs made by data/make_forms.py.
	/// </summary>
	public class FormTests : IDisposable
	{
		private readonly List<PDFTextStream> opened = new List<PDFTextStream>();

		private PDFTextStream Open(string name)
		{
			return Track(new PDFTextStream(new java.io.File(Path.Combine(AppContext.BaseDirectory, "data", name))));
		}

		/// <summary>
		/// Returns its argument so that a reopened document can be registered inline.
		/// </summary>
		private PDFTextStream Track(PDFTextStream pdf)
		{
			opened.Add(pdf);
			return pdf;
		}

		/// <summary>Closes what the test opened, so the single-thread rule sees no document left open.</summary>
		public void Dispose()
		{
			opened.ForEach(pdf => pdf.close());
		}

		/// <summary>
		/// Copies a java.util.List into a typed list, casting every element; an element of the
		/// wrong type throws InvalidCastException.
		/// </summary>
		private static List<T> Items<T>(java.util.List list)
		{
			var items = new List<T>();
			for (int i = 0; i < list.size(); i++)
			{
				items.Add((T)list.get(i));
			}
			return items;
		}

		private static AcroForm Form(PDFTextStream pdf)
		{
			// The cast throws if the form data is not an AcroForm.
			return (AcroForm)pdf.getFormData();
		}

		[Fact]
		public void FormDataListsEveryFieldWithItsFullNameTypeAndValue()
		{
			var pdf = Open("forms.pdf");
			var form = Form(pdf);
			var seen = new Dictionary<string, AcroFormField>();
			for (var names = form.getFieldNames(); names.hasMoreElements();)
			{
				var name = (string)names.nextElement();
				seen[name] = (AcroFormField)form.getField(name);
			}
			// Sorting by ordinal order makes the check independent of the order in which the names
			// are enumerated.
			Assert.Equal(new[] { "agree", "color", "notes", "person.name", "size" }, seen.Keys.OrderBy(k => k, StringComparer.Ordinal));
			Assert.Equal("/Tx", seen["person.name"].getType());
			Assert.Equal("Alice", seen["person.name"].getValue());
			Assert.Equal("/Btn", seen["agree"].getType());
			// Button values are PDF names with a slash, while text and choice values are plain
			// strings.
			Assert.Equal("/Off", seen["agree"].getValue());
			Assert.Equal("/red", seen["color"].getValue());
			Assert.Equal("/Ch", seen["size"].getType());
			Assert.Equal("M", seen["size"].getValue());
			Assert.IsType<AcroCheckboxField>(seen["agree"]);
			Assert.IsType<AcroRadioButtonGroupField>(seen["color"]);
			Assert.True(((AcroTextField)seen["notes"]).isMultiline());
			int iterated = 0;
			// next is called only to advance, and the count must match the five names above.
			for (var it = form.iterator(); it.hasNext(); it.next())
			{
				iterated++;
			}
			Assert.Equal(5, iterated);
		}

		[Fact]
		public void KidFieldTakesItsParentsNameAndSignatureCannotBeSet()
		{
			var form = Form(Open("forms_extra.pdf"));
			Assert.Equal("12345", form.getField("address.zip").getValue());
			// getField takes the full name, while getName gives only the last part.
			Assert.Equal("zip", form.getField("address.zip").getName());
			var sig = (AcroFormField)form.getField("sig");
			Assert.Equal(AcroFormField.FIELD_TYPE_SIGNATURE, sig.getType());
			Assert.False(sig.canChangeValue());
			Assert.Throws<java.lang.UnsupportedOperationException>(() => sig.setValue("x"));
		}

		[Fact]
		public void RadioButtonThatIsItsOwnWidgetLoadsAndIsWritten()
		{
			var form = Form(Open("forms_extra.pdf"));
			var radio = (AcroRadioButtonGroupField)form.getField("size");
			Assert.Equal("/M", radio.getValue());
			Assert.True(radio.getPossibleValues().contains("/Off"));
			// setValue returns true because the value changed from /M.
			Assert.True(radio.setValue("/Off"));
			// GetTempFileName creates an empty file, which writeUpdatedDocument then writes over.
			string path = Path.GetTempFileName();
			try
			{
				Assert.True(form.writeUpdatedDocument(new java.io.File(path)));
				Assert.Equal("/Off", Form(Track(new PDFTextStream(new java.io.File(path)))).getField("size").getValue());
				// Latin-1 maps each byte to one character, so the binary parts of the PDF do not
				// upset the search.
				Assert.Contains("/AS /Off", File.ReadAllText(path, System.Text.Encoding.Latin1));
			}
			finally
			{
				File.Delete(path);
			}
		}

		[Fact]
		public void ChangedValuesAreWrittenAndReadBack()
		{
			var form = Form(Open("forms.pdf"));
			// The parentheses in the value must survive the string escaping in the written PDF.
			Assert.True(((AcroTextField)form.getField("person.name")).setValue("Bob (B)"));
			Assert.True(((AcroCheckboxField)form.getField("agree")).setValue(true));
			Assert.True(((AcroRadioButtonGroupField)form.getField("color")).setValue("/blue"));
			Assert.True(((AcroChoiceField)form.getField("size")).setValue("L"));
			string path = Path.GetTempFileName();
			try
			{
				Assert.True(form.writeUpdatedDocument(new java.io.File(path)));
				var again = Form(Track(new PDFTextStream(new java.io.File(path))));
				Assert.Equal("Bob (B)", again.getField("person.name").getValue());
				Assert.True(((AcroCheckboxField)again.getField("agree")).isChecked());
				Assert.Equal("/blue", again.getField("color").getValue());
				Assert.Equal("L", again.getField("size").getValue());
				// The source file still gives the old value, so the write went only to the new
				// file.
				Assert.Equal("Alice", Form(Open("forms.pdf")).getField("person.name").getValue());
			}
			finally
			{
				File.Delete(path);
			}
		}

		[Fact]
		public void UnchangedFormIsNotWritten()
		{
			var form = Form(Open("forms.pdf"));
			Assert.False(((AcroTextField)form.getField("person.name")).setValue("Alice"));
			// With no value changed, nothing is written and false comes back.
			Assert.False(form.writeUpdatedDocument(new java.io.ByteArrayOutputStream()));
		}

		[Fact]
		public void ValuesOutsideAFieldsChoicesAreRejected()
		{
			var form = Form(Open("forms.pdf"));
			Assert.Throws<java.lang.IllegalArgumentException>(() => ((AcroCheckboxField)form.getField("agree")).setValue("/Maybe"));
			Assert.Throws<java.lang.IllegalArgumentException>(() => ((AcroRadioButtonGroupField)form.getField("color")).setValue("/green"));
			Assert.Throws<java.lang.IllegalArgumentException>(() => ((AcroChoiceField)form.getField("size")).setValue("XL"));
			// This field also refuses two values at once.
			Assert.Throws<java.lang.IllegalArgumentException>(() => ((AcroChoiceField)form.getField("size")).setValue(new[] { "S", "M" }));
			Assert.Throws<java.lang.IllegalArgumentException>(() => ((AcroTextField)form.getField("notes")).setValue(null));
			// The refused calls leave the field unchanged.
			Assert.False(((AcroChoiceField)form.getField("size")).hasValueChanged());
		}

		[Fact]
		public void FieldWithoutAppearanceGetsANewCentredOne()
		{
			var form = Form(Open("forms_extra.pdf"));
			Assert.True(((AcroTextField)form.getField("address.zip")).setValue("54321"));
			var output = new java.io.ByteArrayOutputStream();
			Assert.True(form.writeUpdatedDocument(output));
			string written = System.Text.Encoding.Latin1.GetString(output.toByteArray());
			Assert.Contains("BT\n/Helv 10 Tf\n", written);
			// The box is 100 wide; "54321" in Helvetica at 10 points is 27.8 wide, so it starts at
			// 2 + (96 - 27.8) / 2.
			Assert.Contains("1 0 0 1 36.1 ", written);
			Assert.Contains("(54321) Tj\nET", written);
		}

		[Fact]
		public void MultilineTextWrapsAtSpacesDownFromTheTop()
		{
			var form = Form(Open("forms.pdf"));
			Assert.True(((AcroTextField)form.getField("notes")).setValue("a long line of words that must wrap\n(b)"));
			var output = new java.io.ByteArrayOutputStream();
			Assert.True(form.writeUpdatedDocument(output));
			string written = System.Text.Encoding.Latin1.GetString(output.toByteArray());
			// The box is 150 by 30 and /DA asks for 12 points: lines start 2 points in and 12 apart.
			Assert.Contains("1 0 0 1 2 16 Tm\n(a long line of words that) Tj\n1 0 0 1 2 4 Tm\n(must wrap) Tj\n1 0 0 1 2 -8 Tm\n(\\(b\\)) Tj\nET", written);
		}

		[Fact]
		public void AnnotationsGiveLinkTargetsAndNoteContents()
		{
			var pdf = Open("forms.pdf");
			var onPage = Items<Annotation>(pdf.getAnnotations(0));
			var links = onPage.OfType<LinkAnnotation>().ToList();
			Assert.Equal("https://example.com/", links.Single(l => l.getURI() != null).getURI());
			// Page numbers count from 0, as getAnnotations(0) does for the first page, so 1 is the
			// second page.
			Assert.Equal(1, links.Single(l => l.getURI() == null).getTargetPageNumber());
			Assert.Equal("A short note", onPage.OfType<TextAnnotation>().Single().getContents());
			Assert.Equal("/Text", onPage.OfType<TextAnnotation>().Single().getTypeCd());
			// All the annotations are on page 0, so the document-wide list has the same count.
			Assert.Equal(onPage.Count, pdf.getAllAnnotations().size());
			Assert.Equal(0, pdf.getAnnotations(1).size());
		}

		[Fact]
		public void BookmarksComeInOutlineOrderWithTheirPages()
		{
			var root = Open("forms.pdf").getBookmarks();
			var titles = Items<Bookmark>(root.getAllDescendants()).Select(b => b.getTitle() + "@" + b.getPageNumber());
			// Section 1.1 comes after Chapter 2 although it is Chapter 1's child, so
			// getAllDescendants lists the top-level bookmarks before their children.
			Assert.Equal(new[] { "Chapter 1@0", "Chapter 2@1", "Section 1.1@1" }, titles);
			Assert.Equal("Section 1.1", root.getChild(0).getChild(0).getTitle());
		}

		[Fact]
		public void BookmarkToNamedDestinationResolvesToItsPage()
		{
			var mark = Open("forms_extra.pdf").getBookmarks().getChild(0);
			Assert.Equal("Named", mark.getTitle());
			Assert.Equal("chap2", mark.getDestinationName());
			Assert.Equal(1, mark.getPageNumber());
			// The named destination also gives the top of its view, 200.
			Assert.Equal(200f, mark.getTopBound());
		}
	}
}
