/*
 * Records a text annotation's icon name. It starts as "Note", and ValidateData replaces it with
 * the /Name entry when that resolves to a string. Any other value is only logged, and only when
 * debug logging is on. The static constructor fetches the class's log once and caches whether
 * debug is enabled.
 */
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
    [SourceFile("SourceFile")]
    public class TextAnnotation : BaseAnnotation
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public static void EnsureInitialized()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]
        {
            159, 172, 200
        })]
        public TextAnnotation()
        {
            // The default stays when /Name is absent, null or not a string.
            this.iconName = "Note";
        }

        public virtual string getIconName()
        {
            return this.iconName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]
        {
            5, 114, 102, 104, 110, 103, 255, 79,
            69
        })]
        [Throws(new string[] { "java.io.IOException" })]
        internal override bool ValidateData(Map props, PDFObj source, PDFTextStreamCallback cb)
        {
            object obj = cb.resolveObject(props.get("/Name"));
            if (obj != null)
            {
                if (obj is string)
                {
                    this.iconName = (string)obj;
                }
                else if (TextAnnotation.debugEnabled)
                {
                    // The message is built only under debug, and names the value's class, the page
                    // number and the callback's name.
                    TextAnnotation.log.debug(new StringBuilder().append("Invalid data [").append(Object.instancehelper_getClass(obj)).append("] for ").append("/Name").append(" for annotation on page ").append(this.pageNumber).append(" (").append(cb.getName()).append(')').ToString());
                }
            }
            // Always true, so a missing or wrong /Name never rejects the annotation.
            return true;
        }

        [LineNumberTable(new byte[]
        {
            159, 135, 165, 111
        })]
        static TextAnnotation()
        {
            BaseAnnotation.Noop();
            TextAnnotation.log = LoggingRegistry.getLog(ClassLiteral<TextAnnotation>.Value);
            // Cached once, so ValidateData tests a static field rather than asking the log each
            // time.
            TextAnnotation.debugEnabled = TextAnnotation.log.isDebugEnabled();
        }

        private string iconName;

        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        private static com.fenbebex.util.logging.Log log;

        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        private static bool debugEnabled;
    }
}
