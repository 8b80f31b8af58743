using System;

namespace com
{
    namespace fenbebex.pdf
    {


        namespace forms
        {
            /// <summary>
            /// A factory class constructing implementations of the
            /// AcroForm interface.
            /// </summary>
            public class FormFactory : global::java.lang.Object
            {

                /// <summary>
                /// Builds a model of interactive form of a PDF.
                /// </summary>
                /// <param name="m">
                ///     The dictionary describing the form.
                /// </param>
                /// <param name="pdftsc">
                ///     Callback into the current instance
                ///     of PDFTextStream.
                /// </param>
                /// <returns>
                ///     An instance of com.fenbebex.pdf.AcroForm.
                /// </returns>
                [System.Runtime.CompilerServices.MethodImpl(
                    System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                public static global::com.fenbebex.pdf.forms.AcroForm buildInteractiveForm(
                    global::java.util.Map m,
                    global::com.fenbebex.pdf.PDFTextStreamCallback pdftsc) {

                    return new global::com.fenbebex.pdf.forms.AcroFormImpl(m,pdftsc);
                }

                private FormFactory()
                {
                }
            }
        }
    }
}
