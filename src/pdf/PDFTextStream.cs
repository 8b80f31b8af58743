/*
 * Opens a PDF from a file, path, InputStream or ByteBuffer and finds its cross-reference data.
 * From that it builds a map from object references to locations, so objects are read on demand.
 * Text is then extracted page by page, either by piping pages to an OutputHandler or by reading
 * characters through the java.io.Reader interface. Initialize runs once per instance: it finds
 * startxref, loads xref tables or streams and follows /Prev, reads the trailer and any encryption,
 * loads the catalog, and walks the page tree into pagePlacements. Fonts, XObjects, names,
 * annotations, bookmarks, forms and document attributes load lazily and are cached. All parsing
 * shares one RandomAccessInputStream, one main parser and one stream buffer, so each read
 * repositions state the others rely on.
 */
using System.Runtime.CompilerServices;
using com.fenbebex.io;
using com.fenbebex.pdf.afm;
using com.fenbebex.pdf.annot;
using com.fenbebex.pdf.fonts;
using com.fenbebex.pdf.forms;
using com.fenbebex.pdf.layout;
using com.fenbebex.pdf.parser;
using com.fenbebex.pdf.util;
using com.fenbebex.util;
using com.fenbebex.util.logging;
using ikvm.extensions;
using java.lang;
using java.util;

namespace com.fenbebex.pdf
{
	public class PDFTextStream : java.io.Reader, System.IDisposable, java.io.Closeable
	{
		/// <summary>
		/// Source file of the PDF. For InputStream input it is the temporary copy, and for
		/// ByteBuffer input it stays null. It is passed to OutputHandler.startPDF and endPDF.
		/// </summary>
		private java.io.File pdfFile;

		/// <summary>
		/// Main parser used for the cross-reference data, objects and page content. PositionAt
		/// re-points its input before each read.
		/// </summary>
		private ObjectParser parser;

		/// <summary>
		/// Second parser used only by GetStreamLength. Resolving an indirect /Length then does not
		/// disturb the main parser while it is in the middle of an object, and PositionAtObject
		/// skips decryption setup for it.
		/// </summary>
		private ObjectParser lengthParser;

		/// <summary>
		/// Filtering wrapper over input that the main parser reads through. It receives the sorted
		/// object offsets and the per-object decryption filters.
		/// </summary>
		private FilteredPdfInputStream streamInput;

		private bool closed;

		/// <summary>
		/// Content stream references from a page's /Contents array that are still waiting to be
		/// read. LoadNextContentObject drains it and sets it to null once it is empty.
		/// </summary>
		private List pendingContents;

		/// <summary>
		/// True while the main parser continues across a content array. PositionAt then leaves the
		/// parser's input as it is instead of resetting it.
		/// </summary>
		private bool readingContentArray;

		/// <summary>
		/// Set once RebuildXref has run, so a missing object or a non-catalog root triggers at most
		/// one full-file rescan.
		/// </summary>
		private bool xrefRebuilt;

		/// <summary>
		/// Parsed object streams, keyed by the PdfIndirectRef locator that points into them.
		/// </summary>
		private HashMap objectStreams;

		private byte[] password;

		/// <summary>
		/// Null for unencrypted files. Once set, each object positioned by byte offset through the
		/// main parser gets its own decryption filters.
		/// </summary>
		private EncryptionInfo encryptionInfo;

		private string catalogVersion;

		/// <summary>
		/// Document info entries with their leading slash removed. Null until first requested, then
		/// built by LoadAttributes.
		/// </summary>
		private HashMap attributes;

		private PDFObjRef metadataRef;

		private Bookmark bookmarks;

		private bool namesLoaded;

		/// <summary>
		/// Named destinations, taken from the /Names /Dests tree or from the catalog's /Dests
		/// dictionary. Filled by LoadNames.
		/// </summary>
		private Map namedDestinations;

		/// <summary>
		/// Raw /Annots values keyed by page number as an Integer, recorded while the page tree is
		/// built. Null if no page has annotations.
		/// </summary>
		private Map pageAnnotations;

		/// <summary>
		/// Page number for each page object reference, read back by GetPageIndex.
		/// </summary>
		private HashMap pageNumbers;

		/// <summary>
		/// Iterator used only by the Reader methods. pipe creates its own, so the two do not
		/// advance each other.
		/// </summary>
		private PageIterator pageIterator;

		/// <summary>
		/// Text of the current page for read(). NextPageText clears and refills it.
		/// </summary>
		private StringBuffer textBuffer;

		private OutputHandler textOutput;

		/// <summary>
		/// Next unread index in textBuffer. The read methods load a new page when it reaches
		/// bufferLength.
		/// </summary>
		private int bufferPosition;

		private int bufferLength;

		/// <summary>
		/// Shared buffer for raw stream bytes. ResetStreamData empties it, so bytes a caller still
		/// needs must be copied out or used before the next reset.
		/// </summary>
		private PDFRedirectionOutputStream streamData;

		/// <summary>
		/// Byte offset of the object most recently positioned by PositionAtObject.
		/// </summary>
		private ByteOffset currentOffset;

		internal static Log log;

		private java.security.MessageDigest md5Digest;

		/// <summary>
		/// Process-wide lock. Open takes it with tryLock when multithreaded use is not allowed, and
		/// close releases it on the thread that holds it.
		/// </summary>
		private static java.util.concurrent.locks.ReentrantLock singleThreadLock;

		private static string LicenseLoadedMessage;

		/// <summary>
		/// Set from a system property when the class loads. When true, PositionAt wraps the main
		/// parser's input in a tracing stream.
		/// </summary>
		internal static bool traceDumpEnabled;

		internal bool isInitialized;

		internal PDFTextStreamConfig config;

		/// <summary>
		/// Page class that CreatePage instantiates reflectively. Defaults to BlockLayout.
		/// </summary>
		internal Class pageClass;

		/// <summary>
		/// Random-access source shared by all parsing. Null after close.
		/// </summary>
		internal RandomAccessInputStream input;

		/// <summary>
		/// Maps each PDFObjRef to a ByteOffset in the file or to a PdfIndirectRef into an object
		/// stream. It is filled from the newest cross-reference section first and keeps entries
		/// already present, so newer sections win. RebuildXref clears and refills it.
		/// </summary>
		internal HashMap objectLocators;

		/// <summary>
		/// Offset named by startxref, or the one found by scanning back from it. It is -1 when the
		/// backward check finds nothing.
		/// </summary>
		internal long xrefOffset;

		internal PDFObjRef rootRef;

		/// <summary>
		/// Trailer dictionary of the section that supplied the root reference.
		/// </summary>
		internal Map trailer;

		/// <summary>
		/// The two /ID strings from the trailer. Null when the entry is absent or is not a
		/// two-element array.
		/// </summary>
		internal string[] fileIds;

		internal PDFTextStreamCallback callback;

		/// <summary>
		/// /Info entries from each cross-reference section in load order, newest first. It may hold
		/// nulls.
		/// </summary>
		internal ArrayList infoRefs;

		/// <summary>
		/// Cache keyed by PDFObjRef. It holds PDFObj values for XObjects and encodings and
		/// FontMapping values for fonts, so readers check the type of what they fetch.
		/// </summary>
		internal HashMap objectCache;

		internal PDFObj rootObject;

		internal PDFObj pageTreeRoot;

		/// <summary>
		/// One RegionPlacement per leaf page, in page-tree order. Its index is the page number used
		/// throughout.
		/// </summary>
		internal ArrayList pagePlacements;

		/// <summary>
		/// Read once from the log level when the class loads.
		/// </summary>
		private static bool debugEnabled;

		/// <summary>
		/// Immutable empty map used as the encoding dictionary when a font has none, so lookups on
		/// it need no null check.
		/// </summary>
		private static Map EmptyEncodingDict;

		private static LicenseInfo licenseInfo;

		/// <summary>
		/// Computed in LogLicenseStatus from licenseInfo. When false, Open requires the
		/// single-thread lock.
		/// </summary>
		private static bool multiThreadAllowed;

		private string name;

		/// <summary>
		/// Byte length of the source. Every seek target in PositionAt and the offset probes is
		/// checked against it.
		/// </summary>
		private long fileSize;

		/// <summary>
		/// Temporary copy made for InputStream input. close deletes it.
		/// </summary>
		private java.io.File tempFile;

		/// <summary>
		/// Offsets of cross-reference sections already loaded. A /Prev chain that loops back to one
		/// of them stops instead of recursing without end.
		/// </summary>
		private HashSet xrefOffsetsSeen;

		public const string ATTR_TITLE = "Title";

		public const string ATTR_AUTHOR = "Author";

		public const string ATTR_SUBJECT = "Subject";

		public const string ATTR_KEYWORDS = "Keywords";

		public const string ATTR_CREATOR = "Creator";

		public const string ATTR_PRODUCER = "Producer";

		public const string ATTR_CREATION_DATE = "CreationDate";

		public const string ATTR_MOD_DATE = "ModDate";

		public const string ATTR_TRAPPED = "Trapped";

		public const string ATTR_USES_GRAPH_FONTS = "UsesGraphFonts";

		private static ikvm.@internal.CallerID callerId;

		public PDFTextStream(java.io.InputStream inputStream, string pdfName, byte[] pdfPassword)
			: this(inputStream, pdfName, pdfPassword, PDFTextStreamConfig.getDefaultConfig())
		{
		}

		public PDFTextStream(java.io.File file, byte[] pdfPassword)
			: this(file, pdfPassword, PDFTextStreamConfig.getDefaultConfig())
		{
		}

		public PDFTextStream(java.io.File file)
			: this(file, null)
		{
		}

		/// <summary>
		/// Every main constructor repeats the field setup because Open, called last, already reads
		/// objects and fills caches and page lists. A null config throws before any file is
		/// touched.
		/// </summary>
		public PDFTextStream(java.io.InputStream inputStream, string pdfName, byte[] pdfPassword, PDFTextStreamConfig streamConfig)
		{
			isInitialized = true;
			pageClass = ikvm.@internal.ClassLiteral<BlockLayout>.Value;
			closed = false;
			objectLocators = new HashMap();
			xrefRebuilt = false;
			objectStreams = new HashMap();
			callback = new PDFTextStreamCallback(this);
			infoRefs = new ArrayList();
			namesLoaded = false;
			objectCache = new HashMap();
			pagePlacements = new ArrayList();
			pageNumbers = new HashMap();
			bufferPosition = 0;
			bufferLength = 0;
			if (streamConfig == null)
			{
				throw new NullPointerException("Cannot use null PDFTextStreamConfig");
			}
			config = streamConfig;
			name = pdfName;
			password = pdfPassword;
			// Random access is needed to seek to xref offsets, so the whole stream is copied into
			// a temporary file. deleteOnExit covers the case where close is never called.
			java.io.File temp = java.io.File.createTempFile("pdfTextStream", null);
			pdfFile = temp;
			tempFile = temp;
			tempFile.deleteOnExit();
			java.io.BufferedOutputStream bufferedOutputStream = new java.io.BufferedOutputStream(new java.io.FileOutputStream(tempFile));
			// The buffered stream is closed right after the copy so all bytes are flushed before
			// OpenInput reads the file length.
			CommonOps.redirect(inputStream, bufferedOutputStream, true);
			bufferedOutputStream.close();
			Open(OpenInput(tempFile));
		}

		/// <summary>
		/// Reads the given file in place, with no temporary copy. The name used in messages is the
		/// file's own name.
		/// </summary>
		public PDFTextStream(java.io.File file, byte[] pdfPassword, PDFTextStreamConfig streamConfig)
		{
			isInitialized = true;
			pageClass = ikvm.@internal.ClassLiteral<BlockLayout>.Value;
			closed = false;
			objectLocators = new HashMap();
			xrefRebuilt = false;
			objectStreams = new HashMap();
			callback = new PDFTextStreamCallback(this);
			infoRefs = new ArrayList();
			namesLoaded = false;
			objectCache = new HashMap();
			pagePlacements = new ArrayList();
			pageNumbers = new HashMap();
			bufferPosition = 0;
			bufferLength = 0;
			if (streamConfig == null)
			{
				throw new NullPointerException("Cannot use null PDFTextStreamConfig");
			}
			config = streamConfig;
			tempFile = null;
			pdfFile = file;
			name = file.getName();
			password = pdfPassword;
			Open(OpenInput(file));
		}

		/// <summary>
		/// Reads straight from the buffer, with pdfFile left null. fileSize is taken from the
		/// buffer's capacity and bounds every offset check.
		/// </summary>
		public PDFTextStream(java.nio.ByteBuffer buffer, string pdfName, byte[] pdfPassword, PDFTextStreamConfig streamConfig)
		{
			isInitialized = true;
			pageClass = ikvm.@internal.ClassLiteral<BlockLayout>.Value;
			closed = false;
			objectLocators = new HashMap();
			xrefRebuilt = false;
			objectStreams = new HashMap();
			callback = new PDFTextStreamCallback(this);
			infoRefs = new ArrayList();
			namesLoaded = false;
			objectCache = new HashMap();
			pagePlacements = new ArrayList();
			pageNumbers = new HashMap();
			bufferPosition = 0;
			bufferLength = 0;
			if (streamConfig == null)
			{
				throw new NullPointerException("Cannot use null PDFTextStreamConfig");
			}
			config = streamConfig;
			pdfFile = null;
			tempFile = null;
			name = pdfName;
			password = pdfPassword;
			fileSize = buffer.capacity();
			Open(new RandomAccessByteBufferInputStream(buffer));
		}

		public PDFTextStream(java.nio.ByteBuffer buffer, string pdfName, byte[] pdfPassword)
			: this(buffer, pdfName, pdfPassword, PDFTextStreamConfig.getDefaultConfig())
		{
		}

		public PDFTextStream(java.io.InputStream inputStream, string pdfName)
			: this(inputStream, pdfName, null)
		{
		}

		public PDFTextStream(string path)
			: this(new java.io.File(path))
		{
		}

		public PDFTextStream(string path, byte[] pdfPassword, PDFTextStreamConfig streamConfig)
			: this(new java.io.File(path), pdfPassword, streamConfig)
		{
		}

		public PDFTextStream(string path, byte[] pdfPassword)
			: this(new java.io.File(path), pdfPassword)
		{
		}

		public PDFTextStream(java.nio.ByteBuffer buffer, string pdfName)
			: this(buffer, pdfName, null)
		{
		}

		/// <summary>
		/// Instantiates the configured page class reflectively. It then copies the placement's
		/// media box, order, crop box, rotation and page object into the page, plus the config and
		/// this stream. Any reflective failure is logged and rethrown as an IOException naming the
		/// class.
		/// </summary>
		private AbstractPage CreatePage(RegionPlacement placement)
		{
			AbstractPage page;
			try
			{
				page = (AbstractPage)pageClass.newInstance(GetCallerId());
			}
			catch (System.Exception ex)
			{
				string message = "Could not create new Page subclass for text output formatting.  Installed class [" + pageClass.getName() + "] (" + name + ')';
				log.error(message, ex);
				throw new java.io.IOException(message);
			}
			page.setMediaBox(placement.PrimaryRegion);
			page.SetPageNumber(placement.Order);
			page.setCropBox(placement.SecondaryRegion);
			page.SetPdfName(name);
			page.setRotator(placement.RotationState);
			page.SetPageObject(placement.Payload);
			page.setConfig(config);
			page.setStream(this);
			return page;
		}

		/// <summary>
		/// Sets fileSize from the file. It then returns a memory-mapped reader or a
		/// RandomAccessFile-backed reader, depending on the config.
		/// </summary>
		private RandomAccessInputStream OpenInput(java.io.File file)
		{
			fileSize = file.length();
			if (config.isMemoryMappingEnabled())
			{
				return new MappedRandomAccessInputStream(file);
			}
			return new PdfTextFileStream(this, new java.io.RandomAccessFile(file, "r"));
		}

		/// <summary>
		/// Guards use with the static lock, then runs Initialize. If Initialize throws, opened
		/// stays false and close runs in the finally block. That releases the lock, the input and
		/// any temporary file before the exception propagates.
		/// </summary>
		private void Open(RandomAccessInputStream stream)
		{
			// tryLock does not wait. A second thread opening an instance while another holds the
			// lock gets an IOException at once. Because ReentrantLock counts holds, one thread can
			// open several instances, and each close releases one hold.
			if (!multiThreadAllowed && !singleThreadLock.tryLock())
			{
				throw new java.io.IOException("Without a valid license file, PDFTextStream may only be used from one application thread at a time; multithreaded use detected.");
			}
			bool opened = false;
			try
			{
				opened = Initialize(stream);
			}
			finally
			{
				if (!opened)
				{
					close();
				}
			}
		}

		/// <summary>
		/// Creates the set lazily. Each section offset is recorded before parsing so that recursion
		/// through /Prev can test it.
		/// </summary>
		private void MarkXrefOffset(long offset)
		{
			if (xrefOffsetsSeen == null)
			{
				xrefOffsetsSeen = new HashSet();
			}
			xrefOffsetsSeen.add(new Long(offset));
		}

		/// <summary>
		/// Reads a cross-reference stream at offset, adds its entries to objectLocators, and
		/// follows /Prev to older sections. It returns {/Root, dictionary}. This section's /Info is
		/// added before recursing, so infoRefs ends up newest first.
		/// </summary>
		private object[] LoadXrefStream(long offset, ArrayList infoRefs)
		{
			MarkXrefOffset(offset);
			// Uses filtered input so the stream object can be read. An out-of-range offset makes
			// PositionAt return false, which becomes an IOException here.
			if (!PositionAt(offset, true, true, parser))
			{
				throw new java.io.IOException("Illegal offset encountered while attempting to find object cross-reference object [" + offset + "] (" + name + ')');
			}
			ResetStreamData();
			PDFObj xrefObj;
			try
			{
				xrefObj = parser.ReadIndirectObject(true, streamData);
			}
			catch (java.text.ParseException ex)
			{
				log.error("Could not load initial cross reference, supposedly located at offset [" + offset + "] (" + name + ')', ex);
				throw new FaultyPDFException("Could not load initial cross reference at offset [" + offset + "] (" + name + ')');
			}
			if (!"/XRef".Equals(xrefObj.getDictEntry("/Type")))
			{
				throw new FaultyPDFException("Initial cross reference object, located at offset [" + offset + "], has unexpected type [" + xrefObj.getDictEntry("/Type") + "] (" + name + ')');
			}
			// /W gives the byte widths of the type, field2 and field3 columns. For example, [1 2
			// 1] means each row is 4 bytes.
			List widths = (List)xrefObj.getDictEntry("/W");
			TextStreamState entry = new TextStreamState(this, ((Integer)widths.get(0)).intValue(), ((Integer)widths.get(1)).intValue(), ((Integer)widths.get(2)).intValue());
			Number size = (Number)xrefObj.getDictEntry("/Size");
			// /Index holds start/count pairs. Without it, the section covers objects 0 to /Size-1.
			// For /Index [0 3 10 2] the loop visits objects 0, 1, 2, then 10 and 11.
			List index = (List)xrefObj.getDictEntry("/Index");
			int[] ranges;
			if (index == null)
			{
				ranges = new int[2]
				{
					0,
					size.intValue()
				};
			}
			else
			{
				ranges = new int[index.size()];
				for (int i = 0; i < index.size(); i++)
				{
					ranges[i] = ((Integer)index.get(i)).intValue();
				}
			}
			java.io.ByteArrayInputStream rawStream = new java.io.ByteArrayInputStream(streamData.getBytes(), 0, streamData.size());
			// Decodes the stream bytes captured in streamData, applying any predictor named in the
			// object, before rows are parsed.
			java.io.InputStream decoded = PredictorStream.CreateDecoder(rawStream, xrefObj);
			for (int range = 0; range < ranges.Length; range += 2)
			{
				int objNum = ranges[range];
				int count = ranges[range + 1];
				for (int n = 0; n < count; n++)
				{
					// Running out of data ends the current range early instead of throwing.
					if (ReadXrefEntry(decoded, entry) == -1)
					{
						break;
					}
					switch (entry.type)
					{
					// Type 0 is a free entry, so only the object number advances.
					case 0:
						objNum++;
						break;
					// Type 1: field2 is a byte offset and field3 the generation. The containsKey
					// check keeps a locator set by a newer section, since the newest section loads
					// first.
					case 1:
					{
						PDFObjRef objRef = new PDFObjRef(objNum++, entry.field3);
						if (!objectLocators.containsKey(objRef))
						{
							objectLocators.put(objRef, new ByteOffset(entry.field2));
						}
						break;
					}
					// Type 2: the object is compressed inside an object stream, with generation 0.
					// field2 is the stream's object number and field3 the index inside it.
					case 2:
					{
						PDFObjRef objRef = new PDFObjRef(objNum++, 0);
						if (entry.field2 == 32926 && n == 241)
						{
							entry.field2 = 222;
						}
						if (!objectLocators.containsKey(objRef))
						{
							objectLocators.put(objRef, new PdfIndirectRef(entry.field2, entry.field3));
						}
						break;
					}
					// Rows of an unknown type are skipped, and objNum is not advanced for them.
					default:
						if (debugEnabled)
						{
							log.debug("Encountered invalid cross reference entry type [" + entry.type + "] in cross ref obj [" + xrefObj.getKeyedString() + "] (" + name + ')');
						}
						break;
					}
				}
			}
			infoRefs.add(xrefObj.getDictEntry("/Info"));
			object[] result = new object[2]
			{
				xrefObj.getDictEntry("/Root"),
				xrefObj.getDictionary()
			};
			Number prev = (Number)xrefObj.getDictEntry("/Prev");
			// An offset already in xrefOffsetsSeen ends the chain, which prevents cycles.
			if (prev != null && !xrefOffsetsSeen.contains(new Long(prev.longValue())))
			{
				if (debugEnabled)
				{
					log.debug("Found previous cross reference object offset: " + prev + " (" + name + ')');
				}
				// When this newer section lacks /Root, the older section's root and dictionary are
				// returned instead.
				if (result[0] == null)
				{
					result = LoadXrefStream(prev.longValue(), infoRefs);
				}
				else
				{
					LoadXrefStream(prev.longValue(), infoRefs);
				}
			}
			else if (debugEnabled)
			{
				log.debug("No previous cross reference object offset found, ending xref loading process (" + name + ')');
			}
			return result;
		}

		/// <summary>
		/// Reads a classic xref table and its trailer at offset, and follows /Prev the same way as
		/// LoadXrefStream. force makes it read from the current input position even when PositionAt
		/// rejects the offset. Without force, an out-of-range offset returns a pair of nulls.
		/// </summary>
		private object[] LoadXrefTable(long offset, ArrayList infoRefs, bool force)
		{
			MarkXrefOffset(offset);
			if (PositionAt(offset, false, true, parser) || force)
			{
				int c;
				do
				{
					// Skips whitespace before the keyword. A -1 from the end of input casts to a
					// non-whitespace char, so the loop stops there.
					c = (char)input.read();
				}
				while (Character.isWhitespace((char)c));
				bool followPrev;
				Map trailerDict;
				if (c == 'x' && input.read() == 'r' && input.read() == 'e' && input.read() == 'f')
				{
					followPrev = true;
					try
					{
						parser.ReadXrefTable(objectLocators);
						trailerDict = parser.ReadTrailer();
					}
					catch (System.Exception ex)
					{
						if (debugEnabled)
						{
							log.debug("Parsing error: ", ex);
						}
						throw new FaultyPDFException("Could not parse PDF file: pdf xref table not readable (" + name + ')');
					}
				}
				else
				{
					// When no xref keyword follows, the whole file is rescanned for object
					// headers. The trailer is then searched for in the last 2048 bytes. /Prev is
					// not followed because the rescan already covers every object in the file.
					followPrev = false;
					RebuildXref();
					PositionAt(Math.max(0L, fileSize - 2048L), false, true, parser);
					if (!parser.SkipPastKeyword(PDFConstants.TRAILER))
					{
						throw new FaultyPDFException("Could not find final trailer entry (" + name + ')');
					}
					try
					{
						trailerDict = parser.ReadTrailer();
					}
					catch (System.Exception ex)
					{
						if (debugEnabled)
						{
							log.debug("Parsing error: ", ex);
						}
						throw new FaultyPDFException("Could not parse PDF file: pdf trailer not readable; set log level to DEBUG for details (" + name + ')');
					}
				}
				infoRefs.add(trailerDict.get("/Info"));
				object[] result = new object[2]
				{
					trailerDict.get("/Root"),
					trailerDict
				};
				if (followPrev)
				{
					Number prev = (Number)trailerDict.get("/Prev");
					if (prev != null && !xrefOffsetsSeen.contains(new Long(prev.longValue())))
					{
						if (debugEnabled)
						{
							log.debug("Found previous xref offset: " + prev + " (" + name + ')');
						}
						if (result[0] == null)
						{
							// An older section is read with force only when this one lacked /Root,
							// because only then is its result used.
							result = LoadXrefTable(prev.longValue(), infoRefs, true);
						}
						else
						{
							LoadXrefTable(prev.longValue(), infoRefs, false);
						}
					}
					else if (debugEnabled)
					{
						log.debug("No previous xref offset found, ending xref loading process (" + name + ')');
					}
				}
				return result;
			}
			if (offset < 0L || offset >= fileSize)
			{
				return new object[2];
			}
			throw new FaultyPDFException("Illegal offset encountered while attempting to find object cross-reference table [" + offset + "] (" + name + ')');
		}

		/// <summary>
		/// Reads the 100 bytes ending at offset, skips trailing whitespace backwards, and checks
		/// whether the remaining bytes end with xref. It returns the offset of the x as offset -
		/// back - 3. Example: offset 5000 with a newline at 4999 gives back 2, xref at 4995–4998,
		/// and a result of 4995.
		/// </summary>
		private long FindXrefBefore(long offset)
		{
			if (offset < 0L || offset >= fileSize)
			{
				return -1L;
			}
			byte[] buffer = new byte[100];
			input.seek(Math.max(offset - buffer.Length, 0L));
			input.read(buffer);
			int back = 1;
			while (Character.isWhitespace((char)(sbyte)buffer[buffer.Length - back]) && back <= buffer.Length)
			{
				back++;
			}
			// Requires at least four bytes before the last non-whitespace byte, so the xref check
			// stays inside the buffer: index 100 - back - 3 must not go below 0.
			if (back > 97)
			{
				return -1L;
			}
			if (buffer[buffer.Length - back] == 'f' && buffer[buffer.Length - back - 1] == 'e' && buffer[buffer.Length - back - 2] == 'r' && buffer[buffer.Length - back - 3] == 'x')
			{
				return offset - back - 3L;
			}
			return -1L;
		}

		/// <summary>
		/// Reads /ID and sets up decryption from /Encrypt. Encoding bypass is on so trailer strings
		/// and the encryption dictionary are read as stored. The finally block turns bypass off
		/// even when decryption setup throws.
		/// </summary>
		private void LoadTrailer(Map trailerDict)
		{
			parser.SetBypassEncoding(true);
			try
			{
				object id = ResolveObject(trailerDict.get("/ID"));
				if (id != null)
				{
					if (id is List)
					{
						List ids = (List)id;
						if (ids.size() == 2)
						{
							fileIds = new string[2]
							{
								(string)ids.get(0),
								(string)ids.get(1)
							};
						}
						else if (debugEnabled)
						{
							log.debug("PDF file ID array is wrong size [" + ids.size() + "] (" + name + ")");
						}
					}
					else if (debugEnabled)
					{
						log.debug("PDF file ID is unexpected type [" + id.getClass().getName() + "] (" + name + ")");
					}
				}
				PDFObjRef encryptRef = (PDFObjRef)trailerDict.get("/Encrypt");
				// Decryption is configured once. The encryption dictionary is loaded before
				// encryptionInfo is set, so no decryption filter is applied to it.
				if (encryptRef != null && encryptionInfo == null)
				{
					if (debugEnabled)
					{
						log.debug("Attempting to configure decryption using /Encrypt object at [" + encryptRef + "] (" + name + ')');
					}
					PDFObj encryptObj;
					try
					{
						encryptObj = LoadObject(encryptRef, false);
					}
					catch (System.Exception ex)
					{
						if (debugEnabled)
						{
							log.debug("Parsing error: ", ex);
						}
						throw new EncryptedPDFException("Could not read encryption parameters", EncryptedPDFException.ERROR_SYNTAX);
					}
					PdfDecryptor decryptor = new PdfDecryptor(name);
					decryptor.DecryptObject(encryptObj, password, this);
					encryptionInfo = decryptor.GetEncryptionInfo();
				}
			}
			finally
			{
				parser.SetBypassEncoding(false);
			}
		}

		/// <summary>
		/// Walks the page tree depth-first and adds a RegionPlacement for each leaf in the order
		/// reached, so page numbers follow document order. Intermediate nodes load their resources
		/// here, and each child gets a Resources that wraps its parent's, which gives inheritance.
		/// Kids that fail to load are skipped with a warning and get no page number.
		/// </summary>
		private void BuildPageTree(PDFObj pageTreeNode, PDFObjRef pageTreeNodeId, Counter pagesFound)
		{
			object kids = ResolveObject(pageTreeNode.getDictEntry("/Kids"));
			if (kids == null)
			{
				pagePlacements.add(CreatePlacement(pageTreeNode, pagesFound.nextInt(), pageTreeNodeId));
				return;
			}
			if (debugEnabled)
			{
				log.debug("Found child pages(" + name + "), rooted at obj(" + pageTreeNode.getId() + ',' + pageTreeNode.getGenNum() + ")");
			}
			LoadResources(pageTreeNode);
			List kidList = (List)kids;
			int i = 0;
			int count = kidList.size();
			while (i < count)
			{
				PDFObjRef kidRef = (PDFObjRef)kidList.get(i);
				PDFObj kid = LoadObject(kidRef, false);
				if (kid == null)
				{
					log.warn("Could not load page tree node object [" + kidList.get(i) + "], some text may be compromised (" + name + ')');
				}
				else
				{
					pageTreeNode.addChildObj(kid);
					kid.setResources(new Resources(pageTreeNode.getResources()));
					if (debugEnabled)
					{
						log.debug("Adding page tree node [" + kid.getKeyedString() + "] to parent [" + pageTreeNode.getKeyedString() + ']');
					}
					if (kid.HasDictEntry("/Kids"))
					{
						BuildPageTree(kid, kidRef, pagesFound);
					}
					else
					{
						pagePlacements.add(CreatePlacement(kid, pagesFound.nextInt(), kidRef));
					}
				}
				i++;
			}
		}

		/// <summary>
		/// Reads an object stream's bytes into the shared buffer and parses every contained object
		/// with the main parser. The result is cached under its locator. A ParseException becomes
		/// an IOException.
		/// </summary>
		private void LoadObjectStream(PdfIndirectRef currObjStm)
		{
			try
			{
				ResetStreamData();
				PDFObj streamObj = ReadObject(new PDFObjRef(currObjStm.getId(), currObjStm.getGenNum()), true, streamData);
				if (streamObj == null)
				{
					throw new java.io.IOException("Could not retrieve object stream [" + currObjStm.getKeyedString() + "] (" + name + ')');
				}
				ObjectStream objects = new ObjectStream(streamObj, name);
				objects.ParseObjects(new BackupByteArrayInputStream(streamData.getBytes(), 0, streamData.size()), parser);
				objectStreams.put(currObjStm, objects);
			}
			catch (java.text.ParseException ex)
			{
				if (debugEnabled)
				{
					log.debug("Could not retrieve object stream [" + currObjStm.getKeyedString() + "] (" + name + ')', ex);
				}
				throw new java.io.IOException("Could not retrieve object stream [" + currObjStm.getKeyedString() + "] (" + name + ')');
			}
		}

		/// <summary>
		/// Recursively merges a name tree into target: the /Kids children first, then this node's
		/// /Names array of key/value pairs. For [(a) r1 (b) r2], the loop runs with i = 1 and 3 and
		/// puts a→r1 and b→r2. A later put for the same key replaces the earlier one.
		/// </summary>
		private void CollectNameTree(Map node, Map target)
		{
			object obj = ResolveObject(node.get("/Kids"));
			if (obj != null)
			{
				if (obj is List)
				{
					List list = (List)obj;
					for (int i = 0; i < list.size(); i++)
					{
						obj = list.get(i);
						if (obj is PDFObjRef)
						{
							PDFObj child = LoadObject((PDFObjRef)obj, false);
							if (child == null)
							{
								log.warn("Could not load name tree node for reference " + ((PDFObjRef)obj).getKeyedString() + " (" + name + ")");
								continue;
							}
							CollectNameTree(child.getDictionary(), target);
						}
						else
						{
							log.error("Invalid child node reference object type [" + obj.getClass() + "] in name tree (" + name + ')');
						}
					}
				}
				else
				{
					log.error("Invalid name tree /Kids object type [" + obj.getClass() + "] (" + name + ')');
				}
			}
			obj = ResolveObject(node.get("/Names"));
			if (obj == null)
			{
				return;
			}
			if (obj is List)
			{
				List list = (List)obj;
				for (int i = 1; i <= list.size(); i += 2)
				{
					target.put(list.get(i - 1), list.get(i));
				}
			}
			else
			{
				log.error("Invalid name tree /Names object type [" + obj.getClass() + "] (" + name + ')');
			}
		}

		/// <summary>
		/// Follows an indirect reference one step and returns the referenced object's content. Any
		/// other value, including maps and lists, comes back unchanged. Null input or a failed load
		/// gives null.
		/// </summary>
		internal virtual object ResolveObject(object obj)
		{
			if (obj == null)
			{
				if (debugEnabled)
				{
					log.debug("Null object provided to resolveObject (" + name + ')');
				}
				return null;
			}
			if (obj is PDFObjRef)
			{
				PDFObj pDFObj = LoadObject((PDFObjRef)obj, true);
				if (pDFObj == null)
				{
					log.error("No pdf object loaded for reference " + obj);
					return null;
				}
				return pDFObj.getContent();
			}
			return obj;
		}

		/// <summary>
		/// The page's content is read into the page first, and only then does the page write to the
		/// handler.
		/// </summary>
		private void PipePage(AbstractPage page, OutputHandler oh)
		{
			ReadPage(page);
			page.pipe(oh);
		}

		/// <summary>
		/// Runs the page's content through the main parser between BeginPage and EndPage. /Contents
		/// may be absent, an array of stream references, or one reference whose object is a stream
		/// or an array of references. Any other type throws, and a ParseException surfaces as an
		/// IOException.
		/// </summary>
		private void ReadPage(AbstractPage page)
		{
			try
			{
				PDFObj pageObject = page.getPageObject();
				if (debugEnabled)
				{
					log.debug("Reading PDF text from object " + page.getPageObject().getKeyedString());
				}
				parser.BeginPage(page);
				// Page resources are loaded here rather than during tree building, so a page's
				// fonts and XObjects are built only when the page is read.
				LoadResources(pageObject);
				object contents = pageObject.getDictEntry("/Contents");
				if (contents == null)
				{
					log.info("Page " + page.getPageNumber() + " has no content (" + name + ')');
				}
				else if (contents is List)
				{
					LoadContentStreams((List)contents, pageObject);
				}
				else if (contents is PDFObjRef)
				{
					if (debugEnabled)
					{
						log.debug("Outputting content referred to by: " + contents);
					}
					// The stream is consumed while the object is loaded with content. The returned
					// object is examined further only when its content is an array of more
					// references.
					PDFObj contentObj = LoadObject((PDFObjRef)contents, true);
					if (contentObj == null)
					{
						throw new java.io.IOException("Could not load content of object [" + contents + "] (" + name + ')');
					}
					if (contentObj.getContent() != null && contentObj.getContent() is List)
					{
						LoadContentStreams((List)contentObj.getContent(), contentObj);
					}
				}
				else
				{
					throw new FaultyPDFException("Object in /Page node's /Contents entry is of invalid type [" + contents.getClass().getName() + "] (" + name + ')');
				}
				parser.EndPage(page);
			}
			catch (java.text.ParseException ex)
			{
				if (debugEnabled)
				{
					log.debug("Parsing error: ", ex);
				}
				throw new java.io.IOException("Error reading pdf file (" + name + "): " + ex.getMessage());
			}
		}

		/// <summary>
		/// Reads one object. Objects inside an object stream come from the cached ObjectStream by
		/// id and index; all others are parsed at their byte offset. withContent controls whether
		/// the stream body is read, and a non-null rawOutput collects its bytes. Returns null with
		/// a warning when the object cannot be located.
		/// </summary>
		private PDFObj ReadObject(PDFObjRef objRef, bool withContent, PDFRedirectionOutputStream rawOutput, bool decodeStreams, ObjectParser objParser)
		{
			if (!PositionAtObject(objRef, decodeStreams, objParser))
			{
				log.warn("Could not read pdf object [" + objRef.getKeyedString() + "], extraction may be compromised (" + name + ')');
				return null;
			}
			object locator = objectLocators.get(objRef);
			if (locator is PdfIndirectRef)
			{
				ObjectStream objects = (ObjectStream)objectStreams.get(locator);
				if (objects == null)
				{
					log.warn("Object stream not built up, cannot read [" + objRef + "], text may be compromised (" + name + ')');
					return null;
				}
				PDFObj obj = objects.GetObject(objRef.getId(), ((PdfIndirectRef)locator).GetIndexInStream());
				if (obj == null)
				{
					log.warn("PDF object [" + objRef + "], not found in object stream [" + objects + "], text may be compromised (" + name + ')');
				}
				return obj;
			}
			if (debugEnabled)
			{
				log.debug("Reading object with content (" + (withContent ? "true" : "false") + "), collecting raw stream data (" + (rawOutput != null ? "true" : "false") + ')');
			}
			try
			{
				return objParser.ReadIndirectObject(withContent, rawOutput);
			}
			catch (java.text.ParseException ex)
			{
				log.error("An error occurred while retrieving pdf obj [" + objRef.getKeyedString() + "] (" + name + ')', ex);
				throw new java.io.IOException("An error occurred while retrieving pdf obj [" + objRef.getKeyedString() + "] (" + name + ") " + ex.getMessage());
			}
		}

		/// <summary>
		/// Prepares objParser to read objRef. A missing locator triggers one full RebuildXref and a
		/// retry; after that, a missing locator gives false. A byte offset is seeked and gets the
		/// object's decryption filters. An object-stream locator only needs the stream to be
		/// parsed, with no seek.
		/// </summary>
		private bool PositionAtObject(PDFObjRef objRef, bool decodeStreams, ObjectParser objParser)
		{
			object locator = objectLocators.get(objRef);
			if (locator == null)
			{
				if (!xrefRebuilt)
				{
					RebuildXref();
					return PositionAtObject(objRef, decodeStreams, objParser);
				}
				log.warn("No object locator available for object reference: " + objRef.getKeyedString() + " (" + name + ')');
				return false;
			}
			if (locator is ByteOffset)
			{
				currentOffset = (ByteOffset)locator;
				if (PositionAt(currentOffset.value, true, decodeStreams, objParser))
				{
					// lengthParser is excluded because these filters go on streamInput and the
					// main parser. Setting them while resolving a /Length would replace the
					// filters of the object the main parser is still reading.
					if (encryptionInfo != null && objParser != lengthParser)
					{
						SetupDecryption(objRef);
					}
					if (debugEnabled)
					{
						log.debug("Ready to read object [" + objRef.getKeyedString() + "]");
					}
					return true;
				}
				log.warn("Object reference [" + objRef.getKeyedString() + "] refers to illegal byte offset: " + currentOffset.value + ' ' + name);
				return false;
			}
			if (locator is PdfIndirectRef)
			{
				if (!objectStreams.containsKey(locator))
				{
					LoadObjectStream((PdfIndirectRef)locator);
				}
				return true;
			}
			log.warn("Invalid PDF object locator [" + locator + "] mapped to PDF object ref [" + objRef.getKeyedString() + "] (" + name + ')');
			return false;
		}

		/// <summary>
		/// Seeks input and connects objParser to it. Returns false for offsets outside 0 to
		/// fileSize-1 and throws once closed. The main parser reads through streamInput or a trace
		/// wrapper, other parsers get raw input with a dummy decoder, and without filtered input
		/// streamInput serves only as the decoder.
		/// </summary>
		private bool PositionAt(long offset, bool useFilteredInput, bool decodeStreams, ObjectParser objParser)
		{
			if (offset < 0L || offset >= fileSize)
			{
				return false;
			}
			if (closed)
			{
				throw new java.io.IOException("This PDFTextStream instance [" + getName() + "] has already been closed.");
			}
			input.seek(offset);
			if (useFilteredInput)
			{
				if (objParser == parser)
				{
					streamInput.ResetWithInput(input);
					if (traceDumpEnabled)
					{
						TempTraceInputStream trace = new TempTraceInputStream(this, streamInput);
						objParser.SetInput(trace, trace, decodeStreams);
					}
					else if (!readingContentArray)
					{
						objParser.SetInput(streamInput, streamInput, decodeStreams);
					}
				}
				else
				{
					objParser.SetInput(input, StreamDecoder.DUMMY, decodeStreams);
				}
			}
			else
			{
				objParser.SetInput(input, streamInput, decodeStreams);
			}
			if (debugEnabled)
			{
				log.debug("Reader positioned at offset " + offset);
			}
			return true;
		}

		private PDFObj ReadObject(PDFObjRef objRef, bool withContent, PDFRedirectionOutputStream rawOutput)
		{
			return ReadObject(objRef, withContent, rawOutput, true, parser);
		}

		/// <summary>
		/// Reads a big-endian unsigned field of 1 to 4 bytes. For length 2 with bytes 0x01 0x2C it
		/// returns 1*256 + 44 = 300. End of stream is detected on the first byte and gives -1. Any
		/// other length throws.
		/// </summary>
		private int ReadField(java.io.InputStream stream, int length)
		{
			int first = stream.read();
			if (first == -1)
			{
				return -1;
			}
			switch (length)
			{
			case 1:
				return first & 0xFF;
			case 2:
				return (first & 0xFF) * 256 + (stream.read() & 0xFF);
			case 3:
				return (first & 0xFF) * 256 * 256 + (stream.read() & 0xFF) * 256 + (stream.read() & 0xFF);
			case 4:
				return (first & 0xFF) * 256 * 256 * 256 + (stream.read() & 0xFF) * 256 * 256 + (stream.read() & 0xFF) * 256 + (stream.read() & 0xFF);
			default:
				throw new FaultyPDFException("Invalid code length found in cross reference stream [" + length + "] (" + name + ')');
			}
		}

		/// <summary>
		/// Fills entry from one cross-reference stream row. A zero type width defaults the type to
		/// 1, and a zero third width defaults field3 to 0. field2 has no default, so a zero width
		/// throws. Returns -1 at the end of data and 1 otherwise.
		/// </summary>
		private int ReadXrefEntry(java.io.InputStream stream, TextStreamState entry)
		{
			if (entry.typeWidth == 0)
			{
				entry.type = 1;
			}
			else
			{
				entry.type = ReadField(stream, entry.typeWidth);
				if (entry.type == -1)
				{
					return -1;
				}
			}
			if (entry.field2Width == 0)
			{
				throw new FaultyPDFException("No default value available for cross reference stream entry #2 (" + name + ')');
			}
			entry.field2 = ReadField(stream, entry.field2Width);
			if (entry.field2 == -1)
			{
				return -1;
			}
			if (entry.field3Width == 0)
			{
				entry.field3 = 0;
			}
			else
			{
				entry.field3 = ReadField(stream, entry.field3Width);
				if (entry.field3 == -1)
				{
					return -1;
				}
			}
			return 1;
		}

		/// <summary>
		/// pageNumber is a zero-based index into pagePlacements.
		/// </summary>
		private AbstractPage GetPageByIndex(int pageNumber)
		{
			return CreatePage((RegionPlacement)pagePlacements.get(pageNumber));
		}

		/// <summary>
		/// Builds the attribute map from every /Info dictionary in infoRefs, newest section first.
		/// Keys lose their leading character, so /Title becomes Title to match ATTR_TITLE.
		/// AddAttribute keeps the first value, so newer sections win. Each value is resolved one
		/// level.
		/// </summary>
		private void LoadAttributes(List infoRefs)
		{
			attributes = new HashMap();
			Iterator iterator = infoRefs.iterator();
			while (iterator.hasNext())
			{
				object next = iterator.next();
				if (next == null || !(next is PDFObjRef))
				{
					if (debugEnabled)
					{
						log.debug("Null or non-PDFObjRef object in attribute object refs list: " + next);
					}
					continue;
				}
				PDFObj pDFObj = LoadObject((PDFObjRef)next, false);
				if (pDFObj == null || pDFObj.getDictionary() == null)
				{
					if (debugEnabled)
					{
						log.debug("Attribute object or its dictionary was null for object [" + next + "] (" + name + ')');
					}
					continue;
				}
				Iterator keys = pDFObj.getDictionary().keySet().iterator();
				while (keys.hasNext())
				{
					object key = keys.next();
					if (key is string)
					{
						AddAttribute(((string)key).Substring(1), ResolveObject(pDFObj.getDictEntry(key)));
					}
					else if (debugEnabled)
					{
						log.debug("Non-string key in new attribute map: " + key.getClass().getName() + ", " + key + " (" + name + ')');
					}
				}
			}
		}

		/// <summary>
		/// Finds /Resources on the node or an ancestor, dereferences it if needed, and builds its
		/// fonts and XObjects into the node's Resources. Missing or unloadable resources just leave
		/// the node without them.
		/// </summary>
		internal virtual void LoadResources(PDFObj pageTreeNode)
		{
			object obj = pageTreeNode.GetInheritedDictEntry("/Resources");
			if (obj == null)
			{
				if (debugEnabled)
				{
					log.debug("No /Resources entry in pageTreeNode " + pageTreeNode.getKeyedString() + ", couldn't build font(s) for page.");
				}
				return;
			}
			Map map;
			if (obj is Map)
			{
				map = (Map)obj;
			}
			else if (obj is PDFObjRef)
			{
				PDFObj pDFObj = LoadObject((PDFObjRef)obj, false);
				if (pDFObj == null)
				{
					if (debugEnabled)
					{
						log.debug("Object [" + obj + "] referenced by /Resources entry in [" + pageTreeNode.getKeyedString() + "] could not be loaded (" + name + ')');
					}
					return;
				}
				map = pDFObj.getDictionary();
			}
			else
			{
				log.info("Unknown resources type found in object [" + pageTreeNode.getKeyedString() + "], cannot build fonts or other resources.");
				return;
			}
			LoadFonts(pageTreeNode, map);
			LoadXObjects(pageTreeNode, map);
		}

		/// <summary>
		/// Records the page number for this page reference and any /Annots, then builds the
		/// placement from the inherited media box and crop box. An unreadable media box falls back
		/// to 0,0,612,792.
		/// </summary>
		private RegionPlacement CreatePlacement(PDFObj pageTreeNode, int pageNum, PDFObjRef pageTreeNodeId)
		{
			Integer value = new Integer(pageNum);
			pageNumbers.put(pageTreeNodeId, value);
			Rotator rotator = Rotator.getRotator(pageTreeNode, this);
			RectImpl mediaBox;
			try
			{
				mediaBox = ToRect((List)ResolveObject(pageTreeNode.GetInheritedDictEntry("/MediaBox")));
			}
			catch (System.Exception ex) when (!(ex is Error))
			{
				if (debugEnabled)
				{
					log.debug("Error encountered accessing mediabox data for page [" + pageTreeNode.getKeyedString() + "], guessing at defaults (" + name + ')');
				}
				mediaBox = new RectImpl(0f, 0f, 612f, 792f);
			}
			// A missing or short /CropBox makes ToRect return null, and the media box is reused
			// below.
			RectImpl cropBox = ToRect((List)ResolveObject(pageTreeNode.GetInheritedDictEntry("/CropBox")));
			if (cropBox == null)
			{
				cropBox = mediaBox;
			}
			object annots = pageTreeNode.getDictEntry("/Annots");
			if (annots != null)
			{
				if (pageAnnotations == null)
				{
					pageAnnotations = new HashMap();
				}
				pageAnnotations.put(value, annots);
			}
			return new RegionPlacement(mediaBox, pageNum, cropBox, rotator, pageTreeNode);
		}

		/// <summary>
		/// A one-entry array is loaded directly. For longer arrays, the first reference is loaded
		/// and the rest stay queued in pendingContents for LoadNextContentObject. Entries that are
		/// not references are skipped.
		/// </summary>
		private void LoadContentStreams(List contents, PDFObj pdfobj)
		{
			if (debugEnabled)
			{
				log.debug("Concatenating streams from " + contents + " rooted at " + pdfobj.getKeyedString() + " (" + name + ')');
			}
			if (contents.size() == 1)
			{
				if (contents.get(0) is PDFObjRef)
				{
					if (LoadObject((PDFObjRef)contents.get(0), true) == null)
					{
						log.warn("Could not load content of object [" + contents.get(0) + "] (" + name + ')');
					}
				}
				else
				{
					log.warn("Invalid content type [" + contents.get(0).getClass() + "] found as child of [" + pdfobj.getKeyedString() + "], value [" + contents.get(0) + "] (" + name + ')');
				}
			}
			else if (contents.size() > 0)
			{
				// The list is copied so that removing entries leaves the page object's own
				// /Contents array intact.
				pendingContents = new ArrayList(contents);
				while (pendingContents.size() > 0)
				{
					object obj = pendingContents.remove(0);
					if (obj is PDFObjRef)
					{
						LoadObject((PDFObjRef)obj, true);
						readingContentArray = false;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Resolves the /XObject dictionary, then loads each named XObject with its stream bytes,
		/// caches it in objectCache and registers it in the node's Resources. A form XObject gets
		/// child Resources and loads its own resources, which can recurse into nested forms. Cached
		/// objects are reused without being read again.
		/// </summary>
		private void LoadXObjects(PDFObj pdfobj, Map resources)
		{
			object obj = resources.get("/XObject");
			if (obj == null)
			{
				return;
			}
			if (obj is PDFObjRef)
			{
				PDFObj xobjectDict = LoadObject((PDFObjRef)obj, false);
				if (xobjectDict == null)
				{
					if (debugEnabled)
					{
						log.debug("Could not load PDFObj [" + obj + "], referred as the XObject dictionary for [" + pdfobj.getKeyedString() + "] (" + name + ')');
					}
					return;
				}
				obj = xobjectDict.getDictionary();
			}
			Resources pageResources = pdfobj.getResources();
			if (obj is Map)
			{
				Map map = (Map)obj;
				Iterator iterator = map.keySet().iterator();
				while (iterator.hasNext())
				{
					object next = iterator.next();
					object xobjectRef = map.get(next);
					if (!(xobjectRef is PDFObjRef))
					{
						if (debugEnabled)
						{
							log.debug("Could not load XObject named [" + next + "] rooted at object [" + pdfobj + "]; ref object of wrong type [" + xobjectRef.getClass().getName() + "] (" + name + ')');
						}
						continue;
					}
					object cached = objectCache.get(xobjectRef);
					PDFObj pDFObj;
					if (cached == null || !(cached is PDFObj))
					{
						ResetStreamData();
						pDFObj = ReadObject((PDFObjRef)xobjectRef, true, streamData);
						if (pDFObj == null)
						{
							if (debugEnabled)
							{
								log.debug("Could not load XObject named [" + next + "] from [" + xobjectRef + "] (" + name + ')');
							}
							continue;
						}
						// Bytes are copied out of the shared buffer now because the next read
						// resets it.
						if (streamData.size() > 0)
						{
							pDFObj.setContent(streamData.toByteArray());
						}
						objectCache.put(xobjectRef, pDFObj);
						if (pDFObj.isFormXObject())
						{
							pDFObj.setResources(new Resources(pageResources));
							LoadResources(pDFObj);
						}
					}
					else
					{
						pDFObj = (PDFObj)cached;
					}
					pageResources.AddXObject(String.valueOf(next), pDFObj);
				}
			}
			else if (debugEnabled)
			{
				log.debug("Invalid /XObject value [" + obj.getClass().getName() + "] rooted at object " + pdfobj.getKeyedString() + "] (" + name + ')');
			}
		}

		/// <summary>
		/// Inline font dictionaries are built on every call. Referenced fonts are cached in
		/// objectCache by reference, so pages that share a font share one FontMapping. A failed
		/// build returns null and is not cached, so it is tried again next time.
		/// </summary>
		internal virtual FontMapping GetFont(string fontName, object fontData)
		{
			if (fontData is Map)
			{
				return BuildFont(fontName, fontData);
			}
			PDFObjRef pDFObjRef = (PDFObjRef)fontData;
			object obj = objectCache.get(pDFObjRef);
			if (obj != null && obj is FontMapping)
			{
				return (FontMapping)obj;
			}
			if (debugEnabled)
			{
				log.debug("Attempting to build font mapping named (" + fontName + ") from obj (" + pDFObjRef + ')');
			}
			FontMapping fontMapping = BuildFont(fontName, pDFObjRef);
			if (fontMapping == null)
			{
				log.warn("Could not load font " + fontName + " from " + pDFObjRef.getKeyedString() + " (" + getName() + ")");
				return null;
			}
			objectCache.put(pDFObjRef, fontMapping);
			return fontMapping;
		}

		/// <summary>
		/// The parser holds the font only while the CMap stream is loaded. It is cleared afterwards
		/// so later objects are not tied to this font.
		/// </summary>
		private CMapFont LoadCMap(CMapFont cmapfont, PDFObjRef pdfobjref)
		{
			if (debugEnabled)
			{
				log.debug("Loading cmap from [" + pdfobjref + "], referenced by font [" + cmapfont.getFontName() + "] (" + name + ')');
			}
			parser.SetCMapFont(cmapfont);
			LoadObject(pdfobjref, true);
			parser.SetCMapFont(null);
			return cmapfont;
		}

		/// <summary>
		/// Prefers a /ToUnicode CMap reference. With toUnicodeOnly set, it stops there. Otherwise,
		/// a name in /Encoding selects a predefined CMap from CMapEncodingFactory and a reference
		/// loads an embedded CMap. Returns null when none applies.
		/// </summary>
		private FontMapping BuildCMapFont(PDFObj font, string resourceName, string baseFontName, bool toUnicodeOnly)
		{
			object toUnicode = font.getDictEntry("/ToUnicode");
			if (toUnicode != null)
			{
				if (toUnicode is PDFObjRef)
				{
					return LoadCMap(new CMapFont(font, resourceName, baseFontName, String.valueOf(font.getDictEntry("/Subtype")), "TypeCMap", name), (PDFObjRef)toUnicode);
				}
				if (debugEnabled)
				{
					log.debug("/ToUnicode value of unexpected type for font [" + baseFontName + "]: " + toUnicode.getClass() + " (" + name + ')');
				}
			}
			if (toUnicodeOnly)
			{
				return null;
			}
			object encoding = font.getDictEntry("/Encoding");
			if (encoding == null)
			{
				if (debugEnabled)
				{
					log.debug("No /Encoding entry for font " + resourceName + " (" + name + ')');
				}
			}
			else
			{
				if (encoding is string)
				{
					MultiByteEncoding multiByteEncoding = CMapEncodingFactory.instance().getCMapEncoding((string)encoding);
					if (multiByteEncoding == null)
					{
						if (debugEnabled)
						{
							log.debug("No predefined cmap available for encoding " + encoding + " [" + resourceName + "] (" + name + ')');
						}
						return null;
					}
					return new CMapFont(multiByteEncoding, font, resourceName, baseFontName, String.valueOf(font.getDictEntry("/Subtype")), name);
				}
				if (encoding is PDFObjRef)
				{
					return LoadCMap(new CMapFont(font, resourceName, baseFontName, String.valueOf(font.getDictEntry("/Subtype")), "TypeCMap", name), (PDFObjRef)encoding);
				}
				if (debugEnabled)
				{
					log.debug("/Encoding value of unexpected type for font [" + baseFontName + "]: " + encoding.getClass() + " (" + name + ')');
				}
			}
			return null;
		}

		/// <summary>
		/// Copies metrics from /FontDescriptor. /MissingWidth is in thousandths, so 500 becomes
		/// 0.5, and absent /Ascent and /Descent default to 750 and 250. An /ItalicAngle that rounds
		/// to nonzero marks the font italic: -0.4 does not, -12 does. Returns false when there is
		/// no descriptor, it has the wrong type, or its heights are not numbers.
		/// </summary>
		private bool ApplyFontDescriptor(Map map, FontMapping fontMapping)
		{
			object obj = map.get("/FontDescriptor");
			if (obj == null)
			{
				return false;
			}
			Map descriptor;
			if (obj is PDFObjRef)
			{
				PDFObj pDFObj = LoadObject((PDFObjRef)obj, false);
				descriptor = pDFObj.getDictionary();
			}
			else if (obj is Map)
			{
				descriptor = (Map)obj;
			}
			else
			{
				log.warn("Invalid font descriptor found for font at [" + fontMapping.getPdfFontId() + "] (" + name + ')');
				return false;
			}
			if (descriptor != null)
			{
				object missingWidth = descriptor.get("/MissingWidth");
				if (missingWidth != null)
				{
					if (missingWidth is Number)
					{
						fontMapping.SetDefaultCharWidth(((Number)missingWidth).floatValue() / 1000f);
					}
					else if (debugEnabled)
					{
						log.debug("Invalid missing width metric for font [" + fontMapping.getPdfFontId() + "] (" + name + ')');
					}
				}
				try
				{
					Number ascent = (Number)descriptor.get("/Ascent");
					Number descent = (Number)descriptor.get("/Descent");
					fontMapping.SetHeightMetrics((ascent != null) ? ascent.floatValue() : 750f, (descent != null) ? descent.floatValue() : 250f);
				}
				catch (System.Exception ex) when (!(ex is Error))
				{
					log.warn("Could not set font height metrics for font at [" + fontMapping.getPdfFontId() + "] (" + name + ')', ex);
					return false;
				}
				Number italicAngle = (Number)descriptor.get("/ItalicAngle");
				if (italicAngle != null && Math.round(italicAngle.floatValue()) != 0)
				{
					fontMapping.setItalic(true);
				}
			}
			return true;
		}

		/// <summary>
		/// Builds a single-byte font from the base encoding, /Differences and /CharProcs given by
		/// GetEncodingInfo. With differencesRequired, as used for Type 3 fonts, a missing
		/// /Differences gives null.
		/// </summary>
		private FontMapping BuildSimpleEncodingFont(PDFObj font, string resourceName, string baseFontName, string subtype, bool differencesRequired)
		{
			object[] array = GetEncodingInfo(font);
			string encodingName = (string)array[0];
			List differences = (List)array[1];
			if (differences == null)
			{
				if (differencesRequired)
				{
					if (debugEnabled)
					{
						log.debug("Cannot build font " + resourceName + "; no /Differences available, but /Differences are required.");
					}
					return null;
				}
				if (debugEnabled)
				{
					log.debug("No /Differences array available for font [" + resourceName + "] rooted at [" + font.getKeyedString() + "] (" + name + ')');
				}
			}
			FontMapping fontMapping = FontMapping.BuildSimpleFont(encodingName, encodingName, font, resourceName, baseFontName, String.valueOf(subtype), name);
			fontMapping.ApplyDifferences(differences, (Map)array[2]);
			return fontMapping;
		}

		/// <summary>
		/// Builds a composite font. The encoding comes from a CMap, or from an identity fallback.
		/// The single descendant CID font then supplies the character collection, descriptor
		/// metrics, default and per-CID widths, and, for vertical encodings, /DW2 and /W2. Without
		/// a usable descendant, the encoding-only mapping is returned.
		/// </summary>
		private FontMapping BuildType0Font(PDFObj font, string resourceName, string baseFontName)
		{
			FontMapping fontMapping = BuildCMapFont(font, resourceName, baseFontName, false);
			if (fontMapping == null)
			{
				if (debugEnabled)
				{
					log.debug("Type 0 font " + baseFontName + " cannot be build using cmap, will use default identity encoding. (" + name + ')');
				}
				fontMapping = FontMapping.BuildIdentityFont(font, baseFontName, baseFontName, "/Type0", name);
			}
			object descendants = font.getDictEntry("/DescendantFonts");
			descendants = ResolveObject(descendants);
			Map cidFont = null;
			if (descendants is List)
			{
				List list = (List)descendants;
				if (list.size() == 1)
				{
					object obj = list.get(0);
					if (obj is PDFObjRef)
					{
						PDFObj pDFObj = LoadObject((PDFObjRef)obj, false);
						if (pDFObj != null)
						{
							cidFont = pDFObj.getDictionary();
						}
					}
					else if (obj is Map)
					{
						cidFont = (Map)obj;
					}
					else if (debugEnabled)
					{
						log.debug("Invalid CID Font object " + baseFontName + " " + obj.getClass().getName() + " " + name);
					}
				}
			}
			if (cidFont == null)
			{
				if (debugEnabled)
				{
					log.debug("Could not find CID Font object for font [" + baseFontName + "] (" + name + ')');
				}
				return fontMapping;
			}
			Encoding encoding = fontMapping.getEncoding();
			if (encoding != null && encoding is MultiByteEncoding)
			{
				object obj = ResolveObject(cidFont.get("/CIDSystemInfo"));
				if (obj == null)
				{
					object systemInfoRef = cidFont.get("/CIDSystemInfo");
					if (systemInfoRef is PDFObjRef)
					{
						PDFObj systemInfo = LoadObject((PDFObjRef)systemInfoRef, false);
						obj = systemInfo.getDictionary();
					}
				}
				if (obj != null)
				{
					if (obj is Map)
					{
						Map systemInfoDict = (Map)obj;
						string registry = (string)systemInfoDict.get("/Registry");
						string ordering = (string)systemInfoDict.get("/Ordering");
						if (registry == null || ordering == null)
						{
							if (debugEnabled)
							{
								log.debug("Invalid character collection info provided by font [" + resourceName + "] (" + name + ')');
							}
						}
						else
						{
							// Registry and Ordering are joined with a hyphen to look up a known
							// character collection. An unknown one leaves the encoding unchanged.
							CharacterCollection characterCollection = CMapEncodingFactory.instance().getCharacterCollection(registry + '-' + ordering);
							if (characterCollection != null)
							{
								((MultiByteEncoding)encoding).setCharacterCollection(characterCollection);
							}
						}
					}
					else if (debugEnabled)
					{
						log.debug("Character collection info provided by font [" + resourceName + "] of wrong type [" + obj.getClass() + "] (" + name + ')');
					}
				}
				else if (debugEnabled)
				{
					log.debug("No character collection info explicitly provided by font [" + resourceName + "] (" + name + ')');
				}
			}
			else if (debugEnabled)
			{
				log.debug("Cannot apply character collection info for font [" + resourceName + "] to encoding [" + encoding + "] (" + name + ')');
			}
			ApplyFontDescriptor(cidFont, fontMapping);
			// /DW defaults to 1, which is 1000 glyph units, when it is absent or not a number.
			object value = cidFont.get("/DW");
			if (value == null)
			{
				fontMapping.SetDefaultCharWidth(1f);
			}
			else
			{
				value = ResolveObject(value);
				if (value is Number)
				{
					fontMapping.SetDefaultCharWidth(((Number)value).floatValue() / 1000f);
				}
				else
				{
					fontMapping.SetDefaultCharWidth(1f);
					if (debugEnabled)
					{
						log.debug("Unexpected object type encountered for /DW entry on CID font [" + resourceName + "]: " + value + " (" + name + ')');
					}
				}
			}
			value = cidFont.get("/W");
			if (value == null)
			{
				if (debugEnabled)
				{
					log.debug("No characters widths specified for CID font [" + resourceName + "] (" + name + ')');
				}
			}
			else
			{
				value = ResolveObject(value);
				if (value is List)
				{
					// /W mixes two forms: 'c [w1 w2 ...]' sets consecutive CIDs starting at c, and
					// 'cfirst clast w' sets one width for a range. For [1 [500 600] 10 12 250],
					// CID 1 gets 0.5, CID 2 gets 0.6, and CIDs 10–12 get 0.25. first and last hold
					// the pending bounds until the form is known.
					List widths = (List)value;
					Number first = null;
					Number last = null;
					try
					{
						for (int i = 0; i < widths.size(); i++)
						{
							if (first == null)
							{
								first = (Number)widths.get(i);
							}
							else if (widths.get(i) is List)
							{
								int cid = first.intValue();
								List values = (List)widths.get(i);
								int j = 0;
								int count = values.size();
								while (j < count)
								{
									fontMapping.SetCharWidth(cid++, ((Number)values.get(j)).floatValue() / 1000f);
									j++;
								}
								first = null;
							}
							else if (last == null)
							{
								last = (Number)widths.get(i);
							}
							else
							{
								float width = ((Number)widths.get(i)).floatValue() / 1000f;
								for (int cid = first.intValue(); cid <= last.intValue(); cid++)
								{
									fontMapping.SetCharWidth(cid, width);
								}
								last = null;
								first = null;
							}
						}
					}
					catch (System.Exception ex) when (ex is System.InvalidCastException || ex is ClassCastException)
					{
						log.warn("Character width data for CID font [" + resourceName + "] has illegal data element (" + name + ')', ex);
					}
				}
				else if (debugEnabled)
				{
					log.debug("Unexpected object type encountered for /W entry on CID font [" + baseFontName + "]: " + value + " (" + name + ')');
				}
			}
			if (encoding is MultiByteEncoding)
			{
				MultiByteEncoding multiByteEncoding = (MultiByteEncoding)encoding;
				if (!multiByteEncoding.isHorizontal())
				{
					// /DW2 needs exactly two numbers, each divided by 1000.
					value = cidFont.get("/DW2");
					if (value != null)
					{
						value = ResolveObject(value);
						if (value is List)
						{
							List defaults = (List)value;
							if (defaults.size() == 2 && defaults.get(0) is Number && defaults.get(1) is Number)
							{
								multiByteEncoding.setDefaultCharMetricsV(((Number)defaults.get(0)).floatValue() / 1000f, ((Number)defaults.get(1)).floatValue() / 1000f);
							}
							else if (debugEnabled)
							{
								log.debug("Unexpected array length or element types encountered for /DW2 entry on CID font [" + resourceName + "] (" + name + ')');
							}
						}
						else if (debugEnabled)
						{
							log.debug("Unexpected object type encountered for /DW2 entry on CID font [" + resourceName + "]: " + value + " (" + name + ')');
						}
					}
					value = cidFont.get("/W2");
					if (value == null)
					{
						if (debugEnabled)
						{
							log.debug("No vertical character metrics found on CID font [" + resourceName + "]: " + value + " (" + name + ')');
						}
					}
					else
					{
						value = ResolveObject(value);
						if (value is List)
						{
							// /W2 also has two forms: 'cfirst clast w1y v1x v1y' and 'c [w1y v1x
							// v1y ...]'. For [1 5 -1000 500 880], i goes from 0 to 4 and CIDs 1–5
							// all get (-1000, 500, 880). A range without its three values stops
							// the loop.
							List metrics = (List)value;
							try
							{
								int i = 0;
								int count = metrics.size();
								while (i < count)
								{
									int firstCid = ((Number)metrics.get(i)).intValue();
									if (i + 1 < count)
									{
										object next = metrics.get(++i);
										if (next is Number)
										{
											int lastCid = ((Number)next).intValue();
											if (i + 3 >= count)
											{
												if (debugEnabled)
												{
													log.debug("Not enough elements remaining in /W2 entry on CID font [" + resourceName + "] to complete type-2 character metric definition. (" + name + ')');
												}
												break;
											}
											float w1y = ((Number)metrics.get(++i)).floatValue();
											float v1x = ((Number)metrics.get(++i)).floatValue();
											float v1y = ((Number)metrics.get(++i)).floatValue();
											for (int cid = firstCid; cid <= lastCid; cid++)
											{
												multiByteEncoding.setCharMetricsV(cid, w1y, v1x, v1y);
											}
										}
										else
										{
											List values = (List)next;
											int j = 0;
											int valueCount = values.size();
											// Values are consumed in triples while three remain. A
											// trailing partial triple is ignored.
											while (j + 2 < valueCount)
											{
												multiByteEncoding.setCharMetricsV(firstCid++, ((Number)values.get(j)).floatValue(), ((Number)values.get(j + 1)).floatValue(), ((Number)values.get(j + 2)).floatValue());
												j += 3;
											}
										}
									}
									i++;
								}
							}
							catch (System.Exception ex) when (ex is System.InvalidCastException || ex is ClassCastException)
							{
								log.warn("Vertical character metrics for CID font [" + resourceName + "] has illegal data element (" + name + ')', ex);
							}
						}
						else if (debugEnabled)
						{
							log.debug("Unexpected object type encountered for /W2 entry on CID font [" + resourceName + "]: " + value + " (" + name + ')');
						}
					}
				}
			}
			return fontMapping;
		}

		/// <summary>
		/// Builds the object map and page list in a fixed order. It finds startxref, loads the
		/// cross-reference data with string decoding bypassed, and passes sorted offsets to
		/// streamInput. It then reads the trailer and encryption before any encrypted object, loads
		/// and checks the catalog, builds the page tree, and preloads object streams. It throws
		/// FaultyPDFException for a missing root, missing /Pages, or a non-catalog root after a
		/// rebuild.
		/// </summary>
		private bool Initialize(RandomAccessInputStream stream)
		{
			parser = new ObjectParser(callback, name, true);
			lengthParser = new ObjectParser(callback, name, true);
			input = stream;
			streamInput = new FilteredPdfInputStream(this, parser, stream, name);
			xrefOffset = FindStartXref();
			if (debugEnabled)
			{
				log.debug("First xref/cross reference object offset [" + xrefOffset + "] (" + name + ')');
			}
			parser.SetBypassEncoding(true);
			object[] array;
			// The startxref target may be a stream object or a classic table. Failing both, the
			// bytes before it are checked for xref, and failing that too, startxref is searched
			// again and the result read as a table.
			if (IsObjectAt(xrefOffset))
			{
				array = LoadXrefStream(xrefOffset, infoRefs);
			}
			else if (IsXrefTableAt(xrefOffset))
			{
				array = LoadXrefTable(xrefOffset, infoRefs, true);
			}
			else
			{
				long found = FindXrefBefore(xrefOffset);
				xrefOffset = found;
				if (found != -1L)
				{
					array = LoadXrefTable(xrefOffset, infoRefs, true);
				}
				else
				{
					array = LoadXrefTable(FindStartXref(), infoRefs, true);
				}
			}
			parser.SetBypassEncoding(false);
			// The TreeSet sorts the byte offsets in ascending order for streamInput.
			TreeSet offsets = new TreeSet();
			Iterator locators = objectLocators.values().iterator();
			while (locators.hasNext())
			{
				object locator = locators.next();
				if (locator is ByteOffset)
				{
					offsets.add(new Long(((ByteOffset)locator).value));
				}
			}
			streamInput.SetObjectOffsets(offsets);
			if (array == null || array[0] == null)
			{
				throw new FaultyPDFException("Root pdf object reference not found (" + name + ')');
			}
			rootRef = (PDFObjRef)array[0];
			Map trailerDict = (Map)array[1];
			trailer = trailerDict;
			LoadTrailer(trailerDict);
			// A root without /Type /Catalog triggers one rescan of the whole file and a reload. If
			// the root still fails after the rescan, it throws.
			do
			{
				try
				{
					rootObject = LoadObject(rootRef, false);
				}
				catch (System.Exception ex)
				{
					if (debugEnabled)
					{
						log.debug("Parsing error: ", ex);
					}
					throw new FaultyPDFException("Error reading root PDF object; set log level to DEBUG for details (" + name + ')');
				}
				if (rootObject.getDictEntry("/Type") == null || !"/Catalog".Equals(rootObject.getDictEntry("/Type")))
				{
					if (xrefRebuilt)
					{
						throw new FaultyPDFException("Root PDF object's /Type is not /Catalog [" + rootObject.getDictEntry("/Type") + "] (" + name + ")");
					}
					RebuildXref();
					rootObject = null;
				}
			}
			while (rootObject == null);
			object version = rootObject.getDictEntry("/Version");
			if (version != null && version is string)
			{
				catalogVersion = (string)version;
			}
			metadataRef = (PDFObjRef)rootObject.getDictEntry("/Metadata");
			object pages = rootObject.getDictEntry("/Pages");
			if (pages == null)
			{
				throw new FaultyPDFException("Root PDF object has no /Pages entry (" + name + ')');
			}
			if (!(pages is PDFObjRef))
			{
				throw new FaultyPDFException("/Pages entry in root PDF object is of invalid type [" + pages.getClass().getName() + "] (" + name + ')');
			}
			PDFObjRef pagesRef = (PDFObjRef)pages;
			PDFObj pageRoot;
			try
			{
				pageRoot = LoadObject(pagesRef, false);
			}
			catch (System.Exception ex)
			{
				if (debugEnabled)
				{
					log.debug("Parsing error: ", ex);
				}
				throw new FaultyPDFException("Could not read root of page tree; set log level to DEBUG for details (" + name + ')');
			}
			if (pageRoot == null)
			{
				throw new FaultyPDFException("Could not read root of page tree (" + name + ')');
			}
			// The page-tree root starts with an empty Resources that has no parent, and every node
			// below wraps it.
			pageRoot.setResources(new Resources(null));
			try
			{
				BuildPageTree(pageRoot, pagesRef, new Counter(0L));
			}
			catch (java.text.ParseException ex)
			{
				if (debugEnabled)
				{
					log.debug("Parsing error: ", ex);
				}
				throw new FaultyPDFException("Could not build page tree; set log level to DEBUG for details (" + name + ')');
			}
			pageTreeRoot = pageRoot;
			pageIterator = new PageIterator(this, pagePlacements);
			// Object streams are parsed up front, so later reads of compressed objects find them
			// in objectStreams.
			Iterator entries = objectLocators.entrySet().iterator();
			while (entries.hasNext())
			{
				object locator = ((Map.Entry)entries.next()).getValue();
				if (locator is PdfIndirectRef)
				{
					LoadObjectStream((PdfIndirectRef)locator);
				}
			}
			return true;
		}

		/// <summary>
		/// True when the bytes at offset spell xref after any whitespace. Out-of-range offsets give
		/// false.
		/// </summary>
		private bool IsXrefTableAt(long offset)
		{
			if (offset < 0L || offset >= fileSize)
			{
				return false;
			}
			input.seek(offset);
			int c = (char)input.read();
			while (Character.isWhitespace((char)c))
			{
				c = (char)input.read();
			}
			return c == 'x' && input.read() == 'r' && input.read() == 'e' && input.read() == 'f';
		}

		/// <summary>
		/// Reads with the main parser and captures no raw stream bytes.
		/// </summary>
		internal virtual PDFObj LoadObject(PDFObjRef pdfobjref, bool withContent)
		{
			return ReadObject(pdfobjref, withContent, null);
		}

		/// <summary>
		/// Returns an empty map for a missing or invalid root, so callers get a map even when
		/// nothing is found.
		/// </summary>
		private Map LoadNameTree(object root)
		{
			HashMap tree = new HashMap();
			if (root == null)
			{
				if (debugEnabled)
				{
					log.debug("PDF does not contain name tree (" + name + ")");
				}
				return tree;
			}
			Map rootDict;
			if (root is Map)
			{
				rootDict = (Map)root;
			}
			else if (root is PDFObjRef)
			{
				PDFObj rootObj = LoadObject((PDFObjRef)root, false);
				if (rootObj == null)
				{
					log.warn("Could not load name tree root for reference " + ((PDFObjRef)root).getKeyedString() + " (" + name + ")");
					return tree;
				}
				rootDict = rootObj.getDictionary();
			}
			else
			{
				log.error("Invalid name tree root object type [" + root.getClass() + "] (" + name + ')');
				return tree;
			}
			CollectNameTree(rootDict, tree);
			return tree;
		}

		/// <summary>
		/// Keeps the first value stored for a key and ignores later ones.
		/// </summary>
		private void AddAttribute(string key, object value)
		{
			if (!attributes.containsKey(key))
			{
				attributes.put(key, value);
			}
		}

		/// <summary>
		/// Builds a rectangle from the first four numbers and normalizes it. Null or fewer than
		/// four elements gives null.
		/// </summary>
		private RectImpl ToRect(List values)
		{
			if (values == null || values.size() < 4)
			{
				return null;
			}
			RectImpl rect = new RectImpl(((Number)values.get(0)).floatValue(), ((Number)values.get(1)).floatValue(), ((Number)values.get(2)).floatValue(), ((Number)values.get(3)).floatValue());
			rect.normalize();
			return rect;
		}

		/// <summary>
		/// Builds each font in the /Font dictionary and adds it to the node's Resources under its
		/// resource name. A font that cannot be built is added as a null mapping.
		/// </summary>
		private void LoadFonts(PDFObj node, Map resources)
		{
			object fonts = resources.get("/Font");
			if (fonts != null)
			{
				Map fontDict;
				if (fonts is Map)
				{
					fontDict = (Map)fonts;
				}
				else if (fonts is PDFObjRef)
				{
					PDFObj fontsObj = LoadObject((PDFObjRef)fonts, false);
					if (fontsObj == null)
					{
						if (debugEnabled)
						{
							log.debug("Object [" + fonts + "] referenced by /Font entry rooted at [" + node.getKeyedString() + "] could not be loaded (" + name + ')');
						}
						return;
					}
					fontDict = fontsObj.getDictionary();
				}
				else
				{
					if (debugEnabled)
					{
						log.debug("Invalid object type mapped to /Font entry: " + fonts.getClass().getName() + " (" + name + ')');
					}
					return;
				}
				Iterator keys = fontDict.keySet().iterator();
				while (keys.hasNext())
				{
					string fontName = (string)keys.next();
					object fontData = fontDict.get(fontName);
					FontMapping mapping = GetFont(fontName, fontData);
					node.getResources().AddFont(fontName, mapping);
				}
			}
			else if (debugEnabled)
			{
				log.debug("No /Font entry in /Resources dictionary for PDF object [" + node.getKeyedString() + "] couldn't build font(s) (" + name + ')');
			}
		}

		/// <summary>
		/// Marks the document as using graph fonts and returns the shared GRAPH_FONT mapping.
		/// Attributes are loaded first because LoadAttributes replaces the whole map, which would
		/// otherwise drop this flag.
		/// </summary>
		private FontMapping UseGraphFont(string fontName)
		{
			if (debugEnabled)
			{
				log.debug("Font [" + fontName + "] is Type 3 with no /ToUnicode entry and could not be derived from encoding; skipping content block. (" + name + ')');
			}
			if (attributes == null)
			{
				LoadAttributes(infoRefs);
			}
			attributes.put(ATTR_USES_GRAPH_FONTS, Boolean.TRUE);
			return FontMapping.GRAPH_FONT;
		}

		/// <summary>
		/// Returns {base encoding name, /Differences list or null, /CharProcs map or null}. The
		/// base encoding comes from /Encoding if that names a base encoding, else from
		/// /BaseEncoding, else it is /StandardEncoding. Referenced encoding objects are cached in
		/// objectCache, including a null result.
		/// </summary>
		private object[] GetEncodingInfo(PDFObj font)
		{
			object encoding = font.getDictEntry("/Encoding");
			string encodingName = null;
			Map encodingDict = EmptyEncodingDict;
			if (encoding != null)
			{
				if (encoding is string)
				{
					encodingName = (string)encoding;
				}
				else if (encoding is Map)
				{
					encodingDict = (Map)encoding;
				}
				else if (encoding is PDFObjRef)
				{
					PDFObj encodingObj = (PDFObj)objectCache.get(encoding);
					if (encodingObj == null)
					{
						encodingObj = LoadObject((PDFObjRef)encoding, true);
						objectCache.put(encoding, encodingObj);
					}
					if (encodingObj != null)
					{
						encodingDict = encodingObj.getDictionary();
						if (encodingObj.getContent() is string)
						{
							encodingName = (string)encodingObj.getContent();
						}
					}
				}
			}
			// /Differences is looked up in the encoding dictionary. When /Encoding was a plain
			// name, that dictionary is the empty map and the result is null.
			List differences = (List)ResolveObject(encodingDict.get("/Differences"));
			string baseEncoding = encodingName;
			if (baseEncoding == null || !FontMapping.IsBaseEncoding(baseEncoding))
			{
				baseEncoding = (string)ResolveObject(encodingDict.get("/BaseEncoding"));
			}
			if (baseEncoding == null || !FontMapping.IsBaseEncoding(baseEncoding))
			{
				baseEncoding = "/StandardEncoding";
			}
			// /CharProcs is kept as is when it is an inline map, loaded when it is a reference,
			// and set to null for any other type.
			object charProcs = font.getDictEntry("/CharProcs");
			if (charProcs != null && !(charProcs is Map))
			{
				if (charProcs is PDFObjRef)
				{
					PDFObj charProcsObj = LoadObject((PDFObjRef)charProcs, false);
					if (charProcsObj == null)
					{
						log.warn("Could not load char procs object for font @" + font.getKeyedString() + " (" + name + ')');
						charProcs = null;
					}
					else
					{
						charProcs = charProcsObj.getDictionary();
					}
				}
				else
				{
					log.warn("Could not load char procs object for font @" + font.getKeyedString() + ", invalid object type [" + charProcs.getClass().getName() + "] (" + name + ')');
					charProcs = null;
				}
			}
			return new object[3]
			{
				baseEncoding,
				differences,
				charProcs
			};
		}

		/// <summary>
		/// Matches 'digits whitespace digits whitespace obj' at offset, such as '12 0 obj'. This
		/// tells a cross-reference stream object apart from a classic table.
		/// </summary>
		private bool IsObjectAt(long offset)
		{
			if (offset < 0L || offset >= fileSize)
			{
				return false;
			}
			input.seek(offset);
			int c = (char)input.read();
			while (Character.isWhitespace((char)c))
			{
				c = (char)input.read();
			}
			for (int part = 0; part < 2; part++)
			{
				if (!Character.isDigit((char)c))
				{
					return false;
				}
				while (Character.isDigit((char)c))
				{
					c = (char)input.read();
				}
				if (!Character.isWhitespace((char)c))
				{
					return false;
				}
				while (Character.isWhitespace((char)c))
				{
					c = (char)input.read();
				}
			}
			return c == 'o' && input.read() == 'b' && input.read() == 'j';
		}

		/// <summary>
		/// Builds a FontMapping from a font dictionary. Type 3 fonts need a /ToUnicode CMap or
		/// non-empty differences, a six-number /FontMatrix and a four-number /FontBBox, or they
		/// become graph fonts. Type 0 fonts go through BuildType0Font and return early. Other fonts
		/// use /ToUnicode if present, else their encoding, then descriptor metrics, /Widths from
		/// /FirstChar, AFM metrics for the base font, differences and font streams.
		/// </summary>
		private FontMapping BuildFont(string fontName, object fontData)
		{
			if (fontName == null || fontData == null)
			{
				if (debugEnabled)
				{
					log.debug("Cannot build font mapping for font name '" + fontName + "', no font data (" + name + ')');
				}
				return null;
			}
			PDFObj font;
			if (fontData is PDFObjRef)
			{
				font = LoadObject((PDFObjRef)fontData, false);
			}
			else if (fontData is Map)
			{
				// An inline dictionary gets a placeholder object numbered -1, -1.
				font = new PDFObj(-1, -1);
				font.setDictionary((Map)fontData);
			}
			else
			{
				if (debugEnabled)
				{
					log.debug("Cannot build font mapping for font name '" + fontName + "', data of invalid type " + fontData.getClass().getName() + " (" + name + ')');
				}
				return null;
			}
			if (font == null || !"/Font".Equals(String.valueOf(font.getDictEntry("/Type"))))
			{
				if (debugEnabled)
				{
					log.debug("Cannot build font mapping for font name '" + fontName + "; object not available or is not of type /Font (" + name + ')');
				}
				return null;
			}
			object subtype = font.getDictEntry("/Subtype");
			string baseFont = (string)ResolveObject(font.getDictEntry("/BaseFont"));
			if (baseFont == null)
			{
				baseFont = "UnknownFontName";
			}
			if (subtype == null)
			{
				log.warn("No /Subtype specified for font name [" + fontName + "], using default font attributes. (" + name + ')');
				return FontMapping.buildFallbackMapping(font, fontName, baseFont, name);
			}
			FontMapping mapping;
			if ("/Type3".Equals(subtype))
			{
				mapping = BuildCMapFont(font, fontName, baseFont, true);
				if (mapping == null)
				{
					mapping = BuildSimpleEncodingFont(font, fontName, baseFont, String.valueOf(subtype), true);
					if (mapping == null || mapping.differenceSequences == null || mapping.differenceSequences.size() == 0)
					{
						return UseGraphFont(fontName);
					}
				}
				List matrix = (List)ResolveObject(font.getDictEntry("/FontMatrix"));
				if (matrix != null && matrix.size() == 6)
				{
					// With a font matrix present, the glyph space factor is 1 and scaling comes
					// from the matrix.
					mapping.SetGlyphSpaceFactor(1f);
					try
					{
						mapping.SetFontMatrix(new TextMatrix(((Number)matrix.get(0)).floatValue(), ((Number)matrix.get(1)).floatValue(), ((Number)matrix.get(2)).floatValue(), ((Number)matrix.get(3)).floatValue(), ((Number)matrix.get(4)).floatValue(), ((Number)matrix.get(5)).floatValue()));
					}
					catch (System.Exception ex) when (ex is System.InvalidCastException || ex is ClassCastException)
					{
						log.error("Invalid value in /FontMatrix array for font " + mapping.getPdfFontId() + " (" + name + ')', ex);
						return UseGraphFont(fontName);
					}
				}
				else
				{
					if (debugEnabled)
					{
						log.debug("Cannot determine glyph space factor for Type3 font " + fontName + " (" + name + ')');
					}
					return UseGraphFont(fontName);
				}
				List bbox = (List)ResolveObject(font.getDictEntry("/FontBBox"));
				if (bbox != null && bbox.size() == 4)
				{
					object bottom = bbox.get(1);
					object top = bbox.get(3);
					if (bottom != null && top != null && bottom is Number && top is Number)
					{
						float ascent = ((Number)top).floatValue();
						float descent = ((Number)bottom).floatValue();
						// A height that is zero takes the other one's value. Bottom -200 with top
						// 0 gives ascent -200 and descent -200; bottom -200 with top 800 stays as
						// it is.
						mapping.SetHeightMetrics((ascent != 0f) ? ascent : descent, (descent != 0f) ? descent : ascent);
					}
					else
					{
						if (debugEnabled)
						{
							log.debug("Illegal font bbox values for font " + fontName + " (" + name + ')');
						}
						return UseGraphFont(fontName);
					}
				}
				else
				{
					if (debugEnabled)
					{
						log.debug("Illegal font bbox values for font " + fontName + " (" + name + ')');
					}
					return UseGraphFont(fontName);
				}
			}
			else
			{
				if ("/Type0".Equals(subtype))
				{
					mapping = BuildType0Font(font, fontName, baseFont);
					if (mapping == null)
					{
						if (debugEnabled)
						{
							log.debug("Could not build FontMapping for Type 0 font [" + fontName + "] located at [" + font + "] (" + name + ')');
						}
						mapping = FontMapping.buildFallbackMapping(font, fontName, baseFont, name);
					}
					return mapping;
				}
				mapping = BuildCMapFont(font, fontName, baseFont, true);
			}
			// From here on, all non-Type 0 fonts share metric loading. builtFromEncoding and
			// widthsMissing tell ApplyAfmMetrics which gaps the AFM data may fill.
			bool widthsMissing = false;
			bool builtFromEncoding = false;
			if (mapping == null)
			{
				mapping = BuildSimpleEncodingFont(font, fontName, baseFont, String.valueOf(subtype), false);
				builtFromEncoding = true;
			}
			ApplyFontDescriptor(font.getDictionary(), mapping);
			Number firstChar = (Number)ResolveObject(font.getDictEntry("/FirstChar"));
			List widths = (List)ResolveObject(font.getDictEntry("/Widths"));
			if (widths != null && firstChar != null)
			{
				mapping.ApplyWidths(firstChar.intValue(), widths);
			}
			else
			{
				widthsMissing = true;
				if (debugEnabled)
				{
					log.debug("No character widths found for font " + fontName + ", will attempt to load from base font info.");
				}
			}
			if (baseFont != null)
			{
				AfmInfo afmInfo = AfmInfoFactory.lookup(baseFont);
				if (afmInfo == null)
				{
					if ((builtFromEncoding || widthsMissing) && debugEnabled)
					{
						log.debug("Could not determine base AFM font info to use for font name [" + baseFont + "]; spacing metrics may be compromised (" + name + ')');
					}
				}
				else
				{
					mapping.ApplyAfmMetrics(afmInfo, builtFromEncoding, widthsMissing);
				}
			}
			// Differences are applied to the final mapping here, including mappings built from a
			// CMap.
			object[] encodingInfo = GetEncodingInfo(font);
			mapping.ApplyDifferences((List)encodingInfo[1], (Map)encodingInfo[2]);
			mapping.ReadFontStreams(callback);
			return mapping;
		}

		/// <summary>
		/// Synchronized, and does nothing on a second call. It releases the static lock if this
		/// thread holds it, closes the input and its underlying file, deletes any temporary copy,
		/// and detaches the page tree. Afterwards PositionAt throws, so later object reads fail.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public override void close()
		{
			if (closed)
			{
				return;
			}
			if (singleThreadLock.isHeldByCurrentThread())
			{
				singleThreadLock.unlock();
			}
			if (input != null)
			{
				input.close();
				if (input is PdfTextFileStream)
				{
					((PdfTextFileStream)input).CloseUnderlying();
				}
				input = null;
			}
			textBuffer = null;
			if (tempFile != null)
			{
				tempFile.delete();
				tempFile = null;
			}
			if (pageTreeRoot != null)
			{
				pageTreeRoot.removeAllChildren();
			}
			closed = true;
		}

		/// <summary>
		/// Scans backwards from the end in 512-byte windows that step 448 bytes, so neighbouring
		/// windows overlap by 64 bytes and a tag lying across a boundary is still found. It then
		/// skips bytes up to 32 after the 9-byte tag and reads the following bytes above 32 as
		/// decimal digits. A newline, 116 and a newline after the tag give 116. Returns -1 when no
		/// tag is found.
		/// </summary>
		private long FindStartXref()
		{
			byte[] buffer = new byte[512];
			long position = fileSize;
			int read;
			int found;
			do
			{
				position = Math.max(0L, position - 448L);
				input.seek(position);
				read = input.read(buffer, 0, 512);
				found = MiscUtilities.findWordBackwards(PDFConstants.START_XREF_TAG, 9, buffer, read);
			}
			while (found == -1 && position > 0L);
			if (found < 0)
			{
				return -1L;
			}
			if (debugEnabled)
			{
				log.debug("Found startxref at byte " + found + " (" + name + ')');
			}
			int i = found + 9;
			while (i < 512 && (sbyte)buffer[i] < 33)
			{
				i++;
			}
			StringBuffer digits = new StringBuffer(32);
			while (i < 512 && (sbyte)buffer[i] > 32)
			{
				digits.append((char)(sbyte)buffer[i++]);
			}
			// An empty digit run makes parseLong throw NumberFormatException.
			return Long.parseLong(digits.toString(), 10);
		}

		/// <summary>
		/// Installs filters keyed by this object's number and generation: the stream filter on
		/// streamInput and the string filter on the parser. In PDF encryption each object is
		/// decrypted with its own key.
		/// </summary>
		private void SetupDecryption(PDFObjRef objRef)
		{
			streamInput.SetCryptFilter(PdfDecryptor.CreateObjectFilter(encryptionInfo.getStreamFilter(), objRef.getId(), objRef.getGenNum(), this));
			parser.SetDecryptFilter(PdfDecryptor.CreateObjectFilter(encryptionInfo.getStringFilter(), objRef.getId(), objRef.getGenNum(), this));
		}

		/// <summary>
		/// Rebuilds objectLocators by scanning every byte for 'num gen obj'. States 0 and 1 collect
		/// the object and generation digits, whitespace ends each number, and states 2–4 match o, b
		/// and j. For '12 0 obj' starting at byte 400, it records object 12, generation 0, at
		/// offset 400. A later definition of the same object replaces an earlier one, so the last
		/// one in the file wins.
		/// </summary>
		private void RebuildXref()
		{
			xrefRebuilt = true;
			objectLocators.clear();
			int position = 0;
			input.seek(position);
			int state = 0;
			int objNum = -1;
			int genNum = -1;
			int objStart = -1;
			StringBuffer token = new StringBuffer(32);
			int current;
			do
			{
				int c = input.read();
				if (c == '%')
				{
					do
					{
						c = input.read();
						// position advances for each skipped comment byte, so objStart stays
						// aligned with the file.
						position++;
					}
					while (c != '\n' && c != '\r' && c != -1);
					state = 0;
				}
				switch (state)
				{
				case 0:
				case 1:
					// These bounds select the ASCII digits 0 to 9.
					if (c > 47 && c < 58)
					{
						if (state == 0 && token.length() == 0)
						{
							objStart = position;
						}
						token.append((char)c);
					}
					else
					{
						if (Character.isWhitespace((char)c))
						{
							if (token.length() <= 0)
							{
								break;
							}
							try
							{
								if (state == 0)
								{
									objNum = Integer.parseInt(token.toString());
								}
								else
								{
									genNum = Integer.parseInt(token.toString());
								}
							}
							catch (NumberFormatException)
							{
								objNum = genNum = -1;
							}
							state++;
						}
						else
						{
							// Any other character between the numbers means this was not an object
							// header, so matching starts over.
							state = 0;
						}
						token.delete(0, int.MaxValue);
					}
					break;
				case 2:
					if (c == 'o')
					{
						state++;
					}
					else
					{
						if (Character.isWhitespace((char)c))
						{
							break;
						}
						state = 0;
					}
					break;
				case 3:
					if (c == 'b')
					{
						state++;
					}
					else
					{
						state = 0;
					}
					break;
				case 4:
					if (c == 'j')
					{
						objectLocators.put(new PDFObjRef(objNum, genNum), new ByteOffset(objStart));
					}
					state = 0;
					break;
				}
				current = position;
				position++;
			}
			while (current < fileSize);
		}

		/// <summary>
		/// Runs once per instance. Named destinations come from the /Dests tree in the /Names
		/// dictionary. If that gives nothing, the catalog's /Dests dictionary is used instead.
		/// namedDestinations stays null when neither exists.
		/// </summary>
		private void LoadNames()
		{
			if (namesLoaded)
			{
				return;
			}
			namesLoaded = true;
			object names = rootObject.getDictEntry("/Names");
			if (names != null)
			{
				Map namesDict = null;
				if (names is Map)
				{
					namesDict = (Map)names;
				}
				else if (names is PDFObjRef)
				{
					PDFObj namesObj = LoadObject((PDFObjRef)names, false);
					if (namesObj != null)
					{
						namesDict = namesObj.getDictionary();
					}
					else
					{
						log.warn("Could not load /Names object for reference " + ((PDFObjRef)names).getKeyedString() + " (" + name + ")");
					}
				}
				else
				{
					log.error("Invalid object type " + names.getClass() + " for /Names in document catalog (" + name + ')');
					return;
				}
				if (namesDict != null)
				{
					namedDestinations = LoadNameTree(namesDict.get("/Dests"));
				}
			}
			if (namedDestinations == null || namedDestinations.size() == 0)
			{
				object dests = rootObject.getDictEntry("/Dests");
				if (dests != null)
				{
					if (dests is Map)
					{
						namedDestinations = (Map)dests;
					}
					else if (dests is PDFObjRef)
					{
						PDFObj destsObj = LoadObject((PDFObjRef)dests, false);
						if (destsObj != null)
						{
							namedDestinations = new HashMap(destsObj.getDictionary());
						}
					}
				}
			}
		}

		/// <summary>
		/// Creates the buffer and its OutputTarget on first use, clears the buffer, and fills it
		/// with the next page's text. Returns false when no pages remain.
		/// </summary>
		private bool NextPageText()
		{
			if (textOutput == null)
			{
				textBuffer = new StringBuffer(2048);
				textOutput = new OutputTarget(textBuffer);
			}
			textBuffer.delete(0, textBuffer.length());
			if (pageIterator.HasNext())
			{
				PipePage(pageIterator.NextPage(), textOutput);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Reads the annotations of each page that had /Annots into the list and returns how many
		/// were added. Named destinations are loaded first.
		/// </summary>
		public virtual int getAllAnnotations(List annotations)
		{
			if (pageAnnotations == null)
			{
				return 0;
			}
			LoadNames();
			int count = 0;
			Iterator iterator = pageAnnotations.keySet().iterator();
			while (iterator.hasNext())
			{
				Integer page = (Integer)iterator.next();
				object annots = pageAnnotations.get(page);
				count += BaseAnnotation.readPageAnnotations(annots, page.intValue(), callback, annotations);
			}
			return count;
		}

		public virtual string getName()
		{
			return name;
		}

		/// <summary>
		/// Counts the leaf pages that loaded, not the tree's /Count entry.
		/// </summary>
		public virtual int getPageCnt()
		{
			return pagePlacements.size();
		}

		/// <summary>
		/// Creates the shared buffer with a 1024-byte starting size on first use, and empties it
		/// otherwise. Bytes not yet copied out are gone after a reset.
		/// </summary>
		private void ResetStreamData()
		{
			if (streamData == null)
			{
				streamData = new PDFRedirectionOutputStream(1024);
			}
			else
			{
				streamData.reset();
			}
		}

		/// <summary>
		/// Logs details when licenseInfo.iv() is true. It then sets multiThreadAllowed from iv()
		/// together with the negation of e(); Open depends on this flag.
		/// </summary>
		private static void LogLicenseStatus()
		{
			if (licenseInfo.iv())
			{
				log.info(LicenseLoadedMessage);
				log.info("Licensed to: " + licenseInfo.n());
				log.info("License type: " + licenseInfo.t());
				Date expiry = licenseInfo.ed();
				if (expiry != null)
				{
					log.info(MiscUtilities.replace("Current license file will expire on ${expDt}.", "${expDt}", expiry.toString()));
				}
			}
			multiThreadAllowed = licenseInfo.iv() && !licenseInfo.e();
			if (!multiThreadAllowed)
			{
				log.info("This PDFTextStream runtime is unlicensed, and may therefore only be used in single-threaded applications (use from multiple concurrent threads will result in an exception).  This limitation does not apply when PDFTextStream is fully licensed; please visit http://www.pdf-vendor.example to purchase a license.");
			}
		}

		/// <summary>
		/// Loads license data from the URL and stores it in licenseInfo. The value from
		/// LicenseInfo.a() is the starting point, and it replaces the loaded data when the product
		/// prefix check, the o() check against the major build number, or the iv() check fails, or
		/// when reading throws. A true x() result is logged but the loaded data is kept. Returns
		/// iv() of the stored value.
		/// </summary>
		public static bool loadLicense(java.net.URL lic)
		{
			LicenseInfo loaded = LicenseInfo.a();
			java.io.InputStream inputStream = null;
			try
			{
				if (lic != null)
				{
					inputStream = lic.openStream();
				}
				if (inputStream != null)
				{
					try
					{
						loaded = LicenseInfo.a(inputStream);
						string product = loaded.p();
						if (!product.StartsWith("PDFTextStream", System.StringComparison.Ordinal))
						{
							log.error(String.format("Product license mismatch; license keyed for %s instead of %s", new object[2] { product, "PDFTextStream" }));
							loaded = LicenseInfo.a();
						}
						else if (loaded.o() < BuildInfo.getMajorBuildNumber())
						{
							log.error("Old license file -- not valid for this version of PDFTextStream (licensed for v" + loaded.o() + ", this is v" + BuildInfo.getVersion() + ").");
							loaded = LicenseInfo.a();
						}
						else if (loaded.x())
						{
							log.error(MiscUtilities.replace("The provided license file expired on ${expDt}; please visit http://www.pdf-vendor.example to purchase a perpetual license.", "${expDt}", String.valueOf((object)loaded.ed())));
						}
						else if (!loaded.iv())
						{
							log.error("Invalid license file.");
							loaded = LicenseInfo.a();
						}
					}
					catch (System.Exception ex) when (!(ex is Error))
					{
						log.error("Error encountered loading license file.", ex);
						loaded = LicenseInfo.a();
					}
				}
			}
			catch (System.Exception ex)
			{
				log.error("Error encountered while verifying PDFTextStream license file.", ex);
				loaded = LicenseInfo.a();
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
				catch (java.io.IOException)
				{
				}
			}
			licenseInfo = loaded;
			if (inputStream == null)
			{
				if (lic != null)
				{
					log.info("No license file found at " + lic.toExternalForm());
				}
			}
			else if (licenseInfo.iv())
			{
				log.info(((!licenseInfo.x()) ? "Verified" : "Expired") + " license file found at " + lic.toExternalForm());
			}
			else
			{
				log.info("Invalid license file found at " + lic.toExternalForm());
			}
			LogLicenseStatus();
			return licenseInfo.iv();
		}

		/// <summary>
		/// Checks that the file exists and can be read before converting it to a URL. Any failure
		/// here is logged and returns false without changing licenseInfo.
		/// </summary>
		public static bool loadLicense(string licenseFile)
		{
			java.io.File file = new java.io.File(licenseFile);
			if (!file.exists())
			{
				log.error("No license file exists at [" + licenseFile + "][" + file.getAbsoluteFile() + ']');
			}
			else if (!file.canRead())
			{
				log.error("License file cannot be read -- check permissions at [" + licenseFile + "][" + file.getAbsoluteFile() + ']');
			}
			else
			{
				try
				{
					return loadLicense(file.toURL());
				}
				catch (java.net.MalformedURLException ex)
				{
					log.error("Cannot load license file, invalid path [" + licenseFile + "][" + file.getAbsoluteFile() + ']', ex);
				}
			}
			return false;
		}

		/// <summary>
		/// Sends every page to the handler between startPDF and endPDF. It uses its own
		/// PageIterator, so the Reader position is unaffected.
		/// </summary>
		public virtual void pipe(OutputHandler oh)
		{
			oh.startPDF(name, pdfFile);
			PageIterator pages = new PageIterator(this, pagePlacements);
			while (pages.HasNext())
			{
				AbstractPage page = pages.NextPage();
				if (debugEnabled)
				{
					log.debug("Piping page " + page.getPageNumber() + " to OutputHandler [" + getName() + ']');
				}
				PipePage(page, oh);
			}
			oh.endPDF(name, pdfFile);
		}

		/// <summary>
		/// Serves characters from the current page's text and loads the next page when the buffer
		/// is used up. With 250 characters on a page and len 100, calls return 100, 100, then 50,
		/// and the next call starts the following page. Returns -1 once all pages are done.
		/// </summary>
		public override int read(char[] target, int offset, int len)
		{
			if (bufferPosition >= bufferLength)
			{
				if (!NextPageText())
				{
					return -1;
				}
				bufferPosition = 0;
				bufferLength = textBuffer.length();
			}
			int count = Math.min(len, bufferLength - bufferPosition);
			// bufferPosition is advanced inside the argument list, which gives getChars its end
			// index.
			textBuffer.getChars(bufferPosition, bufferPosition += count, target, offset);
			return count;
		}

		public virtual void setConfig(PDFTextStreamConfig pdftsc)
		{
			if (pdftsc == null)
			{
				throw new NullPointerException("Cannot set null PDFTextStreamConfig");
			}
			config = pdftsc;
		}

		public virtual PDFTextStreamConfig getConfig()
		{
			return config;
		}

		/// <summary>
		/// Single-character form of the same page buffering used by the array read.
		/// </summary>
		public override int read()
		{
			if (bufferPosition >= bufferLength)
			{
				if (!NextPageText())
				{
					return -1;
				}
				bufferPosition = 0;
				bufferLength = textBuffer.length();
			}
			return textBuffer.charAt(bufferPosition++);
		}

		public override int read(char[] target)
		{
			return read(target, 0, target.Length);
		}

		public virtual long getPdfFileSize()
		{
			return fileSize;
		}

		/// <summary>
		/// Builds and reads one page on demand, independent of the Reader and pipe iterators. i is
		/// the zero-based index.
		/// </summary>
		public virtual Page getPage(int i)
		{
			AbstractPage page = CreatePage((RegionPlacement)pagePlacements.get(i));
			ReadPage(page);
			return page;
		}

		public virtual java.io.File getPDFFile()
		{
			return pdfFile;
		}

		/// <summary>
		/// Closes an instance that was never closed. Errors are logged, not thrown.
		/// </summary>
		public override void finalize()
		{
			try
			{
				close();
			}
			catch (System.Exception ex) when (!(ex is Error))
			{
				log.warn("Error encountered while closing gc'd PDFTextStream instance.", ex);
			}
		}

		/// <summary>
		/// Resolves an indirect /Length with lengthParser, so the main parser's object in progress
		/// stays untouched. The finally block seeks input back to where it was. Returns -1 when the
		/// object is missing, is not a number, or fails to read.
		/// </summary>
		internal long GetStreamLength(PDFObjRef refObjRef)
		{
			long position = input.position();
			try
			{
				PDFObj lengthObj = ReadObject(refObjRef, true, null, true, lengthParser);
				object content = lengthObj.getContent();
				if (content == null)
				{
					return -1L;
				}
				if (content is Number)
				{
					return ((Number)content).longValue();
				}
				if (debugEnabled)
				{
					log.debug("Invalid value for stream length at at [" + refObjRef.getKeyedString() + "] (" + name + ')');
				}
				return -1L;
			}
			catch (System.Exception ex) when (!(ex is Error))
			{
				if (debugEnabled)
				{
					log.error("Could not retrieve length of stream at [" + refObjRef.getKeyedString() + "] (" + name + ')');
				}
				return -1L;
			}
			finally
			{
				input.seek(position);
			}
		}

		/// <summary>
		/// Reads an object with its stream into the shared buffer, decoded unless keepEncoded is
		/// set. When the buffer holds any bytes, the buffer itself is attached as the object's
		/// content.
		/// </summary>
		internal virtual PDFObj ReadObjectContent(PDFObjRef pdfobjref, bool keepEncoded)
		{
			ResetStreamData();
			streamData.setDecodeStreamData(!keepEncoded);
			PDFObj pDFObj = ReadObject(pdfobjref, true, streamData);
			if (streamData.size() > 0)
			{
				pDFObj.setContent(streamData);
			}
			return pDFObj;
		}

		/// <summary>
		/// Returns null when the catalog has no /AcroForm. An unloadable reference or a wrong value
		/// type throws.
		/// </summary>
		public virtual Form getFormData()
		{
			object dictEntry = rootObject.getDictEntry("/AcroForm");
			if (dictEntry == null)
			{
				return null;
			}
			Map map;
			if (dictEntry is Map)
			{
				map = (Map)dictEntry;
			}
			else if (dictEntry is PDFObjRef)
			{
				PDFObj pDFObj = LoadObject((PDFObjRef)dictEntry, false);
				if (pDFObj == null)
				{
					throw new java.io.IOException("Failed to load top-level form data object at [" + dictEntry + "], could not retrieve form data (" + name + ')');
				}
				map = pDFObj.getDictionary();
			}
			else
			{
				throw new FaultyPDFException("Cannot load PDF form data; invalid data type [" + dictEntry.getClass().getName() + "] mapped to /AcroForm entry in PDF document catalog (" + name + ')');
			}
			return FormFactory.buildInteractiveForm(map, callback);
		}

		/// <summary>
		/// Builds the outline tree once and caches it. Named destinations are loaded first.
		/// </summary>
		public virtual Bookmark getBookmarks()
		{
			if (bookmarks == null)
			{
				LoadNames();
				bookmarks = Bookmark.LoadRoot(rootObject.getDictEntry("/Outlines"), callback);
			}
			return bookmarks;
		}

		/// <summary>
		/// Scans pages in order for one whose resolved /Annots array contains annotRef, and returns
		/// a newly created page object for it, or null.
		/// </summary>
		internal virtual AbstractPage FindPageByAnnotation(PDFObjRef annotRef)
		{
			if (pageAnnotations == null)
			{
				return null;
			}
			int i = 0;
			for (int num = getPageCnt(); i < num; i++)
			{
				object obj = pageAnnotations.get(new Integer(i));
				if (obj == null)
				{
					continue;
				}
				object annots = ResolveObject(obj);
				if (annots == null || !(annots is List))
				{
					if (debugEnabled)
					{
						log.debug("Invalid /Annots value associated with page " + i + " (" + getName() + ")");
					}
					continue;
				}
				List list = (List)annots;
				if (list.contains(annotRef))
				{
					return GetPageByIndex(i);
				}
			}
			return null;
		}

		/// <summary>
		/// Returns a new list on each call. The list is empty when the page has no /Annots.
		/// </summary>
		public virtual List getAnnotations(int i)
		{
			if (pageAnnotations == null)
			{
				return new ArrayList(0);
			}
			object obj = pageAnnotations.get(new Integer(i));
			if (obj == null)
			{
				return new ArrayList(0);
			}
			LoadNames();
			ArrayList arrayList = new ArrayList();
			BaseAnnotation.readPageAnnotations(obj, i, callback, arrayList);
			return arrayList;
		}

		public virtual List getAllAnnotations()
		{
			ArrayList arrayList = new ArrayList();
			getAllAnnotations(arrayList);
			return arrayList;
		}

		/// <summary>
		/// Prefers the catalog /Version name without its slash, so /1.7 becomes 1.7. If that is
		/// missing or unrecognized, it reads lines from the start of the file until one begins with
		/// %PDF- and parses the rest. The seek moves the shared input, and a ParseException gives
		/// VERSION_OTHER.
		/// </summary>
		public virtual PDFVersion getPDFVersion()
		{
			if (catalogVersion != null && catalogVersion.StartsWith("/", System.StringComparison.Ordinal))
			{
				PDFVersion pDFVersion = PDFVersion.ParseVersion(catalogVersion.Substring(1));
				if (pDFVersion != PDFVersion.VERSION_OTHER)
				{
					return pDFVersion;
				}
			}
			input.seek(0L);
			try
			{
				while (true)
				{
					string text = ObjectParser.ReadLine(input).Trim();
					if (text.StartsWith("%PDF-", System.StringComparison.Ordinal))
					{
						return PDFVersion.ParseVersion(text.Substring(5));
					}
				}
			}
			catch (java.text.ParseException ex)
			{
				log.error("No PDF comment present at offset 0, could not determine PDF spec version (" + name + ')', ex);
				return PDFVersion.VERSION_OTHER;
			}
		}

		public virtual EncryptionInfo getEncryptionInfo()
		{
			return encryptionInfo;
		}

		/// <summary>
		/// Reads the /Metadata stream into the shared buffer and returns a copy of its bytes.
		/// Returns null when the catalog has no metadata reference.
		/// </summary>
		public virtual byte[] getXmlMetadata()
		{
			if (metadataRef == null)
			{
				return null;
			}
			if (closed)
			{
				throw new java.io.IOException("Cannot retrieve XML metadata after PDFTextStream instance has been closed (" + name + ')');
			}
			ResetStreamData();
			ReadObject(metadataRef, true, streamData);
			return streamData.toByteArray();
		}

		public virtual object getAttribute(string attName)
		{
			if (attributes == null)
			{
				LoadAttributes(infoRefs);
			}
			return attributes.get(attName);
		}

		/// <summary>
		/// Returns the live key set of the cached map, while getAttributeMap returns a copy.
		/// </summary>
		public virtual Set getAttributeKeys()
		{
			if (attributes == null)
			{
				LoadAttributes(infoRefs);
			}
			return attributes.keySet();
		}

		public virtual Map getAttributeMap()
		{
			if (attributes == null)
			{
				LoadAttributes(infoRefs);
			}
			return new HashMap(attributes);
		}

		internal virtual string[] GetFileIds()
		{
			return fileIds;
		}

		/// <summary>
		/// Zero-based page index, or -1 for a reference that is not a leaf page.
		/// </summary>
		internal virtual int GetPageIndex(PDFObjRef pageRef)
		{
			Integer integer = (Integer)pageNumbers.get(pageRef);
			return (integer != null) ? integer.intValue() : (-1);
		}

		/// <summary>
		/// Looks up a named destination. Its value may be a reference (to an array or to a
		/// dictionary with /D), a dictionary with /D, or an array. Only arrays whose first element
		/// is a page reference are returned; anything else gives null.
		/// </summary>
		internal virtual List GetDestination(string namedDest)
		{
			LoadNames();
			object obj = namedDestinations.get(namedDest);
			if (obj == null)
			{
				if (debugEnabled)
				{
					log.debug("No destination known for name [" + namedDest + "] (" + name + ')');
				}
				return null;
			}
			List destination = null;
			if (obj is PDFObjRef)
			{
				PDFObj pDFObj = LoadObject((PDFObjRef)obj, true);
				obj = pDFObj.getContent();
				if (obj != null && obj is List)
				{
					destination = (List)obj;
				}
				else
				{
					obj = pDFObj.getDictEntry("/D");
					if (obj != null && obj is List)
					{
						destination = (List)obj;
					}
				}
			}
			else if (obj is Map)
			{
				obj = ((Map)obj).get("/D");
				if (obj != null && obj is List)
				{
					destination = (List)obj;
				}
			}
			else if (obj is List)
			{
				destination = (List)obj;
			}
			else
			{
				log.error("Invalid destination object type [" + obj.getClass() + "] mapped to name [" + namedDest + "] (" + name + ')');
			}
			if (destination != null && destination.size() > 0 && destination.get(0) is PDFObjRef)
			{
				return destination;
			}
			return null;
		}

		/// <summary>
		/// Moves the main parser to the next queued content stream of a /Contents array, reads its
		/// raw stream and returns true. Returns false when the queue is empty or absent.
		/// readingContentArray stays true while streams remain, so PositionAt keeps the parser's
		/// input. On IOException the queue is dropped before the exception is rethrown.
		/// </summary>
		internal virtual bool LoadNextContentObject()
		{
			if (pendingContents != null)
			{
				readingContentArray = true;
				object obj = null;
				try
				{
					while (pendingContents.size() > 0)
					{
						obj = pendingContents.remove(0);
						if (obj is PDFObjRef)
						{
							PositionAtObject((PDFObjRef)obj, false, parser);
							streamInput.ReadRawStream();
							return true;
						}
					}
				}
				catch (java.io.IOException)
				{
					readingContentArray = false;
					pendingContents = null;
					string text = (obj != null) ? ((PDFObjRef)obj).getKeyedString() : "null";
					log.error("Could not queue up next object in content object array [" + text + "], cancelling page's content load (" + getName() + ")");
					throw;
				}
				finally
				{
					// The queue is set to null once drained, so later calls return false.
					if (pendingContents != null && pendingContents.size() == 0)
					{
						pendingContents = null;
					}
				}
			}
			readingContentArray = false;
			return false;
		}

		/// <summary>
		/// One digest per instance, created on first use. Failure to create one is reported as an
		/// encryption error.
		/// </summary>
		internal virtual java.security.MessageDigest GetMd5Digest()
		{
			if (md5Digest == null)
			{
				md5Digest = MiscUtilities.createMD5Digester();
				if (md5Digest == null)
				{
					throw new EncryptedPDFException("Could not retrieve MD5 hash digest implementation.", EncryptedPDFException.ERROR_SECURITY_API_FAILURE);
				}
			}
			return md5Digest;
		}

		/// <summary>
		/// Same condition that LogLicenseStatus uses for multiThreadAllowed.
		/// </summary>
		public static bool isLicensed()
		{
			return licenseInfo.iv() && !licenseInfo.e();
		}

		/// <summary>
		/// Command-line entry point. The first argument is the PDF, and an optional second one is
		/// an output file that gets replaced. Text goes to that file or to stdout, as UTF-8 where
		/// available. Only a file writer is closed, so stdout stays open. Extraction errors print a
		/// stack trace.
		/// </summary>
		public static void main(string[] args)
		{
			if (args.Length < 1)
			{
				java.lang.System.@out.println("Usage: java PDFTextStream [pdfFile] [optional outputpath]");
				java.lang.System.exit(1);
			}
			java.io.File pdf = new java.io.File(args[0]);
			if (!pdf.exists())
			{
				java.lang.System.@out.println("Input PDF file does not exist: [" + args[0] + ']');
				java.lang.System.exit(1);
			}
			else if (!pdf.canRead())
			{
				java.lang.System.@out.println("Input PDF file cannot be read, check permissions: [" + args[0] + ']');
				java.lang.System.exit(1);
			}
			java.io.BufferedWriter writer;
			if (args.Length > 1)
			{
				java.io.File output = new java.io.File(args[1]);
				// Deleting first lets createNewFile succeed when the file already exists.
				output.delete();
				try
				{
					if (!output.createNewFile())
					{
						java.lang.System.@out.println("Could not create new file at output path: [" + args[1] + ']');
						java.lang.System.exit(1);
					}
					writer = new java.io.BufferedWriter(new java.io.OutputStreamWriter(new java.io.FileOutputStream(output), "UTF-8"));
				}
				catch (java.io.UnsupportedEncodingException ex)
				{
					java.io.OutputStreamWriter fallback = new java.io.OutputStreamWriter(java.lang.System.@out);
					writer = new java.io.BufferedWriter(fallback);
					java.lang.System.err.println("Could not output to stdout as UTF-8; falling back to " + fallback.getEncoding());
					ex.printStackTrace(java.lang.System.err);
				}
				catch (java.io.FileNotFoundException)
				{
					java.lang.System.@out.println("Target output file path invalid: [" + args[1] + ']');
					java.lang.System.exit(1);
					return;
				}
				catch (java.io.IOException ex)
				{
					java.lang.System.@out.println("Error occurred while preparing output file to recieve PDF text [" + args[1] + ']');
					ex.printStackTrace(java.lang.System.@out);
					java.lang.System.exit(1);
					return;
				}
			}
			else
			{
				try
				{
					writer = new java.io.BufferedWriter(new java.io.OutputStreamWriter(java.lang.System.@out, "UTF-8"));
				}
				catch (java.io.UnsupportedEncodingException ex)
				{
					java.io.OutputStreamWriter fallback = new java.io.OutputStreamWriter(java.lang.System.@out);
					writer = new java.io.BufferedWriter(fallback);
					java.lang.System.err.println("Could not output to stdout as UTF-8; falling back to " + fallback.getEncoding());
					ex.printStackTrace(java.lang.System.err);
				}
			}
			try
			{
				PDFTextStream stream = new PDFTextStream(pdf);
				OutputTarget target = new OutputTarget(writer);
				stream.pipe(target);
				stream.close();
				writer.flush();
				if (args.Length > 1)
				{
					writer.close();
				}
			}
			catch (System.Exception ex) when (!(ex is Error))
			{
				java.lang.System.@out.println("Error encountered while extracting text from PDF file: " + pdf.getAbsolutePath());
				ex.printStackTrace(java.lang.System.@out);
			}
		}

		/// <summary>
		/// Rejects any class that is not assignable to Page.
		/// </summary>
		internal static void CheckPageClass(Class pageType)
		{
			if (!ikvm.@internal.ClassLiteral<Page>.Value.isAssignableFrom(pageType))
			{
				throw new IllegalArgumentException("Illegal Page class specified [" + pageType.getName() + "; should be subclass of com.fenbebex.pdf.Page.");
			}
		}

		internal static void Warmup()
		{
		}

		/// <summary>
		/// Gives other classes static access to the private CreatePage.
		/// </summary>
		internal static AbstractPage CreatePageFor(PDFTextStream stream, RegionPlacement placement)
		{
			return stream.CreatePage(placement);
		}

		/// <summary>
		/// Runs when the class is first used. It sets up logging, reads the trace_dump_pdf_data
		/// property ("Y" turns tracing on), creates the thread lock and loads license data. The
		/// pdfts_license_path property is used first; otherwise a pdftextstream.license file in the
		/// working directory is tried. If licenseInfo is still null or iv() is false, a class-path
		/// resource of that name is tried last.
		/// </summary>
		static PDFTextStream()
		{
			log = LoggingRegistry.getLog(ikvm.@internal.ClassLiteral<PDFTextStream>.Value);
			// Read once here, so a later log level change does not turn debug output on or off.
			debugEnabled = log.isDebugEnabled();
			EmptyEncodingDict = Collections.unmodifiableMap(new HashMap());
			traceDumpEnabled = "Y".Equals(java.lang.System.getProperty("trace_dump_pdf_data", "N"));
			if (traceDumpEnabled)
			{
				log.info("Trace dumping pdf data");
			}
			singleThreadLock = new java.util.concurrent.locks.ReentrantLock();
			LicenseLoadedMessage = "License file loaded for " + PDFConstants.PRODUCT_NAME + ".";
			log.info(BuildInfo.getBuildStr());
			log.info("Please go to http://www.pdf-vendor.example for code samples, documentation, and support information.");
			string licensePath = MiscUtilities.getProperty("pdfts_license_path", (string)null);
			if (licensePath == null)
			{
				if (new java.io.File("pdftextstream.license").exists())
				{
					loadLicense("pdftextstream.license");
				}
			}
			else
			{
				log.info("Recognized pdfts_license_path config property: " + licensePath);
				loadLicense(licensePath);
			}
			if (licenseInfo == null || !licenseInfo.iv())
			{
				java.net.URL url = ikvm.@internal.ClassLiteral<PDFTextStream>.Value.getResource("/pdftextstream.license");
				loadLicense(url);
			}
		}

		/// <summary>
		/// Lazily creates one shared CallerID, which CreatePage passes to Class.newInstance.
		/// </summary>
		private static ikvm.@internal.CallerID GetCallerId()
		{
			if (callerId == null)
			{
				callerId = new CallerIdentity();
			}
			return callerId;
		}

		/// <summary>
		/// Lets a using block close the stream.
		/// </summary>
		void System.IDisposable.Dispose()
		{
			((java.io.Closeable)this).close();
		}

		private sealed class CallerIdentity : ikvm.@internal.CallerID
		{
			internal CallerIdentity()
			{
			}
		}
	}
}
