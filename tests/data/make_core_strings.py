#!/usr/bin/python3
"""Makes the PDFs of CoreTests' string checks: core_strings.pdf (written by hand: one page whose
font has a /ToUnicode CMap with literal strings in it, an /Info title in UTF-16 with its byte-order
mark and a character beyond one byte) and core_strings_aes128.pdf, its qpdf AES-128 copy (user
password "user") with /Author as a literal string."""
import re
import subprocess
from pdfwrite import write_pdf, stream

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
write_pdf("core_strings.pdf", objs,
          trailer=b" /Info 7 0 R /ID [<0123456789abcdef0123456789abcdef> <0123456789abcdef0123456789abcdef>]")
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
