/*
 * A Properties table seeded from a given map: the constructor copies every entry in through putAll
 * and also keeps the map itself in backingMap.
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
using java.util;

namespace com.fenbebex.pdf
{
    [Serializable]
    [SourceFile("SourceFile")]
    [InnerClass(null, Modifiers.Static)]
    internal sealed class MapProperties : Properties
    {
        [Modifiers(Modifiers.Final | Modifiers.Synthetic)]
        internal Map backingMap;

        [LineNumberTable(new byte[]
        {
            110, 111, 108
        })]
        internal MapProperties(Map source)
        {
            // Only the reference is kept; putAll copies the entries present now, so later changes
            // to the map do not appear in this table.
            this.backingMap = source;
            this.putAll(this.backingMap);
        }

        /// <summary>
        /// On this serialization path backingMap is never assigned and stays null.
        /// </summary>
        [HideFromJava]
        protected MapProperties(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
