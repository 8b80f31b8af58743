/*
 * Runs the built programs as separate processes with dotnet from the test output folder. It
 * captures standard output and the exit code, then checks what the programs print and write.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Fenbebex.Tests
{
	/// <summary>
	/// The two programs, run as a user runs them: apps/extract and apps/xml-example in a process of their own.
	/// </summary>
	public class StartTests
	{
		private static string Data(string name)
		{
			return Path.Combine(AppContext.BaseDirectory, "data", name);
		}

		private static (int, string) Run(string program, params string[] args)
		{
			// Redirecting needs UseShellExecute off; standard error is not captured.
			var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, UseShellExecute = false };
			// ArgumentList passes each argument as it is, so paths with spaces need no quoting.
			start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, program + ".dll"));
			foreach (string arg in args) start.ArgumentList.Add(arg);
			using Process process = Process.Start(start);
			// Output is read to the end before waiting, so a full pipe cannot stall the child
			// process.
			string output = process.StandardOutput.ReadToEnd();
			process.WaitForExit();
			return (process.ExitCode, output);
		}

		[Fact]
		public void ExtractorPrintsTheTextOrWritesItToTheOutputPath()
		{
			var (code, printed) = Run("extract", Data("lines.pdf"));
			Assert.Equal(0, code);
			Assert.Contains("The quick brown fox", printed);

			string output = Path.Combine(Path.GetTempPath(), "extract-" + Guid.NewGuid() + ".txt");
			// With a second argument the text goes to that file, which must match the printed text
			// exactly.
			Run("extract", Data("lines.pdf"), output);
			string written = File.ReadAllText(output, System.Text.Encoding.UTF8);
			File.Delete(output);
			Assert.Equal(printed, written);
		}

		[Fact]
		public void ExtractorReportsAMissingFileAndItsUsage()
		{
			Assert.Equal((1, "Input PDF file does not exist: [missing.pdf]\n"), Run("extract", "missing.pdf"));
			Assert.Equal(1, Run("extract").Item1);
		}

		[Fact]
		public void XmlExampleWritesEachPdfAndSkipsAMissingOne()
		{
			string pdf = Path.Combine(Path.GetTempPath(), "xml-" + Guid.NewGuid() + ".pdf");
			File.Copy(Data("lines.pdf"), pdf);
			// The missing file comes first; the program reports it, goes on, still exits with 0,
			// and writes the XML beside the PDF.
			var (code, printed) = Run("xml-example", pdf + ".missing", pdf);
			var xml = System.Xml.Linq.XDocument.Load(pdf + ".xml");
			File.Delete(pdf);
			File.Delete(pdf + ".xml");
			Assert.Equal(0, code);
			Assert.StartsWith("No such file: " + pdf + ".missing", printed);
			Assert.Equal("pdftsExtract", xml.Root.Name.LocalName);
			Assert.StartsWith("The quick brown fox", xml.Root.Element("pdf").Element("page").Element("block").Element("text").Value);
		}
	}
}
