using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using java.io;
using java.lang;

namespace com.fenbebex.pdf
{
    /// <summary>
    /// PDFTextStream throws an EncryptedPDFException if it encounters a PDF document which is encrypted.
    /// </summary>
    /// <remarks>
    /// PDFTextStream throws an EncryptedPDFException if it encounters a PDF document which is encrypted.  Error types are
    /// subdivided based on the specific encryption error.
    /// </remarks>
    [Serializable]
    [SourceFile("SourceFile")]
    public class EncryptedPDFException : IOException
    {
        /// <summary>
        /// ERROR_SECURITY_API_FAILURE
        /// </summary>
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static object ERROR_SECURITY_API_FAILURE;

        /// <summary>
        /// ERROR_SYNTAX
        /// </summary>
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static object ERROR_SYNTAX;

        /// <summary>
        /// ERROR_BAD_PASSWORD
        /// </summary>
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static object ERROR_BAD_PASSWORD;

        /// <summary>
        /// ERROR_UNSPECIFIED
        /// </summary>
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static object ERROR_UNSPECIFIED;

        /// <summary>
        /// ERROR_UNSUPPORTED
        /// </summary>
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static object ERROR_UNSUPPORTED;

        /// <summary>
        /// errorType
        /// </summary>
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private object errorType;

        /// <summary>
        /// This constructor is internal, so code outside this assembly can catch this exception but
        /// cannot create it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]
        {
            3, 105, 103
        })]
        internal EncryptedPDFException(string message, object errorType)
            :base(message)
        {
            this.errorType = errorType;
        }

        /// <summary>
        /// Returns the kind of encryption error this exception reports.
        /// </summary>
        /// <returns>E.g. EncryptedPDFException.ERROR_SECURITY_API_FAILURE, etc.</returns>
        public virtual object getErrorType()
        {
            // Returns the same object that was passed to the constructor.
            return this.errorType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(67)]
        public override string toString()
        {
            // For example, the base text followed by ", error type [BAD_PASSWORD]".
            return base.toString() + ", error type [" + this.errorType + "]";
        }

        /// <summary>
        /// This constructor does not assign errorType, so an instance rebuilt this way returns null
        /// from getErrorType.
        /// </summary>
        [HideFromJava]
        protected EncryptedPDFException(SerializationInfo info, StreamingContext context)
            :base(info, context)
        {
        }

        /// <summary>
        /// The error types are single string objects shared by every instance. getErrorType returns
        /// one of these same objects when it was passed in, so callers can compare against these
        /// fields by reference.
        /// </summary>
        static EncryptedPDFException()
        {
            ERROR_UNSPECIFIED = "UNSPECIFIED";
            ERROR_BAD_PASSWORD = "BAD_PASSWORD";
            ERROR_SECURITY_API_FAILURE = "SECURITY_API_FAILURE";
            ERROR_UNSUPPORTED = "UNSUPPORTED";
            ERROR_SYNTAX = "SYNTAX";
        }
    }
}
