#!/usr/bin/python3
"""Makes forms.pdf: two pages with a text field, a checkbox, a radio group, a choice field,
a link to a URI, a link to page 2, a text note, a signature field and a two-level outline."""
from reportlab.lib.colors import black
from reportlab.pdfgen import canvas
from reportlab.pdfbase.pdfdoc import PDFDictionary, PDFName, PDFArray, PDFString
from pdfwrite import write_pdf, stream

c = canvas.Canvas("forms.pdf", pagesize=(300, 300), invariant=1, pageCompression=1)
c.setTitle("forms")
f = c.acroForm
c.bookmarkPage("p1")
c.drawString(20, 280, "Page one")
f.textfield(name="person.name", value="Alice", x=20, y=240, width=150, height=20, borderWidth=0)
f.textfield(name="notes", value="", x=20, y=200, width=150, height=30, borderWidth=0,
            fieldFlags="multiline")
f.checkbox(name="agree", checked=False, x=200, y=240, size=15, buttonStyle="check")
f.radio(name="color", value="red", selected=True, x=20, y=170, size=12)
f.radio(name="color", value="blue", selected=False, x=50, y=170, size=12)
f.choice(name="size", value="M", options=["S", "M", "L"], x=200, y=200, width=60, height=20)
c.linkURL("https://example.com/", (20, 120, 120, 135), relative=0, thickness=0)
c.linkAbsolute("to page 2", "p2", (150, 120, 250, 135), thickness=0)
c.textAnnotation("A short note", Rect=(20, 60, 40, 80), relative=0)
c.addOutlineEntry("Chapter 1", "p1", level=0)
c.showPage()
c.bookmarkPage("p2")
c.bookmarkPage("s11", fit="XYZ", top=250)
c.drawString(20, 280, "Page two")
c.addOutlineEntry("Section 1.1", "s11", level=1)
c.addOutlineEntry("Chapter 2", "p2", level=0)
c.showPage()
c.save()

# forms_extra.pdf, written by hand for what reportlab cannot make: a field with a parent
# (address.zip, no appearance stream yet), a signature field, a radio button that is its own
# widget with no /Kids (as hyperref writes them), and a bookmark to a named destination.
objs = {
    1: b"<< /Type /Catalog /Pages 2 0 R /AcroForm 10 0 R /Outlines 20 0 R /Names << /Dests 30 0 R >> >>",
    2: b"<< /Type /Pages /Kids [3 0 R 4 0 R] /Count 2 >>",
    3: b"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 200 200] /Contents 5 0 R"
       b" /Resources << /Font << /F1 7 0 R >> >> /Annots [11 0 R 13 0 R 14 0 R] >>",
    4: b"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 200 200] /Contents 6 0 R"
       b" /Resources << /Font << /F1 7 0 R >> >> >>",
    7: b"<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>",
    10: b"<< /Fields [11 0 R 12 0 R 14 0 R] /DR << /Font << /Helv 7 0 R >> >> /DA (/Helv 0 Tf 0 g) /SigFlags 1 >>",
    11: b"<< /Type /Annot /Subtype /Widget /FT /Sig /T (sig) /Rect [20 20 120 40] /P 3 0 R >>",
    12: b"<< /FT /Tx /T (address) /Kids [13 0 R] >>",
    13: b"<< /Type /Annot /Subtype /Widget /Parent 12 0 R /T (zip) /V (12345) /Q 1"
        b" /DA (/Helv 10 Tf 0 g) /Rect [20 100 120 120] /P 3 0 R >>",
    14: b"<< /Type /Annot /Subtype /Widget /FT /Btn /Ff 49152 /T (size) /V /M /AS /M"
        b" /AP << /N << /M 8 0 R /Off 9 0 R >> >> /Rect [150 100 165 115] /P 3 0 R >>",
    20: b"<< /Type /Outlines /First 21 0 R /Last 21 0 R /Count 1 >>",
    21: b"<< /Title (Named) /Parent 20 0 R /Dest (chap2) >>",
    30: b"<< /Names [(chap2) [4 0 R /XYZ 0 200 0]] >>",
}
streams = {5: b"BT /F1 12 Tf 20 170 Td (One) Tj ET", 6: b"BT /F1 12 Tf 20 170 Td (Two) Tj ET",
           8: b"0 g 3 3 9 9 re f", 9: b"0 G 1 1 13 13 re S"}
for n, data in streams.items():
    objs[n] = stream(data)
write_pdf("forms_extra.pdf", objs)
