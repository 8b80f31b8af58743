/*
 * Reports lexical failures as a java.lang.Error that carries a numeric code. The detailed
 * constructor builds its message with LexicalError, which passes both the offending character and
 * the text read before it through addEscapes, so control and non-ASCII characters print as
 * readable escapes. The reason code ends up in ErrorCode in every constructor that takes one.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using ikvm.@internal;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;

namespace com.fenbebex.pdf.afm
{
    [SourceFile("SourceFile")]
    [Serializable]
    public class TokenMgrError : java.lang.Error
    {
        /// <summary>
        /// Stores i in ErrorCode and hands str unchanged to the base Error as the message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 76, 105, 103 })]
        public TokenMgrError(string str, int i) : base(str)
        {
            this.ErrorCode = i;
        }

        /// <summary>
        /// Lexical error at a position, with the text read so far and the character that fit no
        /// token (or end of input).
        /// </summary>
        public TokenMgrError(bool eofSeen, int lexState, int errorLine, int errorColumn, string errorAfter, char curChar, int reason) : this(LexicalError(eofSeen, lexState, errorLine, errorColumn, errorAfter, curChar), reason)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(98)]
        protected internal static string LexicalError(bool eofSeen, int lexState, int errorLine, int errorColumn, string errorAfter, char curChar)
        {
            // num is 0 exactly when end of input was seen; in that case the character is printed
            // as <EOF> and curChar is ignored.
            int num = !eofSeen ? 1 : 0;
            int num2 = curChar;
            return new StringBuilder().append("Lexical error at line ").append(errorLine).append(", column ").append(errorColumn).append(".  Encountered: ").append((num == 0) ? "<EOF> " : new StringBuilder().append("\"").append(addEscapes(java.lang.String.valueOf((char)num2))).append("\"").append(" (").append(num2).append("), ").ToString()).append("after : \"").append(addEscapes(errorAfter)).append("\"").ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]
        {
            159, 183, 134, 110, 191, 61, 133, 108,
            133, 108, 133, 108, 133, 108, 133, 108,
            133, 108, 133, 108, 133, 108, 133, 108,
            133, 114, 127, 3, 127, 21, 98, 232,
            30, 233, 103
        })]
        [Modifiers(Modifiers.Protected | Modifiers.Static | Modifiers.Final)]
        protected internal static string addEscapes(string str)
        {
            // Each character is either copied or replaced by a Java-style escape; the nested tests
            // act as a switch over nine special characters.
            StringBuffer stringBuffer = new StringBuffer();
            for (int i = 0; i < str.Length; i++)
            {
                char c = str[i];
                // NUL characters are left out of the output entirely rather than escaped.
                if (c != '\0')
                {
                    if (c != '\b')
                    {
                        if (c != '\t')
                        {
                            if (c != '\n')
                            {
                                if (c != '\f')
                                {
                                    if (c != '\r')
                                    {
                                        if (c != '"')
                                        {
                                            if (c != '\'')
                                            {
                                                if (c != '\\')
                                                {
                                                    char c2 = str[i];
                                                    int num = c2;
                                                    if (c2 < ' ' || num > 126)
                                                    {
                                                        string str2 = new StringBuilder().append("0000").append(Integer.toString(num, 16)).ToString();
                                                        stringBuffer.append(new StringBuilder().append("\\u").append(str2.Substring(str2.Length - 4)).ToString());
                                                    }
                                                    else
                                                    {
                                                        stringBuffer.append(c2);
                                                    }
                                                }
                                                else
                                                {
                                                    stringBuffer.append("\\\\");
                                                }
                                            }
                                            else
                                            {
                                                stringBuffer.append("\\'");
                                            }
                                        }
                                        else
                                        {
                                            stringBuffer.append("\\\"");
                                        }
                                    }
                                    else
                                    {
                                        stringBuffer.append("\\r");
                                    }
                                }
                                else
                                {
                                    stringBuffer.append("\\f");
                                }
                            }
                            else
                            {
                                stringBuffer.append("\\n");
                            }
                        }
                        else
                        {
                            stringBuffer.append("\\t");
                        }
                    }
                    else
                    {
                        stringBuffer.append("\\b");
                    }
                }
            }
            return stringBuffer.ToString();
        }

        /// <summary>
        /// Adds nothing to the inherited message; it returns the text from LexicalError or from the
        /// caller as stored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(115)]
        public override string getMessage()
        {
            return base.getMessage();
        }

        /// <summary>
        /// Leaves the message null and ErrorCode at 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 72, 102 })]
        public TokenMgrError()
        {
        }

        /// <summary>
        /// Called by .NET deserialization; it defers entirely to the base constructor.
        /// </summary>
        [HideFromJava]
        protected TokenMgrError(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// Numeric reason for the error. Only the (string, int) constructor sets it, and the
        /// detailed constructor routes through that one.
        /// </summary>
        internal int ErrorCode;
    }
}
