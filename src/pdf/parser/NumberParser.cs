/*
 * Reads a PDF numeric token byte by byte and returns it as an Integer, Long, Float or Double, or
 * null if the bytes do not form a number. An optional leading sign, digits, one decimal point and
 * an 'e' exponent (parsed by a recursive call) are accepted. The byte that ends the token is
 * pushed back onto the reader.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace com.fenbebex.pdf.parser {
    [SourceFile("SourceFile")]
    [Modifiers(Modifiers.Super | Modifiers.Synchronized)]
    internal sealed class NumberParser : java.lang.Object {
        [Throws(new String[] {"java.lang.NumberFormatException","java.io.IOException"})]
        [LineNumberTable(new byte[] { 
            159, 166, 226, 69, 99, 130, 102, 167, 227, 69, 105, 223, 160, 153, 103, 107, 165, 191, 
            7, 101, 98, 102, 229, 76, 109, 110, 102, 229, 69, 101, 143, 215, 114, 118, 162, 194, 
            225, 69, 98, 104, 105, 124, 169, 183, 184, 162, 104, 159, 4
         })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static java.lang.Number Parse(MarkableByteReader reader) {
            int sign = 0;
            long mantissa = 0L;
            bool seenPoint = false;
            double exponent = 0.0;
            float divisor = 1f;
            int count = 0;
            try {
                while (true) {
                    // The sbyte cast makes bytes of 128 and above negative, so they never match a
                    // sign, digit or letter test.
                    int ch = (sbyte) reader.ReadByte();
                    if (ch == '+' || ch == '-') {
                        // A sign is only allowed before any digit or point, so "1-2" and "--1"
                        // both give null.
                        if (sign != 0 || count != 0) {
                            return null;
                        }
                        sign = ch != '+' ? -1 : 1;
                    } else if (ch == '.') {
                        if (seenPoint) {
                            return null;
                        }
                        seenPoint = true;
                        count++;
                    } else if (ch >= '0' && ch <= '9') {
                        // For example, "-12.5" gives mantissa 125 and divisor 10 here, then Float
                        // -12.5 at the end.
                        mantissa = (mantissa * 10L) + (ch - '0');
                        if (seenPoint) {
                            divisor *= 10f;
                        }
                        count++;
                    } else if (ch == 'e' || ch == 'E') {
                        // An exponent needs at least one mantissa character first, so a leading
                        // "e5" gives null.
                        if (count <= 0) {
                            return null;
                        }
                        // The nested call consumes the exponent digits and pushes back its
                        // terminator, so the next pass of this loop reads that byte again and
                        // stops.
                        java.lang.Number exponentValue = Parse(reader);
                        if (exponentValue == null) {
                            return null;
                        }
                        exponent = exponentValue.doubleValue();
                    } else {
                        if (!PdfObjectParser.IsDelimiter(ch) && !PdfObjectParser.IsWhitespace(ch)) {
                            return null;
                        }
                        // Rewinding leaves the delimiter or whitespace for the caller's next
                        // token.
                        reader.Rewind(1);
                        break;
                    }
                }
            } catch (java.io.EOFException) {
            }

            // Catches input that ended before any digit or point was read, such as an empty stream
            // or a lone sign.
            if (count <= 0) {
                return null;
            }

            long signedMantissa = sign != -1 ? mantissa : -mantissa;
            java.lang.Number result;
            // Any digit after the point makes the result a Float.
            if (divisor > 1f) {
                result = new java.lang.Float((float) (signedMantissa / divisor));
            } else if (mantissa > 2147483647L) {
                result = new java.lang.Long(signedMantissa);
            } else {
                result = new java.lang.Integer((int) signedMantissa);
            }

            // For "1e2", the Integer 1 is scaled to Double 100.0. An exponent of zero leaves the
            // type unchanged.
            if (exponent != 0.0) {
                result = new java.lang.Double(result.doubleValue() * java.lang.Math.pow(10d, exponent));
            }

            return result;
        }

        /// <summary>
        /// Private so the class is only used through its static Parse.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable((ushort) 13)]
        private NumberParser() {
        }
    }
}
