#!/usr/bin/python3
"""Makes the PDFs of FontTests. Written by hand: fonts_standard.pdf (Helvetica and Times-Roman in
WinAnsiEncoding without /Widths, a Courier font whose /Differences rename codes, Symbol in its
own encoding),
fonts_type0.pdf (an Identity-H Type 0 font with text only in its /ToUnicode CMap),
fonts_sjis.pdf (Japanese in Shift-JIS bytes through the predefined CMap 90ms-RKSJ-H) and
fonts_type3.pdf (a Type 3 font with named glyphs and one whose glyph names tell no text).
By reportlab: fonts_cjk.pdf (Japanese in HeiseiMin-W3 with the predefined CMap UniJIS-UCS2-H)."""
from reportlab.pdfgen import canvas
from reportlab.pdfbase import pdfmetrics
from reportlab.pdfbase.cidfonts import UnicodeCIDFont
from pdfwrite import write_pdf, stream

JAPANESE = "日本語のテキスト"


def one_page(name, size, content, fonts, extra=None):
    objs = {
        1: b"<< /Type /Catalog /Pages 2 0 R >>",
        2: b"<< /Type /Pages /Kids [3 0 R] /Count 1 /MediaBox [0 0 %d %d] >>" % size,
        3: b"<< /Type /Page /Parent 2 0 R /Contents 4 0 R /Resources << /Font << "
           + b" ".join(b"/F%d %d 0 R" % (i + 1, i + 5) for i in range(len(fonts))) + b" >> >> >>",
        4: stream(content),
    }
    for i, font in enumerate(fonts):
        objs[i + 5] = font
    objs.update(extra or {})
    write_pdf(name, objs)


# \x80 is the euro sign in WinAnsiEncoding. F3's /Differences: A -> x, B -> uniXXXX name,
# C -> a name no table knows, D -> ligature of components, E -> suffixed name, F -> uXXXXX name.
one_page("fonts_standard.pdf", (300, 200),
         b"BT /F1 12 Tf 20 170 Td (Helvetica caf\xe9 \x80 text) Tj ET\n"
         b"BT /F2 12 Tf 20 140 Td (Times Roman line) Tj ET\n"
         b"BT /F3 12 Tf 20 110 Td (ABCDEF) Tj ET\n"
         b"BT /F4 12 Tf 20 80 Td (abg) Tj ET",
         [b"<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>",
          b"<< /Type /Font /Subtype /Type1 /BaseFont /Times-Roman /Encoding /WinAnsiEncoding >>",
          b"<< /Type /Font /Subtype /Type1 /BaseFont /Courier /Encoding << /Type /Encoding"
          b" /BaseEncoding /WinAnsiEncoding /Differences [65 /x /uni263A /nosuchglyph /f_i /a.sc /u1F600] >> >>",
          b"<< /Type /Font /Subtype /Type1 /BaseFont /Symbol >>"])

# CIDs 1..4 -> "H", "é", "€", "fi" (one code, two characters).
TOUNICODE = (b"/CIDInit /ProcSet findresource begin 12 dict begin begincmap\n"
             b"/CIDSystemInfo << /Registry (Adobe) /Ordering (UCS) /Supplement 0 >> def\n"
             b"/CMapName /Adobe-Identity-UCS def /CMapType 2 def\n"
             b"1 begincodespacerange <0000> <FFFF> endcodespacerange\n"
             b"2 beginbfchar <0001> <0048> <0004> <00660069> endbfchar\n"
             b"1 beginbfrange <0002> <0003> [<00E9> <20AC>] endbfrange\n"
             b"endcmap CMapName currentdict /CMap defineresource pop end end\n")
one_page("fonts_type0.pdf", (300, 100), b"BT /F1 12 Tf 20 50 Td <0001000200030004> Tj ET",
         [b"<< /Type /Font /Subtype /Type0 /BaseFont /Helvetica /Encoding /Identity-H"
          b" /DescendantFonts [6 0 R] /ToUnicode 7 0 R >>"],
         {6: b"<< /Type /Font /Subtype /CIDFontType2 /BaseFont /Helvetica"
             b" /CIDSystemInfo << /Registry (Adobe) /Ordering (Identity) /Supplement 0 >> /DW 600 >>",
          7: stream(TOUNICODE)})

one_page("fonts_sjis.pdf", (300, 100), b"BT /F1 12 Tf 20 50 Td <%s> Tj ET" % JAPANESE.encode("shift_jis").hex().encode(),
         [b"<< /Type /Font /Subtype /Type0 /BaseFont /HeiseiMin-W3 /Encoding /90ms-RKSJ-H /DescendantFonts [6 0 R] >>"],
         {6: b"<< /Type /Font /Subtype /CIDFontType0 /BaseFont /HeiseiMin-W3"
             b" /CIDSystemInfo << /Registry (Adobe) /Ordering (Japan1) /Supplement 2 >> /DW 1000 >>"})

# Both glyphs are boxes 400 units high (d1); F2 names them g1 and g2, which tell no text.
TYPE3 = (b"<< /Type /Font /Subtype /Type3 /FontMatrix [0.001 0 0 0.001 0 0] /FontBBox [0 0 1000 1000]"
         b" /CharProcs << /%s 7 0 R /%s 7 0 R >> /Encoding << /Type /Encoding /Differences [65 /%s /%s] >>"
         b" /FirstChar 65 /LastChar 66 /Widths [500 500] /Resources << >> >>")
one_page("fonts_type3.pdf", (300, 100), b"BT /F1 10 Tf 20 50 Td (AB) Tj ET BT /F2 10 Tf 20 20 Td (AB) Tj ET",
         [TYPE3 % (b"A", b"B", b"A", b"B"), TYPE3 % (b"g1", b"g2", b"g1", b"g2")],
         {7: stream(b"500 0 0 0 500 400 d1 0 0 500 400 re f")})

pdfmetrics.registerFont(UnicodeCIDFont("HeiseiMin-W3"))
c = canvas.Canvas("fonts_cjk.pdf", pagesize=(300, 100), invariant=1, pageCompression=0)
c.setFont("HeiseiMin-W3", 14)
c.drawString(20, 50, JAPANESE)
c.save()
