/*
 * Fixed set of shared PDFVersion instances: one for each indicator from "1.0" to "1.7", plus one
 * for "Other". The private constructor means no other instances are made outside the class. The
 * static constructor builds all nine and registers the eight numbered ones in a map keyed by their
 * indicator text. ParseVersion looks an indicator up in that map and falls back to VERSION_OTHER,
 * so callers always get one of these shared objects. The same indicator always yields the same
 * instance.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.lang;
using java.util;

namespace com.fenbebex.pdf
{
    /// <summary>Holder class for version indicators of PDF documents.</summary>
    /// <remarks>Holder class for version indicators of PDF documents.</remarks>
    [SourceFile("SourceFile")]
    public class PDFVersion : Object
    {
        /// <summary>
        /// Returned for every indicator missing from the map. Its own "Other" text is never
        /// registered, so ParseVersion("Other") also reaches it only through the fallback.
        /// </summary>
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static PDFVersion VERSION_OTHER;

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static PDFVersion VERSION_1_4;

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static PDFVersion VERSION_1_0;

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static PDFVersion VERSION_1_1;

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static PDFVersion VERSION_1_2;

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static PDFVersion VERSION_1_3;

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static PDFVersion VERSION_1_5;

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static PDFVersion VERSION_1_6;

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static PDFVersion VERSION_1_7;

        /// <summary>
        /// Keys are the exact indicator strings. No trimming or normalizing is done, so "1.4 " or
        /// "1.40" find nothing and map to VERSION_OTHER. A null indicator also finds no entry.
        /// </summary>
        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        private static HashMap versionsByIndicator;

        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private string versionInd;

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Modifiers(Modifiers.Static | Modifiers.Final)]
        [LineNumberTable(new byte[] { 159, 178, 113 })]
        internal static PDFVersion ParseVersion(string indicator)
        {
            // The map holds only PDFVersion values, so the cast matches every stored entry. get
            // returns null for an absent key.
            PDFVersion version = (PDFVersion)versionsByIndicator.get(indicator);
            // Example: "1.6" returns VERSION_1_6, while "2.0" is not a key and returns
            // VERSION_OTHER.
            return version != null ? version : VERSION_OTHER;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(47)]
        internal virtual int GetMinorVersion()
        {
            // Subtracting 48, the character code of '0', turns the character after the dot into
            // its digit. For "1.5", charAt(2) is '5' (code 53), and 53 - 48 gives 5.
            return String.instancehelper_charAt(this.versionInd, 2) - 48;
        }

        /// <summary>Returns the standard version indicator string e.g.</summary>
        /// <remarks>Returns the standard version indicator string e.g. "1.0".</remarks>
        /// <returns>the standard version indicator string e.g. "1.0".</returns>
        public virtual string getVersionInd()
        {
            return this.versionInd;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 184, 104, 103 })]
        private PDFVersion(string indicator)
        {
            // Private, so the static fields are the only instances.
            this.versionInd = indicator;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(58)]
        public override string toString()
        {
            // Example: VERSION_1_4 prints as "PDFVersion [1.4]".
            return "PDFVersion [" + this.versionInd + "]";
        }

        [LineNumberTable(new byte[] { 159, 155, 111, 111, 111, 111, 111, 111, 111, 111, 143, 138, 122, 122, 122, 122, 122, 122, 122, 122 })]
        static PDFVersion()
        {
            VERSION_1_0 = new PDFVersion("1.0");
            VERSION_1_1 = new PDFVersion("1.1");
            VERSION_1_2 = new PDFVersion("1.2");
            VERSION_1_3 = new PDFVersion("1.3");
            VERSION_1_4 = new PDFVersion("1.4");
            VERSION_1_5 = new PDFVersion("1.5");
            VERSION_1_6 = new PDFVersion("1.6");
            VERSION_1_7 = new PDFVersion("1.7");
            VERSION_OTHER = new PDFVersion("Other");
            // The map is filled only after all instances exist, so each put reads a field that is
            // already set.
            versionsByIndicator = new HashMap();
            versionsByIndicator.put(VERSION_1_0.versionInd, VERSION_1_0);
            versionsByIndicator.put(VERSION_1_1.versionInd, VERSION_1_1);
            versionsByIndicator.put(VERSION_1_2.versionInd, VERSION_1_2);
            versionsByIndicator.put(VERSION_1_3.versionInd, VERSION_1_3);
            versionsByIndicator.put(VERSION_1_4.versionInd, VERSION_1_4);
            versionsByIndicator.put(VERSION_1_5.versionInd, VERSION_1_5);
            versionsByIndicator.put(VERSION_1_6.versionInd, VERSION_1_6);
            versionsByIndicator.put(VERSION_1_7.versionInd, VERSION_1_7);
        }
    }
}
