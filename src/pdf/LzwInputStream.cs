/*
 * Decodes LZW-compressed bytes and serves the result as an ordinary input stream. The constructor
 * drains the whole source into a byte array and decodes it at once, so every read is answered from
 * the decoded buffer and none touches the source. Decode pulls variable-width codes through
 * ReadCode, builds the string table through ResetTable, AddTableEntry and AddStringWithByte, and
 * writes each code's string to an output buffer. The code width follows the table size from 9 up
 * to 12 bits, and codes 256 and 257 act as the clear and end markers.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Runtime;
using IKVM.Attributes;
using ikvm.@internal;
using com.fenbebex.util.logging;
using java.io;
using java.lang;

namespace com.fenbebex.pdf
{
    [Modifiers(Modifiers.Super)]
    [SourceFile("SourceFile")]
    internal sealed class LzwInputStream : FilterInputStream
    {
        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        private static Log log;

        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        private static bool debugEnabled;

        /// <summary>
        /// Entire compressed source, read in full by the constructor before decoding.
        /// </summary>
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private byte[] input;

        /// <summary>
        /// Decoded output; only its first decodedLength bytes are handed out, never by
        /// decoded.Length.
        /// </summary>
        private byte[] decoded;

        private int decodedLength;

        /// <summary>
        /// Next index of decoded to return; reads report -1 once it equals decodedLength.
        /// </summary>
        private int position;

        private byte[][] table;

        /// <summary>
        /// Next free code number; ResetTable starts it at 258 because 256 and 257 carry no strings.
        /// </summary>
        private int tableSize;

        private int codeLength;

        private int inputPosition;

        /// <summary>
        /// Unread bits sit in the low bitCount bits; older bits shift off the top, which does no
        /// harm because ReadCode masks every result.
        /// </summary>
        private int bitBuffer;

        private int bitCount;

        /// <summary>
        /// Masks for widths 9 to 12 bits, indexed by codeLength minus 9.
        /// </summary>
        private static int[] codeMasks;

        [LineNumberTable(new byte[]
        {
            92, 144, 106, 110, 12, 230,
            69, 107, 104
        })]
        public void ResetTable()
        {
            // A fresh 8192-slot table: entries 0 to 255 are the single bytes, 256 and 257 stay
            // empty, and new entries begin at 258 with 9-bit codes.
            this.table = new byte[8192][];
            for (var i = 0; i < 256; i++)
            {
                this.table[i] = new byte[1];
                this.table[i][0] = (byte)i;
            }
            this.tableSize = 258;
            this.codeLength = 9;
        }

        [LineNumberTable(new byte[]
        {
            159, 103, 100, 99, 127, 17,
            136, 99, 105, 106, 132, 103
        })]
        public void AddStringWithByte(byte[] oldString, byte value)
        {
            // A null previous string is treated as empty, so the table still gains an entry (just
            // the one byte) and later code numbers keep their positions.
            if (oldString == null)
            {
                if (debugEnabled)
                {
                    StringBuilder stringBuilder = new StringBuilder().append("Null old string encountered, table index ");
                    var index = this.tableSize;
                    log.debug(stringBuilder.append(index).toString());
                }
                oldString = new byte[0];
            }
            var length = oldString.Length;
            var array = new byte[length + 1];
            Array.Copy(oldString, 0, array, 0, length);
            array[length] = (byte)(sbyte)value;
            AddTableEntry(array);
        }

        [LineNumberTable(new byte[]
        {
            125, 155, 109, 106, 109, 106,
            109, 136
        })]
        public void AddTableEntry(byte[] entry)
        {
            // Once all 8192 slots are used, further entries are dropped and the width stays at 12
            // bits.
            if (this.tableSize >= this.table.Length)
            {
                return;
            }
            this.table[this.tableSize++] = entry;
            // Widths switch one entry before each power of two (511, 1023, 2047): after the entry
            // at index 510 is stored, tableSize is 511 and the next code is read with 10 bits.
            if (this.tableSize == 511)
            {
                this.codeLength = 10;
                return;
            }
            if (this.tableSize == 1023)
            {
                this.codeLength = 11;
                return;
            }
            if (this.tableSize == 2047)
            {
                this.codeLength = 12;
            }
        }

        [LineNumberTable(new byte[]
        {
            160, 91, 127, 10, 142, 110,
            127, 10, 174, 159, 9, 147,
            122, 129
        })]
        public int ReadCode()
        {
            // One byte is always pulled, and a second only if the bits are still fewer than the
            // width; fewer than 8 bits ever carry over, so two bytes always cover a 12-bit code.
            try
            {
                this.bitBuffer = this.bitBuffer << 8 | this.input[this.inputPosition++];
                this.bitCount += 8;
                if (this.bitCount < this.codeLength)
                {
                    this.bitBuffer = this.bitBuffer << 8 | this.input[this.inputPosition++];
                    this.bitCount += 8;
                }
                // Example at 9 bits from a fresh start: two bytes give 16 bits, the code is taken
                // by shifting 7 and masking with 511, and 7 bits carry over; the next call adds
                // one byte for 15 bits, shifts by 6 and keeps 6.
                var code = this.bitBuffer >> this.bitCount - this.codeLength & codeMasks[this.codeLength - 9];
                this.bitCount -= this.codeLength;
                return code;
            }
            catch (System.Exception ex) when (ByteCodeHelper.MapException<ArrayIndexOutOfBoundsException>(ex, ByteCodeHelper.MapFlags.Unused) != null)
            {
            }
            // When the input runs out, the array index error is caught and 257, the end code, is
            // returned so Decode stops; a partial last code is dropped.
            return 257;
        }

        [LineNumberTable(new byte[]
        {
            159, 95, 132, 99, 105, 106,
            132
        })]
        public byte[] AppendByte(byte[] source, byte value)
        {
            // Builds a new array one longer than source with value at the end; source itself stays
            // unchanged, which matters because it is still a live table entry.
            var b = (int)(sbyte)value;
            var length = source.Length;
            var array = new byte[length + 1];
            Array.Copy(source, 0, array, 0, length);
            array[length] = (byte)b;
            return array;
        }

        [LineNumberTable(new byte[]
        {
            29, 137, 117, 176, 102, 157,
            162, 114, 136, 102, 135, 104,
            229, 70, 105, 101, 103, 196,
            137, 105, 136, 103, 113, 199,
            105, 104, 107, 103, 103, 231,
            69, 108, 108
        })]
        [Throws(new[]
        {
            "java.io.IOException"
        })]
        private void Decode()
        {
            // Decoding runs only once; the constructor calls it and any later call returns at
            // once.
            if (this.decoded != null)
            {
                return;
            }
            // Input whose first two bytes are 0 and 1 is rejected before any table is built.
            if (this.input.Length >= 2 && this.input[0] == 0 && this.input[1] == 1)
            {
                var message = "Invalid LZW compression type -- probably TIFF";
                throw new IOException(message);
            }
            this.ResetTable();
            // The output buffer starts at 1.5 times the compressed size and grows as needed.
            var exposedByteArrayOutputStream =
                new com.fenbebex.io.ExposedByteArrayOutputStream(ByteCodeHelper.d2i(input.Length * 1.5));
            // Code whose string the next new entry extends; it is 0 until a first code has been
            // read.
            var previousCode = 0;
            while (true)
            {
                var code = this.ReadCode();
                if (code == 257)
                {
                    break;
                }
                // Clear code: the table is rebuilt and the next code is written out directly,
                // since no previous string exists yet to extend.
                if (code == 256)
                {
                    this.ResetTable();
                    code = this.ReadCode();
                    if (code == 257)
                    {
                        break;
                    }
                    var array = this.table[code];
                    // Right after a clear, a code of 258 or more has no entry yet; it produces no
                    // output and the loop reads on.
                    if (array == null)
                    {
                        continue;
                    }
                    exposedByteArrayOutputStream.write(array);
                    previousCode = code;
                }
                else if (code < this.tableSize)
                {
                    // Known code: its string is written, then the previous string plus this
                    // string's first byte becomes the next entry.
                    var array2 = this.table[code];
                    if (array2 == null)
                    {
                        continue;
                    }
                    exposedByteArrayOutputStream.write(array2);
                    this.AddStringWithByte(this.table[previousCode], array2[0]);
                    previousCode = code;
                }
                else
                {
                    // Code not yet in the table: its string must be the previous string plus that
                    // string's own first byte (previous "ab" gives "aba"), so it is built, written
                    // and added in one step.
                    var array3 = this.table[previousCode];
                    if (array3 == null)
                    {
                        continue;
                    }
                    array3 = this.AppendByte(array3, array3[0]);
                    exposedByteArrayOutputStream.write(array3);
                    this.AddTableEntry(array3);
                    previousCode = code;
                }
            }
            // Reads are bounded by the count from size(), not by the length of the array getBytes
            // returns.
            this.decoded = exposedByteArrayOutputStream.getBytes();
            this.decodedLength = exposedByteArrayOutputStream.size();
        }

        [LineNumberTable(64)]
        [Throws(new[]
        {
            "java.io.IOException"
        })]
        public override int read(byte[] buffer)
        {
            // Delegates to the three-argument read over the whole buffer.
            return read(buffer, 0, buffer.Length);
        }

        [LineNumberTable(new byte[]
        {
            159, 179, 233, 52, 199, 104,
            103, 103, 231, 71, 139, 107,
            125, 134, 108, 102
        })]
        [Throws(new[]
        {
            "java.io.IOException"
        })]
        public LzwInputStream(InputStream source) : base(source)
        {
            this.position = 0;
            this.codeLength = 9;
            this.inputPosition = 0;
            this.bitBuffer = 0;
            this.bitCount = 0;
            // The source is drained in 1024-byte chunks until read returns -1, because decoding
            // needs all of the input up front.
            var exposedByteArrayOutputStream = new com.fenbebex.io.ExposedByteArrayOutputStream(512);
            var array = new byte[1024];
            while (true)
            {
                var num = source.read(array, 0, 1024);
                if (num == -1)
                {
                    break;
                }
                exposedByteArrayOutputStream.write(array, 0, num);
            }
            exposedByteArrayOutputStream.flush();
            this.input = exposedByteArrayOutputStream.toByteArray();
            // Decoding is eager, so an IOException for bad data is thrown from the constructor
            // itself.
            this.Decode();
        }

        [Throws(new[]
        {
            "java.io.IOException"
        })]
        [LineNumberTable(new byte[]
        {
            5, 119
        })]
        public override void close()
        {
            var @in = this.@in;
            if (@in != null)
            {
                @in.close();
            }
        }

        [Throws(new[]
        {
            "java.io.IOException"
        })]
        [LineNumberTable(new byte[]
        {
            9, 112
        })]
        public override int read()
        {
            if (this.position == this.decodedLength)
            {
                return -1;
            }
            // decoded is a .NET byte array, so each value returned is 0 to 255 and never mistaken
            // for the -1 end marker.
            return this.decoded[this.position++];
        }

        [Throws(new[]
        {
            "java.io.IOException"
        })]
        [LineNumberTable(new byte[]
        {
            18, 112, 116, 116, 110
        })]
        public override int read(byte[] buffer, int offset, int count)
        {
            // Only a call made at the end returns -1; otherwise at most the remaining bytes are
            // copied, and a count of 0 returns 0.
            if (this.position == this.decodedLength)
            {
                return -1;
            }
            var num = java.lang.Math.min(count, this.decodedLength - this.position);
            Array.Copy(this.decoded, this.position, buffer, offset, num);
            this.position += num;
            return num;
        }

        [LineNumberTable(new byte[]
        {
            159, 161, 111, 239, 78
        })]
        public static void InitializeStatics()
        {
        }

        static LzwInputStream()
        {
            // The debug flag is read once, so AddStringWithByte does not see later changes to the
            // log level.
            log = LoggingRegistry.getLog(ClassLiteral<LzwInputStream>.Value);
            debugEnabled = log.isDebugEnabled();
            codeMasks = new int[]
            {
                511,
                1023,
                2047,
                4095
            };
        }
    }
}
