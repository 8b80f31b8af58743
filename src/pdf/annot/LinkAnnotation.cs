/*
 * Reads a PDF link annotation's dictionary into three results: a target destination, the URI of
 * its /A action, and the URI of its /PA action. ValidateData is the entry point and handles /Dest,
 * then /PA, then /A. It passes each action dictionary to ReadAction, which records the action type
 * and then either resolves a /GoTo target through setDestination or returns a /URI string. Because
 * of that order, a /GoTo in /A replaces any destination set from /Dest or /PA. The bound and page
 * getters report -1 when no destination was resolved.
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
    public class LinkAnnotation : BaseAnnotation
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public static void EnsureInitialized()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]
        {
            160, 92, 104, 110, 101, 103, 106, 137,
            159, 59, 162, 114, 99, 159, 38, 98,
            107, 108, 159, 5, 109, 122, 98, 112,
            114, 136, 104, 135, 255, 61, 72, 255,
            59, 69
        })]
        [Throws(new string[] { "java.io.IOException" })]
        private string ReadAction(object actionData, PDFObj source, PDFTextStreamCallback cb)
        {
            // actionData may be an indirect reference or an inline dictionary; both end up as a
            // Map from which /S is read.
            Map map;
            if (actionData is PDFObjRef)
            {
                PDFObj obj = cb.getObj((PDFObjRef)actionData, false);
                if (obj == null)
                {
                    // A reference that cannot be resolved yields no URI and logs nothing.
                    return null;
                }
                map = obj.getDictionary();
            }
            else
            {
                if (!(actionData is Map))
                {
                    LinkAnnotation.log.error(new StringBuilder().append("Invalid /A object type [").append(Object.instancehelper_getClass(actionData)).append("] for link annotation on page ").append(this.pageNumber).append(" (").append(cb.getName()).append(')').ToString());
                    return null;
                }
                map = (Map)actionData;
            }
            // /S is resolved through the callback, so an indirect reference to the type name also
            // works.
            object obj2 = cb.resolveObject(map.get("/S"));
            if (obj2 == null)
            {
                LinkAnnotation.log.error(new StringBuilder().append("No /S type defined for action for link annotation on page ").append(this.pageNumber).append(" (").append(cb.getName()).append(')').ToString());
                return null;
            }
            // A non-string /S is logged and falls through to return null, without setting
            // linkActionName.
            if (!(obj2 is string))
            {
                LinkAnnotation.log.error(new StringBuilder().append("Invalid /S type [").append(Object.instancehelper_getClass(obj2)).append("] for action referred to by link annotation on page ").append(this.pageNumber).append(" (").append(cb.getName()).append(')').ToString());
            }
            else
            {
                // linkActionName keeps the type without its leading slash, so "/URI" becomes
                // "URI". It is set for every string type, including ones that are neither /GoTo
                // nor /URI. The comparisons below still use the slashed form held in obj2.
                this.linkActionName = (string)obj2;
                if (this.linkActionName.StartsWith("/"))
                {
                    this.linkActionName = this.linkActionName.Substring(1);
                }
                if (Object.instancehelper_equals(obj2, "/GoTo"))
                {
                    // A /GoTo action contributes a destination rather than a URI, so the caller's
                    // uri or previousUri field is set to null.
                    this.setDestination(cb.resolveObject(map.get("/D")), source, cb);
                    return null;
                }
                if (Object.instancehelper_equals(obj2, "/URI"))
                {
                    // obj2 is reused for the URI value. A missing /URI yields null silently, while
                    // a non-string value is logged.
                    obj2 = cb.resolveObject(map.get("/URI"));
                    if (obj2 != null)
                    {
                        if (obj2 is string)
                        {
                            return (string)obj2;
                        }
                        LinkAnnotation.log.error(new StringBuilder().append("Invalid /URI type [").append(Object.instancehelper_getClass(obj2)).append("] for action referred to by link annotation on page ").append(this.pageNumber).append(" (").append(cb.getName()).append(')').ToString());
                    }
                }
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]
        {
            160, 140, 99, 127, 43, 162, 98, 104,
            103, 104, 99, 159, 41, 130, 195, 104,
            126, 113, 223, 40, 159, 59, 162
        })]
        [Throws(new string[] { "java.io.IOException" })]
        private bool setDestination(object destData, PDFObj source, PDFTextStreamCallback cb)
        {
            // The return value reports whether destData had a usable shape; ValidateData and
            // ReadAction both ignore it.
            if (destData == null)
            {
                if (LinkAnnotation.debugEnabled)
                {
                    LinkAnnotation.log.info(new StringBuilder().append("No destination data specified for link annotation at [").append(source).append("] (").append(cb.getName()).append(")").ToString());
                }
                return false;
            }
            string text = null;
            // A string is a named destination. It is looked up through the callback and replaced
            // by the resulting list, while the name is kept in text for the Destination.
            if (destData is string)
            {
                text = (string)destData;
                List list = cb.getDestinationInfo(text);
                if (list == null)
                {
                    LinkAnnotation.log.debug(new StringBuilder().append("No destination specified for link annotation at [").append(source.getKeyedString()).append("] (").append(cb.getName()).append(")").ToString());
                    return false;
                }
                destData = list;
            }
            if (destData is List)
            {
                Destination.InitializeTypeData();
                this.destination = new Destination(text, (List)destData, source, "link_annotation", cb);
                // A destination whose page resolves to -1 is logged but still stored, and the
                // method still returns true.
                if (this.destination.getPageNumber() == -1)
                {
                    LinkAnnotation.log.info(new StringBuilder().append("No destination specified for link annotation at [").append(source.getKeyedString()).append("] (").append(cb.getName()).append(')').ToString());
                }
            }
            else
            {
                LinkAnnotation.log.error(new StringBuilder().append("Invalid destination object type [").append(Object.instancehelper_getClass(destData)).append("] for link annotation at [").append(source.getKeyedString()).append("] (").append(cb.getName()).append(')').ToString());
                return false;
            }
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(38)]
        public LinkAnnotation()
        {
        }

        public virtual string getPreviousURI()
        {
            return this.previousUri;
        }

        public virtual string getURI()
        {
            return this.uri;
        }

        public virtual string getLinkActionName()
        {
            return this.linkActionName;
        }

        /// <summary>
        /// This and the four bound getters return -1 when destination is null, meaning no usable
        /// destination data was found.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(122)]
        public virtual int getTargetPageNumber()
        {
            return (this.destination != null) ? this.destination.getPageNumber() : -1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(136)]
        public virtual float getLeftBound()
        {
            return (this.destination != null) ? this.destination.getLeftBound() : -1f;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(150)]
        public virtual float getRightBound()
        {
            return (this.destination != null) ? this.destination.getRightBound() : -1f;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(164)]
        public virtual float getTopBound()
        {
            return (this.destination != null) ? this.destination.getTopBound() : -1f;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(178)]
        public virtual float getBottomBound()
        {
            return (this.destination != null) ? this.destination.getBottomBound() : -1f;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]
        {
            160, 68, 114, 173, 108, 146, 108, 178,
            153, 178, 191, 66
        })]
        [Throws(new string[] { "java.io.IOException" })]
        internal override bool ValidateData(Map props, PDFObj source, PDFTextStreamCallback cb)
        {
            // /Dest is resolved before use, but /PA and /A are passed as found, because ReadAction
            // handles references itself.
            object obj = cb.resolveObject(props.get("/Dest"));
            if (obj != null)
            {
                this.setDestination(obj, source, cb);
            }
            object actionData = props.get("/PA");
            if (actionData != null)
            {
                // previousUri receives the URI of the /PA action, or null if that action is a
                // /GoTo or cannot be read.
                this.previousUri = this.ReadAction(actionData, source, cb);
            }
            object actionData2 = props.get("/A");
            if (actionData2 != null)
            {
                this.uri = this.ReadAction(actionData2, source, cb);
            }
            // When the callback asks for string munging, the URI is replaced about half the time,
            // as decided by the shared static Random.
            if (cb.mungeStrings() && LinkAnnotation.rnd.nextFloat() < 0.5f)
            {
                this.uri = cb.mungeString(this.uri);
            }
            if (LinkAnnotation.debugEnabled)
            {
                LinkAnnotation.log.debug(new StringBuilder().append("No action and no destination specified for link annotation on page ").append(this.pageNumber).append(" [").append(source.getKeyedString()).append("] (").append(cb.getName()).append(')').ToString());
            }
            return true;
        }

        [LineNumberTable(new byte[]
        {
            159, 133, 165, 111, 143
        })]
        static LinkAnnotation()
        {
            BaseAnnotation.Noop();
            // log and debugEnabled are fixed once for the type, so a later change to the log level
            // does not change debugEnabled.
            LinkAnnotation.log = LoggingRegistry.getLog(ClassLiteral<LinkAnnotation>.Value);
            LinkAnnotation.debugEnabled = LinkAnnotation.log.isDebugEnabled();
            LinkAnnotation.rnd = new Random();
        }

        /// <summary>
        /// Set by setDestination; stays null until a /Dest entry or a /GoTo action yields a
        /// list-shaped destination.
        /// </summary>
        private Destination destination;

        private string uri;

        private string previousUri;

        /// <summary>
        /// The last action type read with a string /S; since /A is read after /PA, an /A type wins.
        /// </summary>
        private string linkActionName;

        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        private static com.fenbebex.util.logging.Log log;

        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        private static bool debugEnabled;

        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        private static Random rnd;
    }
}
