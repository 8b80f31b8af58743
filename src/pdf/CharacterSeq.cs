/*
 * Holds a char array and a count of how many of its leading chars are in use, and formats them for
 * display. One constructor uses the whole array, and the other stores whatever count it is given.
 * toString prints each char followed by its numeric code in parentheses, with commas between
 * entries, all inside braces.
 */
namespace com.fenbebex.pdf
{

    [global::IKVM.Attributes.SourceFile("SourceFile")]
    public class CharacterSeq : global::java.lang.Object
    {


        /// <summary>
        /// Held by reference, so writes to the caller's array show through.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Final)]
        public char[] sequence;

        /// <summary>
        /// toString reads sequence from index 0 up to this count, so the count must not exceed
        /// sequence.Length.
        /// </summary>
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Final)]
        public int seqLength;

        [global::IKVM.Attributes.LineNumberTable(new byte[]
        {
            159, 157, 104, 103,
            104
        })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CharacterSeq(char[] charr)
        {
            sequence = charr;
            // A null array throws on the Length read.
            seqLength = charr.Length;
        }

        [global::IKVM.Attributes.LineNumberTable(new byte[]
        {
            159, 162, 104, 103,
            103
        })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CharacterSeq(char[] charr, int i)
        {
            sequence = charr;
            seqLength = i;
        }

        [global::IKVM.Attributes.LineNumberTable(new byte[]
        {
            159, 168, 142, 107,
            107, 111, 105, 111,
            105, 233, 59, 230,
            72, 111, 137
        })]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string toString()
        {
            // An empty sequence returns early, so the comma removal below never runs on a bare
            // "{".
            if (seqLength == 0)
                return "{}";
            global::java.lang.StringBuffer stringBuffer = new global::java.lang.StringBuffer("{");
            int num = 0;
            while (num < seqLength)
            {
                stringBuffer.append(sequence[num]);
                stringBuffer.append('(');
                stringBuffer.append((int)sequence[num]);
                stringBuffer.append(')');
                stringBuffer.append(',');
                num++;
            }

            // Drops the comma after the last entry; for the chars 'A','B' the result is
            // {A(65),B(66)}.
            stringBuffer.deleteCharAt(stringBuffer.length() - 1);
            stringBuffer.append('}');
            return stringBuffer.toString();
        }
    }

}
