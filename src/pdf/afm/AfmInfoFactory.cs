/*
 * Loads font metric records once, in the static initializer, and answers name lookups from the
 * tables it fills. The initializer reads a directory resource that lists AFM resource paths, sorts
 * them, and parses each with one shared AFMParser. Each record is indexed by exact font name and
 * under a family key, which is its family name with whitespace removed. It then moves a regular
 * member to the front of each family list. lookup tries the exact name first, then the first
 * family key that prefixes the name, then an exact match within that family, and otherwise returns
 * the family's front entry.
 */
namespace com.fenbebex.pdf.afm
{
	using System;
	using System.Runtime.CompilerServices;
	using com.fenbebex.util;
	using com.fenbebex.util.logging;
	using ikvm.@internal;
	using IKVM.Attributes;
	using java.io;
	using java.lang;
	using java.util;
	using Runtime = IKVM.Runtime;

	[SourceFile("SourceFile")]
	public class AfmInfoFactory : object
	{
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static Log log;

		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static bool debugEnabled;

		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static HashMap familyMap;

		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static HashMap fontsByName;

		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static StringList familyNames;

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		public static void NoOp()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] {
			126, 107, 127, 19, 194, 150, 113, 133, 98, 115,
			115, 108, 226, 61, 230, 71, 99, 130, 114, 100,
			127, 15, 130, 114, 123, 15, 232, 71
		})]
		public static AfmInfo lookup(string fontName)
		{
			// Null or empty names give null; the warning is written only when debug logging is on.
			if ((fontName == null) || (fontName.Length == 0))
			{
				if (debugEnabled)
				{
					log.warn(new StringBuilder().append((object)"Encountered invalid base font name, cannot look up appropriate AFMInfo instance [").append((object)fontName).append((object)']').toString());
				}
				return null;
			}
			// A leading slash, as on a PDF name such as "/Helvetica-Bold", is dropped, so the key
			// is "Helvetica-Bold".
			string baseName = (fontName[0] != '/') ? fontName : fontName.Substring(1);
			AfmInfo result = (AfmInfo)fontsByName.get(baseName);
			if (result != null)
			{
				return result;
			}
			// Ordinal prefix match: "Helvetica-Bold" picks family key "Helvetica" when that key is
			// listed.
			string familyKey = null;
			for (int i = 0; i < familyNames.size(); i++)
			{
				if (baseName.StartsWith(familyNames.getString(i), StringComparison.Ordinal))
				{
					familyKey = familyNames.getString(i);
					break;
				}
			}
			if (familyKey == null)
			{
				return null;
			}
			ArrayList arrayList = (ArrayList)familyMap.get(familyKey);
			if (arrayList == null)
			{
				log.error(new StringBuilder().append((object)"AFM family name [").append((object)familyKey).append((object)"] in family name list, but no entry in AFMInfo hashmap.").toString());
				return null;
			}
			// Seeks an exact name match with fontName as passed; if none matches, index 0, the
			// member the static initializer placed there, is returned.
			for (int i = 0; i < arrayList.size(); i++)
			{
				if (((AfmInfo)arrayList.get(i)).getFontName().Equals(fontName))
				{
					return (AfmInfo)arrayList.get(i);
				}
			}
			return (AfmInfo)arrayList.get(0);
		}

		[MethodImpl(MethodImplOptions.NoInlining), Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final), LineNumberTable(new byte[] {
			101, 162, 108, 119, 134, 252, 70, 187, 2, 98,
			127, 17, 230, 61, 189, 2, 98, 127, 17, 230,
			56, 98, 127, 17, 168, 189, 2, 98, 127, 17
		}), Throws(new string[] {
			"java.lang.Exception"
		})]
		private static AfmInfo ParseAfmResource(AFMParser parser, string path)
		{
			// The resource is opened relative to AfmInfo, and the shared parser is reset for it
			// with an ASCII reader and the path's file name. Failures are logged as fatal and
			// rethrown, and close errors are only logged as warnings.
			InputStream resourceAsStream = null;
			try
			{
				resourceAsStream = ClassLiteral<AfmInfo>.Value.getResourceAsStream(path);
				parser.ReInit(new InputStreamReader(resourceAsStream, "ASCII"), GetFileName(path));
				parser.run();
				return parser.getFontInfo();
			}
			catch (global::System.Exception error)
			{
				// Errors that do not map to a Java Exception are rethrown without logging.
				java.lang.Exception mapped = Runtime.ByteCodeHelper.MapException<java.lang.Exception>(error, Runtime.ByteCodeHelper.MapFlags.None);
				if (mapped == null)
				{
					throw;
				}
				log.fatal(new StringBuilder().append((object)"AFMParser failed while reading [").append((object)path).append((object)"]; corresponding default font metrics will be unavailable.").toString(), mapped);
				throw;
			}
			finally
			{
				try
				{
					if (resourceAsStream != null)
					{
						resourceAsStream.close();
					}
				}
				catch (IOException closeError)
				{
					IOException iOException = Runtime.ByteCodeHelper.MapException<IOException>(closeError, Runtime.ByteCodeHelper.MapFlags.NoRemapping);
					log.warn(new StringBuilder().append((object)"Error while trying to close InputStream to AFM file [").append((object)path).append((object)"]").toString(), iOException);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] {
			82, 113, 109, 60, 198
		})]
		private static string StripWhitespace(string str)
		{
			// For example, "Times New Roman" becomes "TimesNewRoman"; this gives the family keys
			// that font names are prefix-matched against.
			StringBuffer stringBuffer = new StringBuffer(str.Length);
			for (int i = 0; i < str.Length; i++)
			{
				if (!Character.isWhitespace(str[i]))
				{
					stringBuffer.append(str[i]);
				}
			}
			return stringBuffer.toString();
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(147)]
		private static string GetFileName(string str)
		{
			// "fonts/Courier.afm" gives "Courier.afm"; with no slash, LastIndexOf returns -1 and
			// the whole string is kept.
			return str.Substring(str.LastIndexOf('/') + 1);
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(27)]
		private AfmInfoFactory()
		{
		}

		[
			LineNumberTable(new byte[] {
				159, 166, 111, 239, 69, 138, 138, 172, 112, 99,
				180, 134, 145, 134, 107, 121, 235, 70, 235, 70,
				231, 69, 116, 110, 171, 134, 148, 116, 100, 110,
				176, 115, 100, 103, 111, 173, 255, 1, 71, 191,
				3, 2, 98, 120, 231, 61, 191, 3, 5, 98,
				152, 233, 55, 98, 113, 191, 7, 191, 3, 2,
				98, 120, 225, 72, 125, 110, 103, 131, 116, 112,
				142, 111, 100, 228, 58, 232, 76, 106, 114, 108,
				133
			})
		]
		static AfmInfoFactory()
		{
			log = LoggingRegistry.getLog(ClassLiteral<AfmInfoFactory>.Value);
			debugEnabled = log.isDebugEnabled();
			familyMap = new HashMap();
			fontsByName = new HashMap();
			familyNames = new StringList(32);
			// If the directory resource is missing, the tables stay empty and every lookup returns
			// null.
			InputStream inputStream = ClassLiteral<AfmInfo>.Value.getResourceAsStream("afm_directory.txt");
			if (inputStream == null)
			{
				log.fatal("Could not load AFM directory info from PDFTextStream library.");
				return;
			}
			try
			{
				HashMap hashMap = new HashMap();
				BufferedReader bufferedReader = new BufferedReader(new InputStreamReader(inputStream, "UTF-8"));
				ArrayList arrayList = new ArrayList();
				while (true)
				{
					string text;
					if ((text = bufferedReader.readLine()) == null)
					{
						break;
					}
					// Blank lines and lines starting with '#' are skipped; every other line is
					// taken as a resource path.
					if (!text.StartsWith("#", StringComparison.Ordinal) && text.Length != 0)
					{
						arrayList.add(text);
					}
				}
				// Sorting fixes the parse order, which decides name overwrites in fontsByName and
				// the order of familyNames.
				Collections.sort(arrayList, new StandardFontComparer());
				// One parser serves every file; ParseAfmResource calls ReInit before each run.
				AFMParser parser = new AFMParser();
				Iterator iterator = arrayList.iterator();
				while (iterator.hasNext())
				{
					string path = (string)iterator.next();
					AfmInfo afmInfo = ParseAfmResource(parser, path);
					if (afmInfo != null)
					{
						fontsByName.put(afmInfo.getFontName(), afmInfo);
						// hashMap caches raw family name to stripped key, so each distinct family
						// name is stripped once.
						string familyKey = (string)hashMap.get(afmInfo.getFontFamily());
						if (familyKey == null)
						{
							familyKey = StripWhitespace(afmInfo.getFontFamily());
							hashMap.put(afmInfo.getFontFamily(), familyKey);
						}
						ArrayList familyFonts = (ArrayList)familyMap.get(familyKey);
						if (familyFonts == null)
						{
							familyFonts = new ArrayList();
							familyMap.put(familyKey, familyFonts);
							familyNames.add(familyKey);
						}
						familyFonts.add(afmInfo);
					}
				}
			}
			catch (global::System.Exception error)
			{
				// A failure of any file aborts the whole load: it is logged and rethrown as
				// IllegalStateException out of the static initializer.
				java.lang.Exception mapped = Runtime.ByteCodeHelper.MapException<java.lang.Exception>(error, Runtime.ByteCodeHelper.MapFlags.None);
				if (mapped == null)
				{
					throw;
				}
				log.fatal("Error occurred attempting to load AFM font info", mapped);
				throw new IllegalStateException((string)(object)new StringBuilder().append((object)"Error occurred attempting to load AFM font info: ").append(mapped).toString());
			}
			finally
			{
				try
				{
					if (inputStream != null)
					{
						inputStream.close();
					}
				}
				catch (global::System.Exception closeError)
				{
					java.lang.Exception mappedClose = Runtime.ByteCodeHelper.MapException<java.lang.Exception>(closeError, Runtime.ByteCodeHelper.MapFlags.None);
					if (mappedClose == null)
					{
						throw;
					}
					// Errors closing the directory stream are logged only at debug level and do
					// not stop loading.
					if (debugEnabled)
					{
						log.debug("Error occurred attempting to close the AFM directory inputstream", mappedClose);
					}
				}
			}
			// For each family, the non-bold member with the shortest name is swapped into index 0.
			// For example, [Helvetica-Bold, Helvetica-Oblique, Helvetica] gives non-bold lengths
			// 17 and 9, so index 2 moves to the front. Ties keep the earlier member because of the
			// strict less-than. If every member is bold, regularIndex stays 0 and the list is
			// unchanged.
			Iterator families = familyMap.values().iterator();
			while (families.hasNext())
			{
				ArrayList familyFonts = (ArrayList)families.next();
				int shortestLength = int.MaxValue;
				int regularIndex = 0;
				for (int j = 0; j < familyFonts.size(); j++)
				{
					AfmInfo candidate = (AfmInfo)familyFonts.get(j);
					int nameLength = candidate.getFontName().Length;
					if (!candidate.isWeightBold() && nameLength < shortestLength)
					{
						shortestLength = nameLength;
						regularIndex = j;
					}
				}
				object value = familyFonts.get(0);
				familyFonts.set(0, familyFonts.get(regularIndex));
				familyFonts.set(regularIndex, value);
			}
		}
	}
}
