/*
 * Subclass of PDFTextStream that lets the caller set and read the page class used for this
 * document's pages. Each constructor passes its arguments unchanged to the matching base
 * constructor and does nothing else, so each can throw the IOException that constructor declares.
 * setPageClass checks the class with PDFTextStream.CheckPageClass before storing it in the
 * inherited pageClass field. A class that fails the check is therefore never stored. The static
 * constructor calls PDFTextStream.Warmup once, before the type's first use.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.io;
using java.lang;
using java.nio;

namespace com.fenbebex.pdf
{
    /// <summary>
    /// Utility subclass of PDFTextStream to use a non-default PDFPage implementation.
    /// </summary>
    /// <remarks>
    /// Utility subclass of PDFTextStream to use a non-default PDFPage implementation.
    /// </remarks>
    [SourceFile("SourceFile")]
    public class CustomPagePDFTextStream : PDFTextStream
    {
        /// <summary>
        /// Built from an InputStream and a string, both passed through as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new string[] { "java.io.IOException" })]
        [LineNumberTable(new byte[] { 159, 159, 104 })]
        public CustomPagePDFTextStream(InputStream @is, string str)
            : base(@is, str)
        {
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Built from a File.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new string[] { "java.io.IOException" })]
        [LineNumberTable(new byte[] { 159, 163, 103 })]
        public CustomPagePDFTextStream(File f)
            : base(f)
        {
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Same as the stream-and-string form, with an extra byte array passed through.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new string[] { "java.io.IOException" })]
        [LineNumberTable(new byte[] { 159, 167, 105 })]
        public CustomPagePDFTextStream(InputStream @is, string str, byte[] barr)
            : base(@is, str, barr)
        {
            GC.KeepAlive(this);
        }

        /// <summary>
        /// File form with an extra byte array.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new string[] { "java.io.IOException" })]
        [LineNumberTable(new byte[] { 159, 171, 104 })]
        public CustomPagePDFTextStream(File f, byte[] barr)
            : base(f, barr)
        {
            GC.KeepAlive(this);
        }

        /// <summary>
        /// ByteBuffer forms take the same string and byte array arguments as the stream forms.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new string[] { "java.io.IOException" })]
        [LineNumberTable(new byte[] { 159, 175, 105 })]
        public CustomPagePDFTextStream(ByteBuffer bb, string str, byte[] barr)
            : base(bb, str, barr)
        {
            GC.KeepAlive(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new string[] { "java.io.IOException" })]
        [LineNumberTable(new byte[] { 159, 179, 104 })]
        public CustomPagePDFTextStream(ByteBuffer bb, string str)
            : base(bb, str)
        {
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Sets the PDFPage implementation class used for the pages of this document.
        /// </summary>
        /// <exception cref="java.lang.IllegalArgumentException">if the class is not accepted as a page implementation</exception>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new string[] { "java.lang.IllegalArgumentException" })]
        [LineNumberTable(new byte[] { 159, 188, 102, 103 })]
        public virtual void setPageClass(Class c)
        {
            // The check runs before the assignment. If it throws, pageClass keeps the class it
            // held before the call.
            PDFTextStream.CheckPageClass(c);
            pageClass = c;
        }

        public virtual Class getPageClass()
        {
            // Returns the inherited field as it stands; until setPageClass succeeds, this is
            // whatever the base class left there.
            return pageClass;
        }

        [HideFromJava]
        static CustomPagePDFTextStream()
        {
            PDFTextStream.Warmup();
        }
    }
}
