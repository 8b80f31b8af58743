/// <summary>Starts the command-line extractor: [pdfFile] [optional outputpath].</summary>
public static class Program
{
	public static void Main(string[] args)
	{
		com.fenbebex.pdf.PDFTextStream.main(args);
	}
}
