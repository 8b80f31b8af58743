/*
 * Reads the version and build id from the /pdfts.properties resource once, at class
 * initialization, and builds a display string from them plus a ".NET" or "Java" label. The static
 * getters only return these cached fields. If loading or parsing fails, a fatal message is logged
 * and buildStr becomes empty, while any field assigned before the failure keeps its value.
 */
using ikvm.@internal;
using IKVM.Attributes;
using IKVM.Runtime;
using java.io;
using java.lang;
using java.util;
using com.fenbebex.util.logging;
using System.Runtime.CompilerServices;

namespace com.fenbebex.pdf
{
  [global::IKVM.Attributes.SourceFile("SourceFile")]
  public class BuildInfo : Object
  {
    [global::IKVM.Attributes.Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
    private static global::com.fenbebex.util.logging.Log log;
    private static long buildId;
    private static string buildStr;
    private static string version;

    [MethodImpl(MethodImplOptions.NoInlining)]
    [global::IKVM.Attributes.LineNumberTable((ushort) 57)]
    private static string GetPlatformName()
    {
      // The property defaults to the empty string when unset, which does not match "IKVM.NET" and
      // so yields "Java".
      return String.instancehelper_equals(java.lang.System.getProperty("java.vm.name", ""), "IKVM.NET") ? ".NET" : "Java";
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [global::IKVM.Attributes.LineNumberTable((ushort) 12)]
    public BuildInfo()
    {
    }

    public static long getBuildId()
    {
      return BuildInfo.buildId;
    }

    public static string getBuildStr()
    {
      return BuildInfo.buildStr;
    }

    public static string getVersion()
    {
      return BuildInfo.version;
    }

    public static int getMajorBuildNumber()
    {
      // Fixed at 2; unlike the other values it does not come from the properties file.
      return 2;
    }

    [global::IKVM.Attributes.LineNumberTable(new byte[] {159, 155, 239, 79, 102, 112, 103, 134, 112, 122, 140, 223, 90, 226, 61, 98, 113, 
138})]
    static BuildInfo()
    {
      BuildInfo.log = LoggingRegistry.getLog(ClassLiteral<BuildInfo>.Value);
      try
      {
        Properties properties = new Properties();
        // The leading slash makes the lookup absolute from the resource root rather than relative
        // to this class's package.
        InputStream resourceAsStream = ClassLiteral<BuildInfo>.Value.getResourceAsStream("/pdfts.properties");
        properties.load(resourceAsStream);
        resourceAsStream.close();
        BuildInfo.version = properties.getProperty("version");
        // A missing build_id gives -1; a non-numeric one throws NumberFormatException, which the
        // catch below handles.
        BuildInfo.buildId = Long.parseLong(properties.getProperty("build_id", "-1"), 10);
        string property = properties.getProperty("release_date");
        // For version 3.1, build 42 and release date D on .NET this gives "PDFTextStream v3.1
        // .NET, build 42 (D)".
        BuildInfo.buildStr = new StringBuilder().append("PDFTextStream v").append(BuildInfo.version).append(" ").append(BuildInfo.GetPlatformName()).append(", build ").append(BuildInfo.buildId).append(" (").append(property).append(')').ToString();
      }
      catch (System.Exception ex)
      {
        Exception mappedException = ByteCodeHelper.MapException<Exception>(ex, ByteCodeHelper.MapFlags.None);
        // MapException yields null when the caught throwable is not a java.lang.Exception, and
        // that case is rethrown untouched.
        if (mappedException == null)
        {
          throw;
        }
        else
        {
          BuildInfo.log.fatal("Error occurred while reading pdfts.properties; license files will not be recognized.  Your PDFTextStream installation is probably damaged.", mappedException);
          // Keeps getBuildStr from returning null after a failed load.
          BuildInfo.buildStr = "";
        }
      }
    }
  }
}
