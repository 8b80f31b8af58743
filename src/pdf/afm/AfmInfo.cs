/*
 * Collects font metrics. Raw keyed values go into a map through setValue, and per-code widths and
 * character sequences are filled in one code at a time through setCharInfo. LoadMetrics has to run
 * after the values are stored, because it copies the ascender, descender, font name, family and
 * weight into fields and derives the bold, roman, regular and italic flags from them; until then
 * those fields keep their defaults. Widths are kept two ways: by code, in an array that starts
 * with 256 slots of 550 and grows, and by glyph name, in a map. The debug flag that gates logging
 * is read once, when the class is initialised.
 */
namespace com.fenbebex.pdf.afm
{

    [global::IKVM.Attributes.SourceFile("SourceFile")]
    public class AfmInfo : global::java.lang.Object
    {


        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
        private static global::com.fenbebex.util.logging.Log log;

        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
        private static bool debugEnabled;

        /// <summary>
        /// Holds raw values from setValue; getNumber and getString cast entries taken from here, so
        /// a key stored with the wrong type throws when it is read back.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
        private global::java.util.HashMap values;

        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
        private string afmFilename;

        /// <summary>
        /// Lower-cased once so that the filename prefix tests in setCharInfo ignore case.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
        private string lowerFilename;

        private string fontName;

        private string fontFamily;

        private string weight;

        private float ascent;

        private float descent;

        private bool bold;

        private bool roman;

        private bool regular;

        private bool italic;

        /// <summary>
        /// Indexed by character code; a slot stays null unless setCharInfo finds characters for the
        /// glyph name or stores the empty placeholder for a symbol-named file.
        /// </summary>
        private global::com.fenbebex.pdf.CharacterSeq[] characterMap;

        /// <summary>
        /// Indexed by character code and always the same length as characterMap, because both
        /// arrays start at 256 and grow together; every slot holds a width.
        /// </summary>
        private global::java.lang.Integer[] charWidths;

        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
        private global::java.util.HashMap widthsByName;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        public static void ResetAfmStaticState()
        {
        }

        public virtual float getAscent()
        {
            return ascent;
        }

        [global::IKVM.Attributes.LineNumberTable(new byte[]
        {
            95, 112
        })]
        public virtual global::java.lang.Integer getCharWidth(int i)
        {
            // Codes outside the array, including negative ones, give null, while codes inside it
            // that were never set give 550.
            if (i < 0 || i >= charWidths.Length)
                return null;
            return charWidths[i];
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(134)]
        public virtual global::com.fenbebex.pdf.CharacterSeq[] getCharacterMap()
        {
            // A shallow copy: callers can replace slots without affecting this object, but the
            // CharacterSeq entries themselves are shared.
            return (global::com.fenbebex.pdf.CharacterSeq[])characterMap.Clone();
        }

        public virtual float getDescent()
        {
            return descent;
        }

        public virtual bool isWeightBold()
        {
            return bold;
        }

        public virtual bool isWeightItalic()
        {
            return italic;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[]
        {
            159, 186, 232, 49,
            235, 71, 107, 171,
            112, 112, 171, 103,
            108, 117
        })]
        internal AfmInfo(string r)
        {
            values = new global::java.util.HashMap();
            // Defaults that stay in place when LoadMetrics finds no Ascender or Descender value.
            ascent = 750f;
            descent = 250f;
            // Both arrays start with 256 slots, one for each single-byte code, and setCharInfo
            // grows them for higher codes.
            characterMap = new global::com.fenbebex.pdf.CharacterSeq[256];
            charWidths = new global::java.lang.Integer[256];
            widthsByName = new global::java.util.HashMap();
            afmFilename = r;
            lowerFilename = global::java.lang.String.instancehelper_toLowerCase(r);
            // Every slot shares one Integer object holding 550, so a code that never went through
            // setCharInfo still reports 550.
            global::java.util.Arrays.fill(charWidths, new global::java.lang.Integer(550));
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[]
        {
            5, 140, 111, 108,
            143, 113, 104, 127,
            24, 171, 113, 104,
            127, 24, 172, 113,
            107, 108, 116, 116,
            116, 159, 16
        })]
        internal virtual void LoadMetrics()
        {
            // A missing key leaves the constructor default in place; a value of any Number type is
            // taken as a float.
            global::java.lang.Number number = getNumber("Ascender");
            if (number != null)
            {
                ascent = number.floatValue();
            }

            number = getNumber("Descender");
            if (number != null)
            {
                descent = number.floatValue();
            }

            fontName = getString("FontName");
            // A missing FontName becomes "Unknown", so fontName is never null after this point.
            if (fontName == null)
            {
                if (debugEnabled)
                {
                    global::com.fenbebex.pdf.afm.AfmInfo.log.debug(new global::java.lang.StringBuilder().append("No FontName set on AFMInfo derived from file [").append(afmFilename).append(']').toString());
                }

                fontName = "Unknown";
            }

            fontFamily = getString("FamilyName");
            if (fontFamily == null)
            {
                if (debugEnabled)
                {
                    global::com.fenbebex.pdf.afm.AfmInfo.log.debug(new global::java.lang.StringBuilder().append("No FontFamily set on AFMInfo derived from file, falling back to using FontName [").append(afmFilename).append(']').toString());
                }

                // Falls back to the font name, which is already non-null here.
                fontFamily = fontName;
            }

            weight = getString("Weight");
            // With no Weight value the four flags are left untouched, which means false on a fresh
            // object, and ItalicAngle is not read.
            if (weight != null)
            {
                // The flags are substring tests on the lower-cased weight, so "SemiBold" sets
                // bold, and "Bold Italic" sets both bold and italic.
                string s = global::java.lang.String.instancehelper_toLowerCase(weight);
                bold = global::java.lang.String.instancehelper_indexOf(s, "bold") > -1;
                roman = global::java.lang.String.instancehelper_indexOf(s, "roman") > -1;
                regular = global::java.lang.String.instancehelper_indexOf(s, "regular") > -1;
                number = getNumber("ItalicAngle");
                // Italic when ItalicAngle rounds to a non-zero value or the weight contains
                // "italic": an angle of -12 gives italic, while -0.4 rounds to 0 and counts only
                // if the weight says italic.
                italic = ((number == null || global::java.lang.Math.round(number.floatValue()) == 0) && global::java.lang.String.instancehelper_indexOf(s, "italic") <= -1 ? 0 : 1) != 0;
            }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[]
        {
            127, 106, 105, 117,
            135, 105, 112, 117,
            167, 135, 103, 103,
            227, 74, 127, 23,
            175, 174, 169, 110
        })]
        public virtual void setCharInfo(int code, int width, string str)
        {

            // Both arrays grow to code + 1 slots, so code 300 gives 301. Old entries are copied
            // over. New width slots get 550 and new map slots stay null. Negative codes never
            // trigger growth.
            if (code >= characterMap.Length)
            {
                global::com.fenbebex.pdf.CharacterSeq[] csarr = new global::com.fenbebex.pdf.CharacterSeq[code + 1];

                IKVM.Runtime.ByteCodeHelper.arraycopy(characterMap, 0, csarr, 0, characterMap.Length);
                characterMap = csarr;

                global::java.lang.Integer[] intg = new global::java.lang.Integer[code + 1];
                global::java.util.Arrays.fill(intg, new global::java.lang.Integer(550));

                IKVM.Runtime.ByteCodeHelper.arraycopy_fast(charWidths, 0, intg, 0, charWidths.Length);
                charWidths = intg;
            }

            global::java.lang.Integer integer = new global::java.lang.Integer(width);
            // A negative code skips the array writes but still records its width by name below.
            if (code > -1)
            {
                // When the name has no default characters, only files whose lower-cased name
                // starts with "sy", "wing" or "zd" get the shared empty sequence; for any other
                // file the slot keeps whatever it held before.
                char[] charr = global::com.fenbebex.pdf.FontMapping.getDefaultCharactersForName(str);
                if (charr == null)
                {
                    if (global::java.lang.String.instancehelper_startsWith(lowerFilename, "sy") || global::java.lang.String.instancehelper_startsWith(lowerFilename, "wing") || global::java.lang.String.instancehelper_startsWith(lowerFilename, "zd"))
                    {
                        characterMap[code] = global::com.fenbebex.pdf.FontMapping.EMPTY_CHAR_SEQ;
                    }
                }
                else
                {
                    // Wraps the returned array without copying it.
                    characterMap[code] = new global::com.fenbebex.pdf.CharacterSeq(charr);
                }

                charWidths[code] = integer;
            }

            // A repeated glyph name overwrites its earlier width.
            widthsByName.put(str, integer);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[]
        {
            160, 110, 110
        })]
        public virtual void setValue(string str, object obj)
        {
            // A later call with the same key replaces the earlier value.
            values.put(str, obj);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(232)]
        public virtual global::java.lang.Number getNumber(string str)
        {
            // Returns null for an absent key; a stored value that is not a Number throws on the
            // cast.
            return (global::java.lang.Number)values.get(str);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(236)]
        public virtual string getString(string str)
        {
            // Same lookup as getNumber, but cast to string.
            return (string)values.get(str);
        }

        public virtual string getFontFamily()
        {
            return fontFamily;
        }

        public virtual string getFontName()
        {
            return fontName;
        }

        public virtual string getWeight()
        {
            return weight;
        }

        public virtual bool isWeightRegular()
        {
            return regular;
        }

        public virtual bool isWeightRoman()
        {
            return roman;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(141)]
        public virtual global::java.util.List getCharacterWidths()
        {
            // Arrays.asList gives a fixed-size list backed by charWidths, so set calls on it write
            // into this object's widths until setCharInfo replaces the array.
            return global::java.util.Arrays.asList(charWidths);
        }

        [global::IKVM.Attributes.LineNumberTable(150)]
        public virtual int getCharWidthsCnt()
        {
            // Counts every slot, at least 256, not just the codes that were set.
            return charWidths.Length;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(160)]
        public virtual global::java.lang.Integer getCharWidthByName(string str)
        {
            return (global::java.lang.Integer)widthsByName.get(str);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(164)]
        public virtual global::java.util.Collection getDefinedCharacterNames()
        {
            // A live view of the name map's keys: it shows later setCharInfo calls, and removing a
            // name from it removes that width.
            return widthsByName.keySet();
        }

        public virtual string getAfmFilename()
        {
            return afmFilename;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(220)]
        public virtual global::java.util.Set getKeySet()
        {
            // A live view of the keys stored through setValue.
            return values.keySet();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(228)]
        public virtual object getValue(string str)
        {
            return values.get(str);
        }

        [global::IKVM.Attributes.LineNumberTable(new byte[]
        {
            159, 159, 111
        })]
        static AfmInfo()
        {
            global::com.fenbebex.pdf.afm.AfmInfo.log = global::com.fenbebex.util.logging.LoggingRegistry.getLog(global::ikvm.@internal.ClassLiteral<global::com.fenbebex.pdf.afm.AfmInfo>.Value);
            // Read once when the class is initialised; later changes to the log level are not seen
            // through this flag.
            global::com.fenbebex.pdf.afm.AfmInfo.debugEnabled = global::com.fenbebex.pdf.afm.AfmInfo.log.isDebugEnabled();
        }
    }

}
