/*
 * Carries a list of collected errors as a throwable java.lang.Error, so code that catches it can
 * read every entry from the public Errors field instead of stopping at the first failure.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;

namespace com.fenbebex.pdf.parser {
    [Serializable, SourceFile("SourceFile"), InnerClass(null, Modifiers.Private | Modifiers.Static | Modifiers.Final)]
    internal sealed class ErrorListException : java.lang.Error {
        [Modifiers(Modifiers.Public | Modifiers.Final)]
        public java.util.ArrayList Errors;
        /// <summary>
        ///     Initializes the fields on a new instance of the <see cref="T:com.fenbebex.pdf.parser.ErrorListException" />
        ///     class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
            162, 7, 104, 103
        })]
        public ErrorListException(java.util.ArrayList errors) {
            // Keeps the caller's list object itself rather than a copy, so later changes to that
            // list show through Errors.
            Errors = errors;
        }

        /// <summary>
        /// Serialization constructor: only the base state is restored, and Errors is left unset.
        /// </summary>
        [HideFromJava]
        protected ErrorListException(SerializationInfo info, StreamingContext context) : base(info, context) {
        }
    }
}
