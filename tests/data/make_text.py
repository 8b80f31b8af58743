#!/usr/bin/python3
"""Makes the PDFs of TextTests, written by hand after faults seen in TeX-made documents:
text_builtin.pdf (a Type 1 font without /Encoding whose embedded program's clear-text part sets
code 12 to /fi and 92 to /quotedblleft, as pdfTeX leaves Computer Modern fonts),
text_zeroascent.pdf (a font descriptor with /Ascent 0 and /Descent 0, as cm-super fonts have),
text_nestedform.pdf (text after a form XObject that draws a nested form),
text_rotated.pdf (text at 90 degrees beside a horizontal line and on its own),
text_labels.pdf (one-letter labels set apart at equal distances on one baseline) and
text_skipped.pdf (an outline root, a named-destination root, an XObject that are missing, a number cut short after its exponent
marker and an empty LZW stream, each on a page with text)."""
from pdfwrite import write_pdf, stream


def one_page(name, content, resources, extra):
    objs = {
        1: b"<< /Type /Catalog /Pages 2 0 R >>",
        2: b"<< /Type /Pages /Kids [3 0 R] /Count 1 /MediaBox [0 0 300 200] >>",
        3: b"<< /Type /Page /Parent 2 0 R /Contents 4 0 R /Resources " + resources + b" >>",
        4: stream(content),
    }
    objs.update(extra)
    write_pdf(name, objs)


HELVETICA = b"<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>"

# Only the clear-text part matters to text extraction; the encrypted part is left out.
PROGRAM = (b"%!PS-AdobeFont-1.0: CMR10 003.002\n"
           b"11 dict begin\n/FontType 1 def\n/FontName /ABCDEF+CMR10 def\n"
           b"/Encoding 256 array\n0 1 255 {1 index exch /.notdef put} for\n"
           b"dup 12 /fi put\ndup 65 /A put\ndup 92 /quotedblleft put\ndup 101 /e put\n"
           b"dup 108 /l put\ndup 100 /d put\ndup 115 /s put\n"
           b"readonly def\ncurrentdict end\ncurrentfile eexec\n")
one_page("text_builtin.pdf", b"BT /F1 12 Tf 20 100 Td (\\\\A \\014elds) Tj ET",
         b"<< /Font << /F1 5 0 R >> >>",
         {5: b"<< /Type /Font /Subtype /Type1 /BaseFont /ABCDEF+CMR10 /FirstChar 12 /LastChar 115"
             b" /Widths 6 0 R /FontDescriptor 7 0 R >>",
          6: b"[" + b" ".join(b"500" for _ in range(12, 116)) + b"]",
          7: b"<< /Type /FontDescriptor /FontName /ABCDEF+CMR10 /Flags 4 /FontBBox [-40 -250 1009 750]"
             b" /ItalicAngle 0 /Ascent 694 /Descent -194 /StemV 69 /FontFile 8 0 R >>",
          8: stream(PROGRAM, b" /Length1 %d /Length2 0 /Length3 0" % len(PROGRAM))})

one_page("text_zeroascent.pdf", b"BT /F1 12 Tf 20 100 Td (Words on one line) Tj ET",
         b"<< /Font << /F1 5 0 R >> >>",
         {5: b"<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding"
             b" /FirstChar 32 /LastChar 126 /Widths 6 0 R /FontDescriptor 7 0 R >>",
          6: b"[" + b" ".join(b"556" for _ in range(32, 127)) + b"]",
          7: b"<< /Type /FontDescriptor /FontName /Helvetica /Flags 32 /FontBBox [-166 -225 1000 931]"
             b" /ItalicAngle 0 /Ascent 0 /Descent 0 /CapHeight 0 /StemV 88 >>"})

one_page("text_nestedform.pdf",
         b"BT /F1 12 Tf 20 170 Td (Before the form) Tj ET\n"
         b"q /Fm1 Do Q\n"
         b"BT /F1 12 Tf 20 50 Td (After the form) Tj ET",
         b"<< /Font << /F1 5 0 R >> /XObject << /Fm1 6 0 R >> >>",
         {5: HELVETICA,
          6: stream(b"BT /F2 12 Tf 20 130 Td (Outer form) Tj ET /Fm2 Do BT /F2 12 Tf 20 90 Td (Outer form again) Tj ET",
                    b" /Type /XObject /Subtype /Form /BBox [0 0 300 200] "
                    b"/Resources << /Font << /F2 5 0 R >> /XObject << /Fm2 7 0 R >> >>"),
          7: stream(b"BT /F2 12 Tf 20 110 Td (Inner form) Tj ET",
                    b" /Type /XObject /Subtype /Form /BBox [0 0 300 200] /Resources << /Font << /F2 5 0 R >> >>")})

one_page("text_rotated.pdf",
         b"BT /F1 12 Tf 20 100 Td (Horizontal line) Tj ET\n"
         b"BT /F1 12 Tf 0 1 -1 0 200 95 Tm (Up) Tj ET\n"
         b"BT /F1 12 Tf 0 1 -1 0 260 20 Tm (Alone) Tj ET",
         b"<< /Font << /F1 5 0 R >> >>",
         {5: HELVETICA})

one_page("text_labels.pdf", b"BT /F1 12 Tf 20 100 Td (R) Tj 60 0 Td (R) Tj 60 0 Td (R) Tj ET",
         b"<< /Font << /F1 5 0 R >> >>",
         {5: HELVETICA})

# Objects 9, 11 and 13 are not in the file, so /X1, /Outlines and /Dests point at nothing.
skipped = {
    1: b"<< /Type /Catalog /Pages 2 0 R /Outlines 11 0 R /Names << /Dests 13 0 R >> >>",
    2: b"<< /Type /Pages /Kids [3 0 R 4 0 R 5 0 R] /Count 3 /MediaBox [0 0 300 200] >>",
    3: b"<< /Type /Page /Parent 2 0 R /Contents 6 0 R /Resources << /Font << /F1 12 0 R >> /XObject << /X1 9 0 R >> >> >>",
    4: b"<< /Type /Page /Parent 2 0 R /Contents 7 0 R /Resources << /Font << /F1 12 0 R >> >> >>",
    5: b"<< /Type /Page /Parent 2 0 R /Contents [8 0 R 10 0 R] /Resources << /Font << /F1 12 0 R >> >> >>",
    6: stream(b"q /X1 Do Q BT /F1 12 Tf 20 100 Td (After the missing form) Tj ET"),
    7: stream(b"BT /F1 12 Tf 20 100 Td 1e Tw (Number cut short) Tj ET"),
    8: stream(b"", b" /Filter /LZWDecode"),
    10: stream(b"BT /F1 12 Tf 20 100 Td (After an empty stream) Tj ET"),
    12: HELVETICA,
}
write_pdf("text_skipped.pdf", skipped)
