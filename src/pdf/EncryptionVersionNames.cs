/*
 * A string set that its constructor fills with the names "/V2", "/AESV2" and "/AESV3". Unlike the
 * two-name AES set, it also holds "/V2", so a membership test accepts all three.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Internal;
using IKVM.Runtime;
using IKVM.Attributes;
using com.fenbebex.util.logging;
using java.io;
using java.lang;
using java.text;
using java.util;

namespace com.fenbebex.pdf
{
    [Serializable]
    [SourceFile("SourceFile")]
    [InnerClass(null, Modifiers.Static)]
    internal sealed class EncryptionVersionNames : HashSet
    {
        [LineNumberTable(new byte[] { 159, 187, 104, 140, 108, 108 })]
        internal EncryptionVersionNames()
        {
            @add("/V2");
            @add("/AESV2");
            @add("/AESV3");
        }
        
        /// <summary>
        /// Serialization constructor: entries come back through the base set, without re-running
        /// the three adds.
        /// </summary>
        [HideFromJava]
        protected EncryptionVersionNames(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
