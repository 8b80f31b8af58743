using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using java.io;

namespace com.fenbebex.pdf
{
    /// <summary>
    /// Thrown when a PDFTextStream encounters a PDF document which contains non-parsable data or which otherwise exceeds
    /// its expected contract.
    /// </summary>
    /// <remarks>
    /// Thrown when a PDFTextStream encounters a PDF document which contains non-parsable data or which otherwise exceeds
    /// its expected contract.
    /// </remarks>
    [Serializable]
    [SourceFile("SourceFile")]
    public class FaultyPDFException : IOException
    {
        /// <summary>
        /// Derives from IOException, so callers that catch IOException also catch this exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 172, 103 })]
        public FaultyPDFException(string str)
            : base(str)
        {
        }

        /// <summary>
        /// Leaves the message null, so getMessage returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 168, 102 })]
        public FaultyPDFException()
        {
        }

        /// <summary>
        /// Used only to rebuild an instance from serialized data.
        /// </summary>
        [HideFromJava]
        protected FaultyPDFException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
