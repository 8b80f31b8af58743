/*
 * A string set that its constructor fills with the two names "/AESV2" and "/AESV3", so callers can
 * test a name for membership with contains.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Internal;
using IKVM.Runtime;
using IKVM.Attributes;
using ikvm.@internal;
using java.lang;

namespace com.fenbebex.pdf
{
    [Serializable]
    [SourceFile("SourceFile")]
    [InnerClass(null, Modifiers.Static)]
    internal sealed class AesVersionNames : java.util.HashSet
    {
        [LineNumberTable(new byte[] { 2, 104, 108, 108 })]
        internal AesVersionNames()
        {
            @add("/AESV2");
            @add("/AESV3");
        }
        
        /// <summary>
        /// Serialization constructor: contents are restored by the base set, and the two adds above
        /// are not run on this path.
        /// </summary>
        [HideFromJava]
        protected AesVersionNames(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
