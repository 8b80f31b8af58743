/*
 * Wraps a RandomAccessFile as an input stream whose close() does nothing, so code that closes the
 * stream in the usual way leaves the file open. The file is released only through CloseUnderlying,
 * which calls the base close. A PDFTextStream passed to the constructor is kept in a field.
 */
namespace com.fenbebex.pdf
{
	[global::System.ObsoleteAttribute]
	[global::IKVM.Attributes.SourceFile("SourceFile")]
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Super)]
	[global::IKVM.Attributes.InnerClass(null, global::IKVM.Attributes.Modifiers.Private)]
	internal sealed class PdfTextFileStream : global::com.fenbebex.io.RandomAccessFileInputStream
	{
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Synthetic)]
		internal global::com.fenbebex.pdf.PDFTextStream textStream;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::System.Runtime.CompilerServices.SpecialName]
		public static void Noop() 
		{
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 173, 213, 103, 103 })]
		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		public PdfTextFileStream(global::com.fenbebex.pdf.PDFTextStream textStream, global::java.io.RandomAccessFile file)
			 : base(file)
		{
			this.textStream = textStream;
			global::System.GC.KeepAlive(this);
		}

		/// <summary>
		/// The only method here that actually closes the file, because the close() override below
		/// is empty.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 173, 220, 102 })]
		public void CloseUnderlying() 
		{
			base.close();
		}

		/// <summary>
		/// Empty, so closing this stream leaves the file open until CloseUnderlying is called.
		/// </summary>
		[global::IKVM.Attributes.Throws(new string[] { "java.io.IOException" })]
		public override void close() 
		{
		}

		[global::IKVM.Attributes.HideFromJava]
		static PdfTextFileStream() 
		{
			// Runs the base class's static setup before this type is first used.
			global::com.fenbebex.io.RandomAccessFileInputStream.InitializeClassState();
		}
	}
}
