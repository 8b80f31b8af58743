/*
 * Turns a PDF date string into a java.util.Date by rewriting it into text SimpleDateFormat can
 * read and building a pattern to match. An optional "D:" prefix is dropped, and then the text is
 * examined for a '-' or '+' zone sign. Without a sign, the digit pattern is cut to the text's
 * length. With one, the sign becomes a GMT offset and the pattern gains a zone field. If that
 * parse fails, a second layout with weekday and month names is tried on the untouched input;
 * unparseable input and rejected patterns end in a ParseException.
 */
using java.lang;
using System.Runtime.CompilerServices;
using com.fenbebex.util.logging;
using IKVM.Attributes;
using ikvm.@internal;
using java.io;
using java.text;
using java.util;

namespace com.fenbebex.pdf
{
    [SourceFile("SourceFile")]
    public class PDFDateParser : java.lang.Object
    {
        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        private static Log log;

        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        private static bool debugEnabled;

        [LineNumberTable(new byte[]
        {
            12, 98, 166, 109, 200, 105,
            173, 103, 185, 112, 127, 10,
            255, 15, 72, 147, 116, 106,
            102, 108, 107, 102, 108, 107,
            102, 139, 233, 53, 235, 79,
            135, 109, 157, 255, 3, 69,
            162, 214, 245, 61, 129, 189,
            127, 11, 116, 97, 127, 12
        })]
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        [Throws(new[]
        {
            "java.text.ParseException"
        })]
        public static Date parseDateString(string str)
        {
            var text = str;
            // Pattern for fourteen digits of year, month, day, hour, minute and second, shortened
            // below to fit shorter input.
            var pattern = "yyyyMMddHHmmss";
            if (String.instancehelper_startsWith(text, "D:"))
            {
                text = String.instancehelper_substring(text, 2);
            }
            // 45 is '-' and 43 is '+'; '-' is searched first, so its position wins whenever it
            // appears, even if a '+' is also present.
            var zoneIndex = String.instancehelper_indexOf(text, 45);
            if (zoneIndex < 0)
            {
                zoneIndex = String.instancehelper_indexOf(text, 43);
            }
            if (zoneIndex < 0)
            {
                // With no zone sign the pattern is cut to the text's length, so an eight-character
                // text parses as yyyyMMdd and a twelve-character one as yyyyMMddHHmm.
                pattern = String.instancehelper_substring(
                    pattern, 0,
                    Math.min(String.instancehelper_length(pattern), String.instancehelper_length(text)));
                // A trailing Z is replaced by " GMT", and the pattern loses its last character and
                // gains " z", so the zone parses as GMT.
                if (String.instancehelper_endsWith(text, "Z"))
                {
                    text = new StringBuilder().append(String.instancehelper_substring(text, 0,
                        String.instancehelper_length(text) - 1)).append(" GMT").toString();
                    pattern = new StringBuilder().append(String.instancehelper_substring(
                        pattern, 0, String.instancehelper_length(pattern) - 1)).append(" z")
                        .toString();
                }
            }
            else
            {
                // Each '-' or '+' becomes " GMT-" or " GMT+", and each apostrophe (39) becomes
                // ':', so an offset written as hours, apostrophe, minutes turns into a GMT-offset
                // form.
                var buffer = new StringBuffer(String.instancehelper_length(text) * 2);
                for (var i = 0; i < String.instancehelper_length(text); i++)
                {
                    var ch = String.instancehelper_charAt(text, i);
                    if (ch == 45)
                    {
                        buffer.append(" GMT");
                        buffer.append('-');
                    }
                    else
                    {
                        if (ch == 43)
                        {
                            buffer.append(" GMT");
                            buffer.append('+');
                        }
                        else
                        {
                            if (ch == 39)
                            {
                                buffer.append(':');
                            }
                            else
                            {
                                buffer.append(ch);
                            }
                        }
                    }
                }
                text = buffer.toString();
                // The pattern keeps as many digit fields as precede the sign, capped at all
                // fourteen: a sign at index 12 gives "yyyyMMddHHmm z".
                if (zoneIndex >= String.instancehelper_length("yyyyMMddHHmmss"))
                {
                    pattern = new StringBuilder().append(pattern).append(" z").toString();
                }
                else
                {
                    pattern = new StringBuilder().append(String.instancehelper_substring(pattern, 0, zoneIndex))
                        .append(" z").toString();
                }
            }
            Date date;
            try
            {
                try
                {
                    // If this parse fails, the second layout is applied to the original str,
                    // prefix and all; a ParseException from that second attempt is not caught here
                    // and reaches the caller.
                    date = new SimpleDateFormat(pattern).parse(text);
                }
                catch (ParseException)
                {
                    date = new SimpleDateFormat(
                            "E, MMMM d, y hh:mm:ss a").parse(str);
                }
                // A null result is turned into a ParseException, so callers never get null back.
                if (date == null)
                {
                    var message = new StringBuilder().append("PDF date not parseable: ").append(str).toString();
                    throw new ParseException(message, 0);
                }
                return date;
            }
            catch (IllegalArgumentException)
            {
                // An IllegalArgumentException, such as SimpleDateFormat raises for a pattern it
                // rejects, is only logged at debug level; control then falls through to the
                // ParseException below.
                if (debugEnabled)
                {
                    log.debug(new StringBuilder()
                        .append("Probably invalid date format string: ").append(text).toString());
                }
            }
            var message2 = new StringBuilder().append("PDF date not parseable: ").append(str).toString();
            throw new ParseException(message2, 0);
        }

        /// <summary>
        /// Private constructor: the class is used only through its static method.
        /// </summary>
        [LineNumberTable(49)]
        private PDFDateParser()
        {
        }

        [LineNumberTable(new byte[]
        {
            159, 169, 111
        })]
        static PDFDateParser()
        {
            log = LoggingRegistry.getLog(ClassLiteral<PDFDateParser>.Value);
            debugEnabled = log.isDebugEnabled();
        }
    }
}
