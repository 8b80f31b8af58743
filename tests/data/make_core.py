#!/usr/bin/python3
"""Makes the PDFs of CoreTests: core.pdf (written by hand: two pages, an /Info dictionary, an XMP
/Metadata stream, a Flate content stream), its qpdf variants (object streams, RC4 40/128, AES-128,
AES-256 R5, user password "user"), core_aes128_nolength.pdf (the AES-128 variant with content
stream lengths too short to trust), plain.pdf (one page, by reportlab) and notpdf.pdf."""
import subprocess
import zlib
from reportlab.pdfgen import canvas
from pdfwrite import write_pdf, stream

XMP = (b'<?xpacket begin="" id="W5M0MpCehiHzreSzNTczkc9d"?>'
       b'<x:xmpmeta xmlns:x="adobe:ns:meta/"><rdf:RDF xmlns:rdf="http://www.w3.org/1999/02/22-rdf-syntax-ns#">'
       b'<rdf:Description rdf:about="" xmlns:dc="http://purl.org/dc/elements/1.1/">'
       b'<dc:title>Core XMP</dc:title></rdf:Description></rdf:RDF></x:xmpmeta><?xpacket end="w"?>')


page1 = zlib.compress(b"BT /F1 12 Tf 20 150 Td (Hello core page one) Tj ET")
page2 = b"BT /F1 12 Tf 20 150 Td (Page two) Tj ET"
objs = {
    1: b"<< /Type /Catalog /Pages 2 0 R /Metadata 8 0 R >>",
    2: b"<< /Type /Pages /Kids [3 0 R 4 0 R] /Count 2 /MediaBox [0 0 200 200]"
       b" /Resources << /Font << /F1 7 0 R >> >> >>",
    3: b"<< /Type /Page /Parent 2 0 R /Contents 5 0 R >>",
    4: b"<< /Type /Page /Parent 2 0 R /Contents 6 0 R >>",
    5: stream(page1, b" /Filter /FlateDecode"),
    6: stream(page2),
    7: b"<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>",
    8: stream(XMP, b" /Type /Metadata /Subtype /XML"),
    9: b"<< /Title (Core \\(test\\) title) /Author (Ann Author) /Subject (Subject line)"
       b" /Keywords (one two) /Creator (make_core.py) /Producer (hand)"
       b" /CreationDate (D:20240315143000+02'00') >>",
}
out = write_pdf("core.pdf", objs, b"%PDF-1.4\n%\xe2\xe3\xcf\xd3\n",
                b" /Info 9 0 R /ID [<0123456789abcdef0123456789abcdef> <0123456789abcdef0123456789abcdef>]")
xref = int(out.split()[-2])  # the offset after startxref

variants = {
    "core_objstm.pdf": ["--object-streams=generate"],
    "core_rc4_40.pdf": ["--encrypt", "user", "owner", "40", "--"],
    "core_rc4_128.pdf": ["--encrypt", "user", "owner", "128", "--use-aes=n", "--"],
    "core_aes128.pdf": ["--encrypt", "user", "owner", "128", "--use-aes=y", "--"],
    "core_aes256.pdf": ["--encrypt", "user", "owner", "256", "--force-R5", "--"],
}
for name, args in variants.items():
    subprocess.run(["qpdf", "--static-id", "--allow-weak-crypto"] + args + ["core.pdf", name], check=True)

# The two content streams' lengths become 1, under the 10 bytes taken as a length, so their end is
# found by looking for endstream while they are decrypted.
aes = open("core_aes128.pdf", "rb").read()
open("core_aes128_nolength.pdf", "wb").write(aes.replace(b"/Length 80 ", b"/Length 1  ").replace(b"/Length 64 ", b"/Length 1  "))

c = canvas.Canvas("plain.pdf", pagesize=(200, 200), invariant=1)
c.setTitle("plain")
c.drawString(20, 150, "Plain page")
c.showPage()
c.save()

open("notpdf.pdf", "w").write("This is a text file, not a PDF.\n" * 4)

# core_update.pdf: core.pdf plus an incremental update that gives object 9 (/Info) a new title;
# the newer xref section must win over the older one it points back to with /Prev.
update = bytearray(out)
info_at = len(update)
update += b"9 0 obj\n<< /Title (Updated title) /Author (Ann Author) >>\nendobj\n"
xref2 = len(update)
update += (b"xref\n9 1\n%010d 00000 n \ntrailer\n<< /Size %d /Root 1 0 R /Info 9 0 R /Prev %d >>\n"
           b"startxref\n%d\n%%%%EOF\n" % (info_at, len(objs) + 1, xref, xref2))
open("core_update.pdf", "wb").write(bytes(update))

# core_badxref.pdf: core.pdf whose startxref points at no xref table, so the object offsets
# must be found by scanning the file.
bad = bytes(out).replace(b"startxref\n%d\n" % xref, b"startxref\n%d\n" % (xref - 40))
open("core_badxref.pdf", "wb").write(bad)

# core_multi.pdf: one page whose /Contents is an array of two Flate streams, neither ending in
# whitespace, the first with its /Length in another object.
first = zlib.compress(b"BT /F1 12 Tf 20 150 Td (First part) Tj ET")
second = zlib.compress(b"BT /F1 12 Tf 20 120 Td (Second part) Tj ET")
multi = {
    1: b"<< /Type /Catalog /Pages 2 0 R >>",
    2: b"<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
    3: b"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 200 200] /Contents [4 0 R 5 0 R]"
       b" /Resources << /Font << /F1 6 0 R >> >> >>",
    4: b"<< /Length 7 0 R /Filter /FlateDecode >>\nstream\n" + first + b"\nendstream",
    5: stream(second, b" /Filter /FlateDecode"),
    6: b"<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>",
    7: b"%d" % len(first),
}
write_pdf("core_multi.pdf", multi)
