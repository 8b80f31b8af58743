#!/usr/bin/python3
"""Makes the PDFs of CoreTests' string checks: core_strings.pdf (written by hand: one page whose
font has a /ToUnicode CMap with literal strings in it, an /Info title in UTF-16 with its byte-order
mark and a character beyond one byte) and core_strings_aes128.pdf, its qpdf AES-128 copy (user
password "user") with /Author as a literal string."""
import re
import subprocess


def stream(data):
    return b"<< /Length %d >>\nstream\n" % len(data) + data + b"\nendstream"


cmap = (b"/CIDInit /ProcSet findresource begin 12 dict begin begincmap"
        b" /CIDSystemInfo << /Registry (Adobe) /Ordering (UCS) /Supplement 0 >> def"
        b" /CMapName /Adobe-Identity-UCS def /CMapType 2 def"
        b" 1 begincodespacerange <00> <FF> endcodespacerange"
        b" 1 beginbfrange <20> <7E> <0020> endbfrange"
        b" endcmap CMapName currentdict /CMap defineresource pop end end")
objs = {
    1: b"<< /Type /Catalog /Pages 2 0 R >>",
    2: b"<< /Type /Pages /Kids [3 0 R] /Count 1 /MediaBox [0 0 200 200] >>",
    3: b"<< /Type /Page /Parent 2 0 R /Contents 4 0 R /Resources << /Font << /F1 5 0 R >> >> >>",
    4: stream(b"BT /F1 12 Tf 20 150 Td (Strings page) Tj ET"),
    5: b"<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /ToUnicode 6 0 R >>",
    6: stream(cmap),
}
objs[7] = b"<< /Title <FEFF005400690074007200652019006E00E9> /Author (Ann Author) >>"
out = bytearray(b"%PDF-1.4\n")
offsets = {}
for n in sorted(objs):
    offsets[n] = len(out)
    out += b"%d 0 obj\n" % n + objs[n] + b"\nendobj\n"
xref = len(out)
out += b"xref\n0 %d\n0000000000 65535 f \n" % (len(objs) + 1)
for n in sorted(objs):
    out += b"%010d 00000 n \n" % offsets[n]
out += (b"trailer\n<< /Size %d /Root 1 0 R /Info 7 0 R /ID [<0123456789abcdef0123456789abcdef>"
        b" <0123456789abcdef0123456789abcdef>] >>\nstartxref\n%d\n%%%%EOF\n" % (len(objs) + 1, xref))
open("core_strings.pdf", "wb").write(out)
subprocess.run(["qpdf", "--static-id", "--static-aes-iv", "--object-streams=disable", "--encrypt", "user", "owner", "128",
                "--use-aes=y", "--", "core_strings.pdf", "core_strings_aes128.pdf"], check=True)

# The /Author string of the AES copy is rewritten from hex to a literal string of the same bytes,
# padded with spaces to the same length so the xref offsets still hold.
data = open("core_strings_aes128.pdf", "rb").read()
m = re.search(rb"/Author <([0-9a-f]+)>", data)
raw = bytes.fromhex(m.group(1).decode())
literal = b"(" + b"".join(b"\\" + bytes([c]) if c in b"()\\" else (b"\\r" if c == 13 else bytes([c])) for c in raw) + b")"
literal = literal.ljust(len(m.group(0)) - len(b"/Author "))
assert len(literal) == len(m.group(0)) - len(b"/Author ")
open("core_strings_aes128.pdf", "wb").write(data[:m.start()] + b"/Author " + literal + data[m.end():])
