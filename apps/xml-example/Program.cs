/// <summary>Starts the XML example: each PDF named on the command line to [name].xml.</summary>
public static class Program
{
	public static void Main(string[] args)
	{
		pdfts.examples.XMLOutputTarget.main(args);
	}
}
