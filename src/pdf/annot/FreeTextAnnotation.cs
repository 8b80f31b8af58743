using System.IO;
using System.Runtime.CompilerServices;
using com.fenbebex.io;
using com.fenbebex.util;
using com.fenbebex.util.logging;
using ikvm.@internal;
using IKVM.Attributes;
using java.lang;
using java.util;

namespace com.fenbebex.pdf.annot
{
    /// <summary>
    /// Free-text annotation that reads justification (/Q), default style (/DS) and rich content
    /// (/RC) from the annotation dictionary.
    /// </summary>
    [SourceFile("SourceFile")]
    public class FreeTextAnnotation : BaseAnnotation
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public static void EnsureInitialized()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]
        {
            159, 184, 232, 70
        })]
        public FreeTextAnnotation()
        {
            // Justification stays 0 when /Q is absent or not a number.
            this.justInd = 0;
        }

        public virtual int getJustificationInd()
        {
            return this.justInd;
        }

        public virtual string getRichContent()
        {
            return this.richContent;
        }

        public virtual string getRichContentStyle()
        {
            return this.richContentStyle;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]
        {
            38, 114, 102, 104, 115, 103, 255, 79,
            69, 114, 102, 104, 110, 103, 255, 79,
            69, 108, 102, 104, 113, 107, 109, 103,
            104, 113, 104, 103, 120, 105, 191, 79,
            105, 255, 79, 70, 153, 178
        })]
        [Throws(new string[] { "java.io.IOException" })]
        internal override bool ValidateData(Map props, PDFObj source, PDFTextStreamCallback cb)
        {
            // Every key is optional, and a missing key leaves its field at the default. A value of
            // the wrong type is logged only when debug logging was on at class load; otherwise it
            // is ignored.
            object obj = cb.resolveObject(props.get("/Q"));
            if (obj != null)
            {
                if (obj is Number)
                {
                    // Fractional values are truncated by intValue.
                    this.justInd = ((Number)obj).intValue();
                }
                else if (FreeTextAnnotation.debugEnabled)
                {
                    FreeTextAnnotation.log.debug(new StringBuilder().append("Invalid data [").append(Object.instancehelper_getClass(obj)).append("] for ").append("/Q").append(" for annotation on page ").append(this.pageNumber).append(" (").append(cb.getName()).append(')').ToString());
                }
            }
            obj = cb.resolveObject(props.get("/DS"));
            if (obj != null)
            {
                if (obj is string)
                {
                    this.richContentStyle = (string)obj;
                }
                else if (FreeTextAnnotation.debugEnabled)
                {
                    FreeTextAnnotation.log.debug(new StringBuilder().append("Invalid data [").append(Object.instancehelper_getClass(obj)).append("] for ").append("/DS").append(" for annotation on page ").append(this.pageNumber).append(" (").append(cb.getName()).append(')').ToString());
                }
            }
            // /RC is read without resolveObject so that an indirect reference can be fetched as a
            // stream object through getObjStream instead of as a plain value.
            obj = props.get("/RC");
            if (obj != null)
            {
                if (obj is string)
                {
                    this.richContent = (string)obj;
                }
                else if (obj is PDFObjRef)
                {
                    // The referenced content may be a string or a byte buffer. Any other type
                    // leaves richContent unset.
                    PDFObj obj2 = cb.getObjStream((PDFObjRef)obj);
                    obj = obj2.getContent();
                    if (obj is string)
                    {
                        this.richContent = (string)obj;
                    }
                    else if (obj is ExposedByteArrayOutputStream)
                    {
                        ExposedByteArrayOutputStream stream = (ExposedByteArrayOutputStream)obj;
                        // Only the first size() bytes are decoded, using the platform default
                        // charset.
                        this.richContent = java.lang.String.newhelper(stream.getBytes(), 0, stream.size());
                    }
                    else if (FreeTextAnnotation.debugEnabled)
                    {
                        FreeTextAnnotation.log.debug(new StringBuilder().append("Invalid data [").append(Object.instancehelper_getClass(obj)).append("] for indirect value of ").append("/RC").append(" for annotation on page ").append(this.pageNumber).append(" (").append(cb.getName()).append(')').ToString());
                    }
                }
                else if (FreeTextAnnotation.debugEnabled)
                {
                    FreeTextAnnotation.log.debug(new StringBuilder().append("Invalid data [").append(Object.instancehelper_getClass(obj)).append("] for ").append("/RC").append(" for annotation on page ").append(this.pageNumber).append(" (").append(cb.getName()).append(')').ToString());
                }
            }
            // When the callback asks for munging, about half of calls pass richContent, which may
            // be null, through mungeString. The draw uses a class-wide Random, so results differ
            // between runs.
            if (cb.mungeStrings() && FreeTextAnnotation.rnd.nextFloat() < 0.5f)
            {
                this.richContent = cb.mungeString(this.richContent);
            }
            // Always reports success; bad values never reject the annotation.
            return true;
        }

        [LineNumberTable(new byte[]
        {
            159, 132, 165, 111, 143
        })]
        static FreeTextAnnotation()
        {
            BaseAnnotation.Noop();
            FreeTextAnnotation.log = LoggingRegistry.getLog(ClassLiteral<FreeTextAnnotation>.Value);
            // Captured once at class load, so later changes to the log level do not affect the
            // guarded debug messages.
            FreeTextAnnotation.debugEnabled = FreeTextAnnotation.log.isDebugEnabled();
            FreeTextAnnotation.rnd = new Random();
        }

        private int justInd;

        private string richContent;

        private string richContentStyle;

        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        private static com.fenbebex.util.logging.Log log;

        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        private static bool debugEnabled;

        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        private static Random rnd;
    }
}
