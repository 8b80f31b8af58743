/*
 * Wraps a filtered PDF input stream so that each byte pulled through read() is also written to a
 * new temporary file, while stream setup and pushback calls pass straight through to the wrapped
 * source. Bytes pushed back with unread come back from the source on later reads, so they are
 * written to the trace file again each time they are read. The trace file is opened in the
 * constructor and stays open until close() or finalize(). GetTraceOutput gives other code in the
 * assembly that same file stream.
 */
using System;
using System.Collections.Generic;

namespace com
{
    namespace fenbebex.pdf
    {
        /// <summary>
        /// Input stream that copies every byte it reads into a temporary trace file
        /// </summary>
        internal sealed class TempTraceInputStream : global::java.io.InputStream, com.fenbebex.io.BackupInputStream, StreamDecoder
        {
            internal global::com.fenbebex.pdf.PDFTextStream TextStream;
            private global::com.fenbebex.pdf.FilteredPdfInputStream source;
            private global::java.io.FileOutputStream traceOutput;
            private int lastByte;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public TempTraceInputStream(global::com.fenbebex.pdf.PDFTextStream textStream, global::com.fenbebex.pdf.FilteredPdfInputStream input)
            {
                TextStream = textStream;
                source = input;
                // createTempFile picks a unique name in the default temporary directory, so each
                // instance writes to its own trace file.
                traceOutput = new global::java.io.FileOutputStream(global::java.io.File.createTempFile("pdfdump", ".tmp"));
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override void close()
            {
                // Flushing before closing pushes out any buffered trace bytes. Only the trace file
                // is closed here; the wrapped source is not touched.
                traceOutput.flush();
                traceOutput.close();
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override int read()
            {
                // lastByte keeps the raw value from the source, where -1 marks the end of input.
                lastByte = source.read();
                if (lastByte == -1)
                {
                    // At end of input the trace is flushed but left open, so later successful
                    // reads, such as after an unread, keep appending to the same file.
                    traceOutput.flush();
                    return -1;
                }
                // FileOutputStream.write(int) writes only the low 8 bits, so the trace receives
                // the same byte the caller gets after the mask to 0..255. For example, a raw 0x1C3
                // is written as 0xC3 and returned as 0xC3.
                traceOutput.write(lastByte);
                return lastByte & 0xff;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override void finalize()
            {
                // base.close() runs before this class's close(), and an exception from either is
                // logged instead of leaving the finalizer.
                try
                {
                    base.close();
                    close();
                }
                catch (global::java.lang.Exception exception)
                {
                    global::com.fenbebex.pdf.PDFTextStream.log.error("Couldn't close temp trace input stream", exception);
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void redirectStreamTo(com.fenbebex.pdf.util.PDFRedirectionOutputStream target)
            {
                // The source's redirected output goes into a TeeOutputStream that is given this
                // instance as well as target, instead of going to target directly.
                source.redirectStreamTo(new TeeOutputStream(this, 0, target));
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void setNextStreamLength(long length)
            {
                // This call and the other setup calls below change only the source's state; none
                // of them writes anything to the trace.
                source.setNextStreamLength(length);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void setNextStreamFilters(global::java.util.List filters)
            {
                source.setNextStreamFilters(filters);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void startStream()
            {
                source.startStream();
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void unread(byte[] buffer)
            {
                // Pushback goes to the source alone; the bytes were traced when first read and are
                // traced again when read back.
                source.unread(buffer);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void unread(byte[] buffer, int offset, int length)
            {
                source.unread(buffer, offset, length);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void unread(int value)
            {
                source.unread(value);
            }

            internal static global::java.io.FileOutputStream GetTraceOutput(com.fenbebex.pdf.TempTraceInputStream stream)
            {
                return stream.traceOutput;
            }
        }
    }
}
