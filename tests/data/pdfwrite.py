"""Writes the hand-made PDFs of the test-data generators: numbered object bodies, an xref table, a trailer."""


def stream(data, extra=b""):
    return b"<< /Length %d%s >>\nstream\n" % (len(data), extra) + data + b"\nendstream"


def write_pdf(name, objs, header=b"%PDF-1.4\n", trailer=b""):
    """Writes objs ({number: body}, numbers left out become free entries) to name; returns the bytes."""
    out, offsets = bytearray(header), {}
    for n in sorted(objs):
        offsets[n] = len(out)
        out += b"%d 0 obj\n" % n + objs[n] + b"\nendobj\n"
    xref, size = len(out), max(objs) + 1
    out += b"xref\n0 %d\n0000000000 65535 f \n" % size
    for n in range(1, size):
        out += b"%010d 00000 n \n" % offsets[n] if n in offsets else b"0000000000 65535 f \n"
    out += b"trailer\n<< /Size %d /Root 1 0 R%s >>\nstartxref\n%d\n%%%%EOF\n" % (size, trailer, xref)
    open(name, "wb").write(out)
    return bytes(out)
