#!/usr/bin/python3
"""Makes the layout test PDFs: lines.pdf (a paragraph, a gap, another paragraph),
columns.pdf (two text columns), table.pdf (a ruled 3x3 table under a heading, a footer drawn by a form XObject), rotated.pdf
(page 1: upright and 90-degree text; page 2: a /Rotate 90 page whose text reads upright), nocontent.pdf (one page
without a /Contents entry), multi.pdf (content in two streams, with faults) and bands.pdf (three grey fills of
one width side by side, a cell's text in each)."""
from reportlab.pdfgen import canvas
from pdfwrite import write_pdf, stream


def page(name, compress=1):
    return canvas.Canvas(name, pagesize=(612, 792), invariant=1, pageCompression=compress)


c = page("lines.pdf", compress=0)
c.setFont("Helvetica", 12)
for i, text in enumerate(["The quick brown fox", "jumps over the lazy dog.", "Third line of text."]):
    c.drawString(72, 720 - 14 * i, text)
c.drawString(72, 650, "A new paragraph starts here.")
c.showPage()
c.save()

c = page("columns.pdf")
c.setFont("Helvetica", 10)
for i in range(8):
    c.drawString(72, 700 - 13 * i, "Left column line %d has some words" % (i + 1))
    c.drawString(330, 700 - 13 * i, "Right column line %d has more words" % (i + 1))
c.showPage()
c.save()

c = page("table.pdf")
c.setFont("Helvetica", 12)
c.drawString(72, 730, "Price list")
xs, ys = [72, 200, 328, 456], [700, 680, 660, 640]
c.grid(xs, ys)
rows = [["Name", "Qty", "Price"], ["Apple", "3", "1.20"], ["Pear", "5", "0.80"]]
for r, row in enumerate(rows):
    for k, cell in enumerate(row):
        c.drawString(xs[k] + 6, ys[r] - 14, cell)
c.beginForm("footer")
c.setFont("Helvetica", 10)
c.drawString(0, 0, "Footer drawn by a form")
c.endForm()
c.saveState()
c.translate(72, 100)
c.doForm("footer")
c.restoreState()
c.showPage()
c.save()

c = page("rotated.pdf")
c.setFont("Helvetica", 12)
c.drawString(72, 720, "Upright heading")
c.saveState()
c.translate(300, 300)
c.rotate(90)
c.drawString(0, 0, "Rotated text runs upward")
c.restoreState()
c.showPage()
# reportlab makes this page 792x612; its text is drawn turned a quarter left, so it reads
# upright once the viewer turns the page a quarter right.
c.setPageRotation(90)
c.setFont("Helvetica", 12)
c.translate(72, 72)
c.rotate(90)
c.drawString(0, 0, "Page turned by its Rotate entry")
c.showPage()
c.save()


def handmade(name, objs):
    """Writes objs (object bodies numbered from 1, the catalog first)."""
    write_pdf(name, dict(enumerate(objs, 1)))


catalog, pages = b"<< /Type /Catalog /Pages 2 0 R >>", b"<< /Type /Pages /Kids [3 0 R] /Count 1 >>"
# A page without /Contents.
handmade("nocontent.pdf", [catalog, pages,
    b"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 200 200] /Resources << >> >>"])
# A page whose content is split over two streams (q in one, Q in the other), with a stray "]"
# and an operator short of operands in the first.
handmade("multi.pdf", [catalog, pages,
    b"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 300 300] /Contents [4 0 R 5 0 R]"
    b" /Resources << /Font << /F1 6 0 R >> >> >>",
    stream(b"] 1 Td BT /F1 12 Tf 20 250 Td (First stream) Tj ET q 0 1 -1 0 300 0 cm"),
    stream(b"Q BT /F1 12 Tf 20 230 Td [(Second) -250 (stream)] TJ ET"),
    b"<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>"])
# Three grey fills of one width, touching side by side, with a cell's text in each.
handmade("bands.pdf", [catalog, pages,
    b"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Contents 4 0 R"
    b" /Resources << /Font << /F1 5 0 R >> >> >>",
    stream(b"0.9 g 72 600 120 40 re f 192 600 120 40 re f 312 600 120 40 re f 0 g"
           b" BT /F1 10 Tf 77 615 Td (Cell 1) Tj 120 0 Td (Cell 2) Tj 120 0 Td (Cell 3) Tj ET"),
    b"<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>"])
