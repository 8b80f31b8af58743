/*
 * Wraps a multi-byte encoding as a FontMapping, so that code-to-character and code-to-CID entries
 * and the writing direction are all held by one MultiByteEncoding object. The constructors pass
 * that encoding to the base class and also keep it in a field. The mapping methods then write into
 * that same object. The second constructor builds the encoding from its fourth string and passes
 * its fifth string on as the last base argument. Every query and update on a CMapFont goes through
 * the single encoding given or built at construction, and getMBEncoding hands out that same live
 * object.
 */
namespace com.fenbebex.pdf
{

    [global::IKVM.Attributes.SourceFile("SourceFile")]
    public class CMapFont : FontMapping
    {


        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
        private static global::com.fenbebex.util.logging.Log log;

        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
        private static bool debugEnabled;

        private global::com.fenbebex.pdf.fonts.MultiByteEncoding encoding;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        public static void ResetStaticState()
        {
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[]
        {
            159, 167, 113, 103
        })]
        public CMapFont(global::com.fenbebex.pdf.fonts.MultiByteEncoding mbe, global::com.fenbebex.pdf.PDFObjRef pdfor, string str1, string str2, string str3, string str4)
            : base(mbe, pdfor, str1, str2, str3, str4)
        {
            // This is the same object passed to the base constructor, so updates made through the
            // methods below act on the encoding the base was built with.
            encoding = mbe;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[]
        {
            159, 163, 116
        })]
        public CMapFont(global::com.fenbebex.pdf.PDFObjRef pdfor, string str1, string str2, string str3, string str4, string str5)
            : this(new global::com.fenbebex.pdf.fonts.MultiByteEncoding(str4), pdfor, str1, str2, str3, str5)
        {
        }

        public virtual global::com.fenbebex.pdf.fonts.MultiByteEncoding getMBEncoding()
        {
            // Returns the live encoding rather than a copy, so callers that change it change this
            // font's mappings.
            return encoding;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[]
        {
            159, 176, 115
        })]
        public virtual void mapCodeToChars(int i1, char[] charr, int length)
        {
            // Only the first length chars of charr count. CharacterSeq keeps a reference to charr
            // rather than a copy, so later writes to the array show up in the mapping.
            encoding.setCharsForCode(i1, new global::com.fenbebex.pdf.CharacterSeq(charr, length));
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[]
        {
            159, 180, 109
        })]
        public virtual void mapCodeToCID(int code, int cid)
        {
            // Writes to the same encoding object as mapCodeToChars, but through its CID setter
            // instead of its character setter.
            encoding.setCIDForCode(code, cid);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(42)]
        public override bool isHorizontal()
        {
            // Orientation comes only from the encoding, so it follows whatever the encoding was
            // built with.
            return encoding.isHorizontal();
        }

        [global::IKVM.Attributes.LineNumberTable(new byte[]
        {
            159, 139, 165, 111
        })]
        static CMapFont()
        {
            // Runs the base class's static setup before the logger fields below are set.
            global::com.fenbebex.pdf.FontMapping.InitializeStatics();
            log = global::com.fenbebex.util.logging.LoggingRegistry.getLog(global::ikvm.@internal.ClassLiteral<global::com.fenbebex.pdf.CMapFont>.Value);
            // The debug flag is read once here, so later changes to the log level are not seen
            // through debugEnabled.
            debugEnabled = global::com.fenbebex.pdf.CMapFont.log.isDebugEnabled();
        }
    }

}
