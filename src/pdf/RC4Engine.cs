/*
 * Implements the RC4 stream cipher one byte at a time. reset runs the key schedule over a 256-byte
 * state permutation. cryptByte advances two indices, swaps two state entries and XORs the input
 * with the resulting keystream byte. Encryption and decryption are the same XOR, so one method
 * serves both directions. Each static helper builds a freshly keyed engine, so every call starts
 * at the beginning of the keystream, and applies it to a byte array, a string or a wrapped stream.
 */
using System.Runtime.CompilerServices;

using IKVM.Attributes;
using IKVM.Runtime;

using java.io;
using java.lang;

namespace com.fenbebex.pdf
{
    [SourceFile("SourceFile")]
    public class RC4Engine : java.lang.Object
    {
        /// <summary>
        /// Permutation of 0 to 255 held as unsigned bytes, so sums of entries are never negative
        /// before the &amp; 255.
        /// </summary>
        private byte[] state;

        private int indexI;

        private int indexJ;

        [LineNumberTable(new byte[]
        {
            41, 103, 120, 105, 48, 198
        })]
        [Modifiers(Modifiers.Static | Modifiers.Final)]
        internal static byte[] CryptBytes(byte[] key, byte[] data)
        {
            // All bytes pass in order through one engine, so the output equals processing the
            // array as a single stream.
            RC4Engine rC4Engine = new RC4Engine(key);
            ByteArrayOutputStream byteArrayOutputStream = new ByteArrayOutputStream(ByteCodeHelper.d2i(data.Length * 1.5d));
            for (int i = 0; i < data.Length; i++)
            {
                byteArrayOutputStream.write(rC4Engine.cryptByte(data[i]));
            }
            return byteArrayOutputStream.toByteArray();
        }

        [LineNumberTable(new byte[]
        {
            159, 106, 100, 116, 191, 1,
            110, 122, 174
        })]
        public virtual byte cryptByte(byte b)
        {
            var input = b;
            // i advances by one and j by S[i], both modulo 256 via & 255; after S[i] and S[j] are
            // swapped, the keystream byte is S[(S[i] + S[j]) mod 256].
            this.indexI = this.indexI + 1 & 255;
            this.indexJ = this.indexJ + state[this.indexI] & 255;
            var swap = this.state[this.indexI];
            this.state[this.indexI] = this.state[this.indexJ];
            this.state[this.indexJ] = swap;
            return (byte)(input ^ this.state[this.state[this.indexI] + this.state[this.indexJ] & 255] & 255);
        }

        [LineNumberTable(new byte[]
        {
            67, 232, 159, 156, 240, 160,
            101, 103
        })]
        private RC4Engine(byte[] key)
        {
            this.state = new byte[256];
            reset(key);
        }

        [LineNumberTable(new byte[]
        {
            17, 103, 109, 55, 166
        })]
        [Modifiers(Modifiers.Static | Modifiers.Final)]
        internal static void CryptStringInto(byte[] key, string text, StringBuffer output)
        {
            RC4Engine rC4Engine = new RC4Engine(key);
            for (int i = 0; i < text.Length; i++)
            {
                output.append((char)(sbyte)rC4Engine.cryptByte((byte)text[i]));
            }
        }

        [LineNumberTable(new byte[]
        {
            73, 146, 106, 42, 198, 98,
            98, 163, 108, 150, 107, 113,
            106, 239, 58, 235, 72
        })]
        public virtual void reset(byte[] barr)
        {
            // Both indices restart at 0, so a reset engine reproduces its keystream from the
            // start.
            this.indexJ = 0;
            this.indexI = 0;
            for (var i = 0; i < 256; i++)
            {
                state[i] = (byte)i;
            }
            var keyIndex = 0;
            var swapIndex = 0;
            var length = barr.Length;
            for (var j = 0; j < 256; j++)
            {
                // Key schedule: j accumulates key byte plus state byte modulo 256, and the key is
                // reused cyclically, so a 5-byte key is read at positions 0, 1, 2, 3, 4, 0 and so
                // on. The key must be non-empty, because barr[0] is read before the modulo.
                swapIndex = barr[keyIndex] + state[j] + swapIndex & 255;
                var swap = this.state[j];
                this.state[j] = this.state[swapIndex];
                this.state[swapIndex] = swap;
                keyIndex = (keyIndex + 1) % length;
            }
        }

        [LineNumberTable(new byte[]
        {
            159, 168, 103
        })]
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static InputStream newRC4InputStream(byte[] barr, InputStream @is)
        {
            RC4Engine rC4Engine = new RC4Engine(barr);
            return new DecryptingInputStream(@is, rC4Engine);
        }

        [LineNumberTable(new byte[]
        {
            159, 184, 103
        })]
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static OutputStream newRC4OutputStream(byte[] barr, OutputStream os)
        {
            RC4Engine rC4Engine = new RC4Engine(barr);
            return new EncryptingOutputStream(os, rC4Engine);
        }

        [LineNumberTable(new byte[]
        {
            31, 113, 104
        })]
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static string cryptString(byte[] barr, string str)
        {
            // Capacity equals the input length, since one output char is appended per input char.
            StringBuffer stringBuffer = new StringBuffer(String.instancehelper_length(str));
            RC4Engine.CryptStringInto(barr, str, stringBuffer);
            return stringBuffer.toString();
        }

        [LineNumberTable(111)]
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static RC4Engine instance(byte[] barr)
        {
            // Returns a new engine, so the caller can drive cryptByte and reset directly.
            return new RC4Engine(barr);
        }
    }
}
