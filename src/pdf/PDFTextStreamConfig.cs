using com.fenbebex.util.logging;

namespace com.fenbebex.pdf
{
	/// <summary>
	/// Settings of a PDFTextStream. Each starts from a system property (pdfts.memoryMapping,
	/// pdfts.linebreak, pdfts.minTableCellCount, pdfts.cjkSupport) or its default.
	/// </summary>
	public class PDFTextStreamConfig : java.lang.Object
	{
		public static Log log;

		private static PDFTextStreamConfig defaultConfig;

		private static BooleanConfigProperty cjkSupport;

		private readonly BooleanConfigProperty memoryMapping;

		private readonly StringConfigProperty linebreak;

		private readonly IntConfigProperty minTableCellCount;

		public PDFTextStreamConfig()
		{
			this.memoryMapping = new BooleanConfigProperty("pdfts.memoryMapping", false, new MemoryMapChecker(this));
			this.linebreak = new StringConfigProperty("pdfts.linebreak", java.lang.System.getProperty("line.separator", "\n"));
			this.minTableCellCount = new IntConfigProperty("pdfts.minTableCellCount", 4);
		}

		public static PDFTextStreamConfig getDefaultConfig()
		{
			lock (typeof(PDFTextStreamConfig))
			{
				if (defaultConfig == null)
				{
					defaultConfig = new PDFTextStreamConfig();
				}
				return defaultConfig;
			}
		}

		public virtual bool isMemoryMappingEnabled()
		{
			return this.memoryMapping.IsEnabled();
		}

		public virtual string getLinebreakString()
		{
			return this.linebreak.GetValue();
		}

		public virtual int getMinTableCellCount()
		{
			return this.minTableCellCount.GetValue();
		}

		public static bool isCJKSupportEnabled()
		{
			return cjkSupport.IsEnabled();
		}

		static PDFTextStreamConfig()
		{
			log = LoggingRegistry.getLog(ikvm.@internal.ClassLiteral<PDFTextStreamConfig>.Value);
			cjkSupport = new BooleanConfigProperty("pdfts.cjkSupport", true, null);
		}
	}
}
