using System;
using System.Runtime.CompilerServices;
using System.Text;
using com.fenbebex.pdf.layout;
using com.fenbebex.util.logging;
using IKVM.Attributes;
using ikvm.@internal;
using java.io;
using java.lang;

namespace com.fenbebex.pdf
{
    /// <summary>
    /// Class to produce string output as the result of a PDFTextStream text extraction call.
    /// </summary>
    /// <remarks>
    /// Class to produce string output as the result of a PDFTextStream text extraction call.  Objects of this class are<br />
    /// used internally by PDFTextStream#pipe(OutputTarget).  You may also use an OutputTarget object directly in<br />
    /// conjunction with PDFTextStream.<br />
    /// <p>
    /// OutputTargets must be bound to an Appendable object to produce some sort of output.  PDFTextStream has a<br />
    /// no-arg #pipe(OutputTarget) that will create an OutputTarget writing to an internal StringBuilder held by<br />
    /// PDFTextStream.  The provided OutputTarget can be forBuffer(Appendable|Buffer) bound to an Appendable (an<br />
    /// instance of <a href="http://www.google.com/search?q=jdk6+StringBuilder" target="_blank">StringBuilder</a>,<br />
    /// <a href="http://www.google.com/search?q=jdk6+StringBuffer" target="_blank">StringBuffer</a>, or some other<br />
    /// class which implements Appendable or for which a subclass of Appendable is available), forWriter(java.io.Writer) bound<br />
    /// to a <a href="http://www.google.com/search?q=jdk6+Writer" target="_blank">Writer</a> object or<br />
    /// <a href="http://www.google.com/search?q=jdk6+PrintWriter" target="_blank">PrintWriter</a> object, or<br />
    /// constructed with its public constructors bound to Appendables or Writers.  After extraction, getObject() can<br />
    /// be used to get whatever Object (a StringBuilder or Writer returned by the constructor, for example) was used to<br />
    /// go bind the OutputTarget to Appendable or Writer output.
    /// </remarks>
    [SourceFile("SourceFile")]
    public class OutputTarget : OutputHandler
    {
        /// <summary>
        /// One log shared by all instances. It only records write failures before they are
        /// rethrown.
        /// </summary>
        private static Log log;

        /// <summary>
        /// Fixed at construction. Every write overload goes through it, so getObject always returns
        /// the original target.
        /// </summary>
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private TextSinkBase sink;

        /// <summary>
        /// config and linebreak are always changed together, either in a constructor or in
        /// applyConfig, so linebreak always comes from the current config.
        /// </summary>
        private PDFTextStreamConfig config;

        /// <summary>
        /// Stays true until setConfig is called. While it is true, each startPage replaces config
        /// with that page's config.
        /// </summary>
        private bool inheritConfig;

        private string linebreak;

        /// <summary>
        /// Creates a new OutputTarget that will write its character output to the provided Appendable, such as an instance<br />
        /// of StringBuilder or StringBuffer.
        /// </summary>
        /// <remarks>
        /// Creates a new OutputTarget that will write its character output to the provided Appendable, such as an instance<br />
        /// of StringBuilder or StringBuffer.  Use #getObject() to retrieve a reference to the Appendable after text<br />
        /// extraction.
        /// </remarks>
        /// <param name="appendable">an Appendable object to which to write character output (example: a StringBuilder).</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 36, 232, 48, 107, 103, 241, 79, 108 })]
        public OutputTarget(Appendable appendable)
        {
            // Starting from the default config means a line break string is ready before the first
            // page arrives.
            this.config = PDFTextStreamConfig.getDefaultConfig();
            this.inheritConfig = true;
            this.linebreak = this.config.getLinebreakString();
            this.sink = new AppendableSink(appendable);
        }

        /// <summary>
        /// Creates a new OutputTarget that will write its character output to the provided<br />
        /// <a href="http://www.google.com/search?q=jdk6+Writer" target="_blank">Writer</a>, such as a<br />
        /// <a href="http://www.google.com/search?q=jdk6+PrintWriter" target="_blank">PrintWriter</a>.
        /// </summary>
        /// <remarks>
        /// Creates a new OutputTarget that will write its character output to the provided<br />
        /// <a href="http://www.google.com/search?q=jdk6+Writer" target="_blank">Writer</a>, such as a<br />
        /// <a href="http://www.google.com/search?q=jdk6+PrintWriter" target="_blank">PrintWriter</a>.  Use #getObject() to<br />
        /// retrieve a reference to the Appendable after text extraction.
        /// </remarks>
        /// <param name="w">a Writer object to which to write character output (example: a PrintWriter).</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 28, 232, 56, 107, 103, 241, 71, 108 })]
        public OutputTarget(Writer w)
        {
            this.config = PDFTextStreamConfig.getDefaultConfig();
            this.inheritConfig = true;
            this.linebreak = this.config.getLinebreakString();
            this.sink = new WriterSink(w);
        }

        /// <summary>Sets the PDFTextStreamConfig used to direct the PDFTextStream calling this OutputTarget.</summary>
        /// <remarks>
        /// Sets the PDFTextStreamConfig used to direct the PDFTextStream calling this OutputTarget, together with the<br />
        /// line break string it defines.
        /// </remarks>
        /// <exception cref="java.lang.NullPointerException">if the given PDFTextStreamConfig is null</exception>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 160, 161, 115, 103, 108 })]
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private void applyConfig(PDFTextStreamConfig newConfig)
        {
            // The null check comes before any assignment, so a rejected call leaves both config
            // and linebreak unchanged.
            if (newConfig == null)
            {
                throw new NullPointerException("Cannot set null PDFTextStreamConfig");
            }
            this.config = newConfig;
            // The string is read once here. linebreaks writes this copy, not a fresh value from
            // config.
            this.linebreak = newConfig.getLinebreakString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 160, 110, 223, 9, 226, 61, 97, 112, 159, 11 })]
        public override void linebreaks(int count)
        {
            // Write failures are logged and rethrown as IllegalStateException, so callers of this
            // method see an unchecked exception rather than IOException.
            try
            {
                // A count of zero or less writes nothing. For example, count 2 with a linebreak of
                // "\n" writes "\n\n".
                for (int index = 0; index < count; index++)
                {
                    write(this.linebreak);
                }
            }
            catch (IOException ex)
            {
                log.error("Encountered IOException while writing line breaks", ex);
                throw new IllegalStateException("Encountered IOException while writing line breaks: " + ex.getMessage());
            }
        }

        /// <exception cref="java.io.IOException"></exception>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new string[] { "java.io.IOException" })]
        [LineNumberTable(new byte[] { 83, 110 })]
        public virtual void write(char[] chars, int offset, int length)
        {
            // offset and length are passed to the sink unchanged.
            this.sink.WriteChars(chars, offset, length);
        }

        /// <exception cref="java.io.IOException"></exception>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new string[] { "java.io.IOException" })]
        [LineNumberTable(new byte[] { 159, 104, 99, 108 })]
        public virtual void write(char ch)
        {
            this.sink.WriteChar(ch);
        }

        /// <exception cref="java.io.IOException"></exception>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new string[] { "java.io.IOException" })]
        [LineNumberTable(new byte[] { 93, 106 })]
        public void write(char[] chars)
        {
            // Writes the whole array. A null array fails here, before anything reaches the sink.
            write(chars, 0, chars.Length);
        }

        /// <exception cref="java.io.IOException"></exception>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 63, 108 })]
        [Throws(new string[] { "java.io.IOException" })]
        public virtual void write(string str)
        {
            this.sink.WriteString(str);
        }

        /// <summary>Static mechanism for binding an OutputTarget to a Writer</summary>
        /// <param name="w">A Writer to which to target the output</param>
        /// <returns>an OutputTarget bound to the given Writer</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(95)]
        [Obsolete]
        public static OutputTarget forWriter(Writer w)
        {
            // Same as calling the Writer constructor.
            return new OutputTarget(w);
        }

        /// <exception cref="java.io.IOException"></exception>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 112, 171, 124 })]
        [Throws(new string[] { "java.io.IOException" })]
        public virtual void write(CharSequence cs)
        {
            this.sink.WriteCharSequence(cs);
        }

        /// <summary>Deprecated static mechanism for binding an OutputTarget to an appendable, like a StringBuilder</summary>
        /// <param name="appendable">an Appendable (i.e. a StringBuilder or StringBuffer) to which to target the output</param>
        /// <returns>an OutputTarget bound to the given Appendable</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(103)]
        [Obsolete]
        public static OutputTarget forBuffer(Appendable appendable)
        {
            return new OutputTarget(appendable);
        }

        /// <summary>If this OutputTarget is bound to a StringBuilder or StringBuffer or the like, this will return a direct
        /// reference to that Appendable object.</summary>
        /// <remarks>
        /// If this OutputTarget is bound to a StringBuilder or StringBuffer or the like, this will return a direct
        /// reference to that Appendable object.
        /// <p>
        /// If this OutputTarget is bound to a Writer, such as a PrintWriter, it will return a reference to that Writer<br />
        /// object.  In the event that this OutputTarget is bound to a Writer the Writer must be manually flushed or closed,<br />
        /// depending on the lifecycle of the Writer.
        /// </remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(161)]
        public virtual object getObject()
        {
            // Returns the Appendable or Writer given to the constructor, through the sink.
            return this.sink.GetTarget();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 160, 72, 103, 163, 103, 109, 130, 249, 69, 226, 61, 97, 112, 159, 11 })]
        public override void textUnit(TextUnit tu)
        {
            try
            {
                // A character sequence takes precedence. The single char code is used only when
                // there is no sequence.
                char[] chars = tu.getCharacterSequence();
                if (chars == null)
                {
                    int charCode = tu.getCharCode();
                    // Codes below 32 (control characters) are dropped. For example, 10 writes
                    // nothing and 65 writes 'A'.
                    if (charCode >= 32)
                    {
                        write((char)charCode);
                    }
                }
                else
                {
                    write(chars);
                }
            }
            catch (IOException ex)
            {
                log.error("Encountered IOException while writing text unit", ex);
                throw new IllegalStateException("Encountered IOException while writing textunit: " + ex.getMessage());
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 160, 95, 223, 5, 226, 61, 97, 112, 159, 11 })]
        public override void spaces(int count)
        {
            try
            {
                // A count of zero or less writes nothing. Otherwise each space is written one at a
                // time.
                for (int index = 0; index < count; index++)
                {
                    write(' ');
                }
            }
            catch (IOException ex)
            {
                log.error("Encountered IOException while writing whitespace", ex);
                throw new IllegalStateException("Encountered IOException while writing whitespace: " + ex.getMessage());
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 160, 118, 116, 103 })]
        public override void startPage(Page p)
        {
            // The page config is applied before the line break, so the break uses that page's line
            // break string.
            if (this.inheritConfig)
            {
                this.applyConfig(p.getConfig());
            }
            // Every page, including the first, begins with one line break, so the output begins
            // with a line break.
            linebreaks(1);
        }

        /// <summary>
        /// Nothing is written when a page ends. Pages are separated by the break written in
        /// startPage.
        /// </summary>
        public override void endPage(Page p)
        {
        }

        public virtual PDFTextStreamConfig getConfig()
        {
            return this.config;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 160, 156, 103, 103 })]
        public virtual void setConfig(PDFTextStreamConfig pdftsc)
        {
            // applyConfig runs first, so if it throws on null, inheritConfig is left unchanged.
            this.applyConfig(pdftsc);
            // From now on, page configs are ignored for the rest of this target's life. No method
            // shown turns inheriting back on.
            this.inheritConfig = false;
        }

        public static void InitializeStatics()
        {
        }

        [LineNumberTable(67)]
        static OutputTarget()
        {
            // Created once, when the class is first initialised.
            log = LoggingRegistry.getLog(ClassLiteral<OutputTarget>.Value);
        }
    }
}
