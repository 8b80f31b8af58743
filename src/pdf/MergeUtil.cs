/*
 * Merges several parsed PDF documents into one new PDF written to a stream, renumbering every
 * copied object and building a fresh page tree root and catalogue. Merge walks the documents in
 * order. For each one it maps every source object reference to a new id, rewrites the references
 * inside each object through that map, serialises the object with writeObj and records its byte
 * offset. The offsets gathered across all documents then drive the cross-reference table. An MD5
 * over the inputs' file ids or names becomes the trailer /ID. The Write* helpers turn
 * dictionaries, arrays, names, strings and references into PDF syntax, sharing one OutputStream
 * with an OutputStreamWriter over it.
 */
using com.fenbebex.io;
using com.fenbebex.util;
using com.fenbebex.util.logging;
using java.io;
using java.lang;
using java.security;
using java.text;
using java.util;
using java.util.regex;
namespace com.fenbebex.pdf
{
	public class MergeUtil : Object, PDFConstants
	{
		private static Log log;
		/// <summary>
		/// Shared empty set used for a document that has no extra objects to copy; it is only read.
		/// </summary>
		private static HashSet emptySet = new HashSet(0);
		/// <summary>
		/// Matches a whole PDF name: a slash followed by one or more characters that are not
		/// whitespace, delimiters, '/' or '%'. "/Catalog" matches; "/A B" fails on the space.
		/// </summary>
		private static Pattern namePattern = Pattern.compile("/[^ \n\r\t\f\\[\\]\\(\\)\\<\\>\\{\\}/%]+");
		/// <summary>
		/// When extraObjects is non-null it must be at least as long as documents; entry j holds
		/// references, or PDFObj instances, to copy from document j beyond those its locators list.
		/// Each document is closed after its pass, and output is closed at the end or when a
		/// document fails.
		/// </summary>
		private static void Merge(PDFTextStream[] documents, Set[] extraObjects, OutputStream output)
		{
			// The digest takes both file ids, or else the name, of each input in order, so its hex
			// value depends on this particular sequence of inputs.
			MessageDigest messageDigest = MiscUtilities.createMD5Digester();
			if (messageDigest == null)
			{
				throw new IOException("Could not merge documents -- no MD5 digester implementation available.");
			}
			messageDigest.reset();
			HashMap refMap = new HashMap();
			HashMap offsets = new HashMap();
			ExposedByteArrayOutputStream buffer = new ExposedByteArrayOutputStream(4096);
			// Id 1 goes to the new page tree root, and ids then rise by one per copied object, so
			// the ids written run from 1 to nextId-1 with no gaps.
			int nextId = 1;
			// The output version is the highest minor version among the inputs, never below 1.4:
			// inputs 1.3 and 1.6 give 1.6, while inputs 1.2 and 1.3 give 1.4.
			PDFVersion version = PDFVersion.VERSION_1_4;
			for (int i = 0; i < documents.Length; i++)
			{
				PDFVersion documentVersion = documents[i].getPDFVersion();
				if (documentVersion != PDFVersion.VERSION_OTHER && documentVersion.GetMinorVersion() > version.GetMinorVersion())
				{
					version = documentVersion;
				}
			}
			byte[] header = System.Text.Encoding.ASCII.GetBytes("%PDF-" + version.getVersionInd() + "\n");
			output.write(header);
			// offset counts the bytes already written to output; each object's entry in offsets is
			// the value it had when that object began.
			int offset = header.Length;
			PDFObj pagesRoot = new PDFObj(nextId++, 0);
			PDFObjRef pagesRef = new PDFObjRef(pagesRoot.getId(), pagesRoot.getGenNum());
			pagesRoot.setDictionary(new HashMap());
			Map pagesDictionary = pagesRoot.getDictionary();
			pagesDictionary.put("/Type", "/Pages");
			ArrayList kids = new ArrayList();
			int pageCount = 0;
			Map catalogDictionary = null;
			// The numbering of the document whose catalogue is kept; refMap holds only the
			// current document's.
			HashMap catalogRefMap = null;
			PDFObjRef infoRef = null;
			for (int j = 0; j < documents.Length; j++)
			{
				PDFTextStream document = documents[j];
				PDFObj documentCatalog = document.callback.getDocumentCatalog();
				// Only the first document's catalogue dictionary is kept; the pages of later
				// documents arrive through their page tree roots instead.
				if (catalogDictionary == null)
				{
					catalogDictionary = documentCatalog.getDictionary();
				}
				Set extraRefs = (extraObjects != null && extraObjects[j] != null) ? extraObjects[j] : MergeUtil.emptySet;
				try
				{
					string[] fileIds = document.GetFileIds();
					if (fileIds != null && fileIds.Length == 2)
					{
						messageDigest.update(System.Text.Encoding.UTF8.GetBytes(fileIds[0]));
						messageDigest.update(System.Text.Encoding.UTF8.GetBytes(fileIds[1]));
					}
					else
					{
						messageDigest.update(System.Text.Encoding.UTF8.GetBytes(document.getName()));
					}
					document.isInitialized = false;
					// Ids are not reused across documents: nextId keeps counting, so document 2's
					// objects start after document 1's last id.
					refMap.clear();
					Iterator locatorIterator = document.objectLocators.entrySet().iterator();
					while (locatorIterator.hasNext())
					{
						PDFObjRef objRef = (PDFObjRef)((Map.Entry)locatorIterator.next()).getKey();
						// The source catalogue gets no new id because a single new catalogue is
						// written after all documents.
						if (!objRef.equals(documentCatalog))
						{
							refMap.put(objRef, new PDFObjRef(nextId, 0));
							nextId++;
						}
					}
					Iterator extraIterator = extraRefs.iterator();
					while (extraIterator.hasNext())
					{
						object extraRef = extraIterator.next();
						// An extra reference that the locators already list keeps the id it was
						// given.
						if (!refMap.containsKey(extraRef))
						{
							refMap.put(extraRef, new PDFObjRef(nextId, 0));
							nextId++;
						}
					}
					if (catalogRefMap == null)
					{
						// Taken once, for the first document, whose catalogue is the one remapped
						// at the end; later clears of refMap leave this copy intact.
						catalogRefMap = new HashMap(refMap);
					}
					// /Info is carried over only when exactly one document is merged; with
					// several, the trailer has no /Info.
					if (documents.Length == 1 && document.infoRefs.size() > 0)
					{
						infoRef = (PDFObjRef)refMap.get(document.infoRefs.get(0));
					}
					// HashSet.addAll keeps an element that is already present, so removing the
					// extras first lets their own instances replace equal locator keys. An extra
					// given as a PDFObj is then written from that instance rather than read again.
					HashSet refsToWrite = new HashSet(refMap.size() + extraRefs.size() + 1);
					refsToWrite.addAll(refMap.keySet());
					refsToWrite.removeAll(extraRefs);
					refsToWrite.addAll(extraRefs);
					Iterator refIterator = refsToWrite.iterator();
					while (refIterator.hasNext())
					{
						PDFObjRef sourceRef = (PDFObjRef)refIterator.next();
						PDFObj obj;
						try
						{
							// A PDFObj is also a PDFObjRef; one supplied as an extra carries its
							// own content and is written as it is.
							obj = (sourceRef is PDFObj) ? (PDFObj)sourceRef : document.ReadObjectContent(sourceRef, true);
						}
						catch (IOException readError)
						{
							MergeUtil.log.warn("Could not retrieve object " + sourceRef.getKeyedString() + "; if that object is used in the PDF being written, the result may be compromised.", readError);
							// A failed read still gets a cross-reference entry: offset 0 makes its
							// new id a free entry, and its key leaves refMap.
							offsets.put(refMap.remove(sourceRef), new Integer(0));
							refIterator.remove();
							continue;
						}
						// Object streams are not copied; like unreadable objects, their ids get
						// offset 0. Objects without a dictionary (a stream's indirect /Length, an
						// array) are copied with their content.
						if (obj.getDictEntry("/Type") == null || !"/ObjStm".Equals(obj.getDictEntry("/Type")))
						{
							MergeUtil.RemapReferences(obj, refMap);
							PDFObjRef targetRef = (PDFObjRef)refMap.get(sourceRef);
							// Each input's page tree root becomes a kid of the new root, with
							// /Parent pointed at it. Merging documents of 3 and 5 pages gives two
							// kids and a /Count of 8.
							if (obj.equals(document.pageTreeRoot))
							{
								obj.getDictionary().put("/Parent", pagesRef);
								kids.add(targetRef);
							}
							buffer.reset();
							MergeUtil.writeObj(obj, targetRef, buffer);
							// The offset is recorded before offset grows by the buffered length,
							// so it points at this object's "id gen obj" line.
							offsets.put(refMap.get(sourceRef), new Integer(offset));
							offset += buffer.size();
							output.write(buffer.getBytes(), 0, buffer.size());
						}
						else
						{
							offsets.put(refMap.remove(sourceRef), new Integer(0));
							refIterator.remove();
						}
					}
					// /Count may be an indirect reference, so it is resolved through the document;
					// if it is missing, the whole merge fails.
					Number leafCount = (Number)document.ResolveObject(document.pageTreeRoot.getDictEntry("/Count"));
					if (leafCount == null)
					{
						throw new IOException("No leaf count available for page tree root");
					}
					pageCount += leafCount.intValue();
					// One line feed separates documents, and offset counts that byte too.
					output.write(PDFConstants.LF);
					offset++;
				}
				catch (IOException ex)
				{
					MergeUtil.log.error("Error occurred processing PDF document while performing document merge (" + documents[j].getPDFFile().getAbsolutePath() + ")", ex);
					output.close();
					if (ex is EncryptedPDFException)
					{
						throw new IOException("Could not perform document merge -- PDF file #" + j + " is encrypted (" + documents[j].getPDFFile().getAbsolutePath() + ")");
					}
					throw new IOException("Could not perform document merge -- error occurred processing PDF file #" + j + " (" + documents[j].getPDFFile().getAbsolutePath() + ")");
				}
				finally
				{
					// Runs on success and failure alike, so each document is closed before the
					// next one is processed.
					document.close();
				}
			}
			pagesDictionary = pagesRoot.getDictionary();
			pagesDictionary.put("/Count", new Integer(pageCount));
			pagesDictionary.put("/Kids", kids);
			// The page tree root is written after all documents; its /Kids holds the new ids of
			// every input's page tree root, in input order.
			offsets.put(pagesRef, new Integer(offset));
			buffer.reset();
			MergeUtil.writeObj(pagesRoot, pagesRoot, buffer);
			offset += buffer.size();
			output.write(buffer.getBytes(), 0, buffer.size());
			buffer.reset();
			// The catalogue takes the last id and reuses the first document's dictionary object,
			// changing it in place.
			PDFObj catalog = new PDFObj(nextId++, 0);
			catalog.setDictionary(catalogDictionary);
			PDFObjRef catalogRef = new PDFObjRef(catalog.getId(), catalog.getGenNum());
			catalogDictionary.put("/Type", "/Catalog");
			// /Pages is set after remapping; if it were put first, the new reference (id 1) could
			// equal a source reference of the first document and be renumbered.
			MergeUtil.RemapReferences(catalog, catalogRefMap);
			catalogDictionary.put("/Pages", pagesRef);
			offsets.put(catalogRef, new Integer(offset));
			buffer.reset();
			MergeUtil.writeObj(catalog, catalog, buffer);
			offset += buffer.size();
			output.write(buffer.getBytes(), 0, buffer.size());
			buffer.reset();
			OutputStreamWriter writer = new OutputStreamWriter(output);
			DecimalFormat idFormat = MergeUtil.buildIDFormat();
			DecimalFormat generationFormat = MergeUtil.buildGenerationFormat();
			MergeUtil.writeXrefHeader(writer);
			MergeUtil.writeXrefSection(offsets, idFormat, generationFormat, writer);
			// /Size is one more than the number of recorded ids, to count the free entry 0. For
			// example, the page root, 10 copied objects and the catalogue give 12 entries and
			// /Size 13. No /Prev is written because -1 is passed.
			MergeUtil.writeTrailer(offsets.size() + 1, catalogRef, infoRef, MiscUtilities.toHex(messageDigest.digest()), -1L, output, writer);
			// Nothing is written between the catalogue and the xref keyword, so offset is where
			// the table starts.
			MergeUtil.writeStartXrefEOF(offset, writer);
			writer.flush();
			output.flush();
			output.close();
		}
		/// <summary>
		/// Rewrites each reference in an object's content and dictionary through refMap, recursing
		/// into nested arrays and dictionaries; references with no entry in refMap are left
		/// unchanged.
		/// </summary>
		private static void RemapReferences(PDFObj obj, HashMap refMap)
		{
			object content = obj.getContent();
			if (content != null)
			{
				if (content is List)
				{
					obj.setContent(MergeUtil.RemapArray((List)content, refMap));
				}
				else if (content is PDFObjRef)
				{
					object mapped = refMap.get(content);
					if (mapped != null)
					{
						obj.setContent(mapped);
					}
				}
			}
			MergeUtil.RemapDictionary(obj.getDictionary(), refMap);
		}
		/// <summary>
		/// Writes "&lt;&lt;", then one "key value" line per entry, then "&gt;&gt;". Keys go through
		/// WriteValue, so a key such as "/Type" comes out as a name, and entry order follows the
		/// map's iteration order.
		/// </summary>
		private static void WriteDictionary(Map dictionary, OutputStream output, OutputStreamWriter writer)
		{
			writer.write("<<\n");
			Iterator iterator = dictionary.entrySet().iterator();
			while (iterator.hasNext())
			{
				Map.Entry entry = (Map.Entry)iterator.next();
				MergeUtil.WriteValue(entry.getKey(), output, writer);
				writer.write(32);
				MergeUtil.WriteValue(entry.getValue(), output, writer);
				writer.write(PDFConstants.LF);
			}
			writer.write(">>");
		}
		private static List RemapArray(List array, HashMap refMap)
		{
			// Works on a copy. Nested arrays are remapped as copies too, and nested dictionaries in
			// place, as RemapDictionary does.
			ArrayList arrayList = new ArrayList(array);
			int i = 0;
			int count = arrayList.size();
			while (i < count)
			{
				if (arrayList.get(i) is PDFObjRef)
				{
					object mapped = refMap.get(arrayList.get(i));
					if (mapped != null)
					{
						arrayList.set(i, mapped);
					}
				}
				else if (arrayList.get(i) is Map)
				{
					MergeUtil.RemapDictionary((Map)arrayList.get(i), refMap);
				}
				else if (arrayList.get(i) is List)
				{
					arrayList.set(i, MergeUtil.RemapArray((List)arrayList.get(i), refMap));
				}
				i++;
			}
			return arrayList;
		}
		/// <summary>
		/// Changes the dictionary in place through entry.setValue; a null or empty dictionary is
		/// left alone.
		/// </summary>
		private static void RemapDictionary(Map dictionary, HashMap refMap)
		{
			if (dictionary == null || dictionary.size() == 0)
			{
				return;
			}
			Iterator iterator = dictionary.entrySet().iterator();
			while (iterator.hasNext())
			{
				Map.Entry entry = (Map.Entry)iterator.next();
				object value = entry.getValue();
				if (value is Map)
				{
					MergeUtil.RemapDictionary((Map)value, refMap);
				}
				else if (value is PDFObjRef)
				{
					object mapped = refMap.get(value);
					if (mapped != null)
					{
						entry.setValue(mapped);
					}
				}
				else if (value is List)
				{
					entry.setValue(MergeUtil.RemapArray((List)value, refMap));
				}
			}
		}
		/// <summary>
		/// Writes "id gen R" for a reference or "id gen obj" for an object header; for example, id
		/// 12 with generation 0 gives "12 0 R".
		/// </summary>
		private static void WriteObjRef(PDFObjRef objRef, bool isReference, OutputStreamWriter writer)
		{
			writer.write(Integer.toString(objRef.getId()));
			writer.write(32);
			writer.write(Integer.toString(objRef.getGenNum()));
			writer.write(32);
			writer.write(isReference ? "R" : "obj");
		}
		/// <summary>
		/// Chooses a form by the value's type, checked in this order. Because a PDFObj is a
		/// PDFObjRef, one nested as a value is written as a reference. Any type not listed raises
		/// an IOException.
		/// </summary>
		private static void WriteValue(object value, OutputStream output, OutputStreamWriter writer)
		{
			if (value == null)
			{
				writer.write("null");
				return;
			}
			if (value is Number)
			{
				writer.write(((Number)value).ToString());
				return;
			}
			if (CharSequence.IsInstance(value))
			{
				MergeUtil.WriteText(CharSequence.Cast(value), output, writer);
				return;
			}
			if (value is PDFObjRef)
			{
				MergeUtil.WriteObjRef((PDFObjRef)value, true, writer);
				return;
			}
			if (value is List)
			{
				MergeUtil.WriteArray((List)value, output, writer);
				return;
			}
			if (value is object[])
			{
				List list = Arrays.asList((object[])value);
				MergeUtil.WriteArray(list, output, writer);
				return;
			}
			if (value is Boolean)
			{
				writer.write((value != Boolean.TRUE) ? "false" : "true");
				return;
			}
			if (value is Map)
			{
				MergeUtil.WriteDictionary((Map)value, output, writer);
				return;
			}
			throw new IOException("Invalid dictionary value encountered [" + ikvm.runtime.Util.getClassFromObject(value) + ", " + value + "]");
		}
		/// <summary>
		/// A string that matches namePattern as a whole is written as a PDF name; any other string
		/// becomes a literal string.
		/// </summary>
		private static void WriteText(CharSequence value, OutputStream output, OutputStreamWriter writer)
		{
			string text = value.toString();
			if (MergeUtil.namePattern.matcher(value).matches())
			{
				writer.write(text);
				return;
			}
			MergeUtil.WriteLiteralString(value, output, writer);
		}
		/// <summary>
		/// Elements are separated by single spaces with no trailing space; an empty list gives
		/// "[]".
		/// </summary>
		private static void WriteArray(List array, OutputStream output, OutputStreamWriter writer)
		{
			writer.write(91);
			Iterator iterator = array.iterator();
			if (iterator.hasNext())
			{
				while (true)
				{
					MergeUtil.WriteValue(iterator.next(), output, writer);
					if (!iterator.hasNext())
					{
						break;
					}
					writer.write(32);
				}
			}
			writer.write(93);
		}
		/// <summary>
		/// The writer must wrap output itself, since characters go through both and must stay in
		/// order.
		/// </summary>
		private static void WriteLiteralString(CharSequence value, OutputStream output, OutputStreamWriter writer)
		{
			int length = value.length();
			// Text with a character beyond one byte goes out in hex as UTF-16 with its byte-order
			// mark; one byte per character would lose it.
			for (int i = 0; i < length; i++)
			{
				if (value.charAt(i) > 255)
				{
					writer.write("<FEFF");
					for (int j = 0; j < length; j++)
					{
						writer.write(((int)value.charAt(j)).ToString("X4"));
					}
					writer.write(">");
					return;
				}
			}
			// Otherwise each character is written as one byte between parentheses.
			writer.write(40);
			for (int i = 0; i < length; i++)
			{
				int ch = value.charAt(i);
				switch (ch)
				{
				case 8:
					writer.write("\\b");
					break;
				case 9:
					writer.write("\\t");
					break;
				case 10:
					writer.write("\\n");
					break;
				case 12:
					writer.write("\\f");
					break;
				case 13:
					writer.write("\\r");
					break;
				default:
					// '(', ')' and '\' each get a preceding backslash, so "a(b" becomes "(a\(b)".
					if (ch == 40 || ch == 41 || ch == 92)
					{
						writer.write(92);
					}
					// The writer is flushed first so its pending text precedes this raw byte.
					// Writing the byte directly keeps characters 128 to 255 as a single byte,
					// whatever the writer's encoding.
					writer.flush();
					output.write(ch);
					break;
				}
			}
			writer.write(41);
		}
		/// <summary>
		/// Five digits, the width of the generation field in an xref entry.
		/// </summary>
		public static DecimalFormat buildGenerationFormat()
		{
			return new DecimalFormat("00000");
		}
		/// <summary>
		/// Ten digits, the width of the offset field in an xref entry.
		/// </summary>
		public static DecimalFormat buildIDFormat()
		{
			return new DecimalFormat("0000000000");
		}
		/// <summary>
		/// Opens each file as a PDFTextStream and passes them to the stream overload; sarr may be
		/// null.
		/// </summary>
		public static void mergeDocuments(File[] farr, Set[] sarr, OutputStream os)
		{
			PDFTextStream[] array = new PDFTextStream[farr.Length];
			for (int i = 0; i < farr.Length; i++)
			{
				array[i] = new PDFTextStream(farr[i]);
			}
			MergeUtil.mergeDocuments(array, sarr, os);
		}
		public static void mergeDocuments(PDFTextStream[] pdftsarr, Set[] sarr, OutputStream os)
		{
			MergeUtil.Merge(pdftsarr, sarr, os);
		}
		/// <summary>
		/// Writes one indirect object: the header "id gen obj", the dictionary, then stream data or
		/// a plain value, then "endobj". pdfor supplies the number written, so an object can be
		/// emitted under a new id. The writer is flushed before each raw byte write so that text
		/// and bytes stay in order.
		/// </summary>
		public static void writeObj(PDFObj pdfo, PDFObjRef pdfor, OutputStream os)
		{
			OutputStreamWriter outputStreamWriter = new OutputStreamWriter(os);
			MergeUtil.WriteObjRef(pdfor, false, outputStreamWriter);
			outputStreamWriter.write(PDFConstants.LF);
			// The data held is the stream as read, decrypted when its source is encrypted, so
			// /Length is its size.
			if (pdfo.getContent() is ExposedByteArrayOutputStream)
			{
				pdfo.getDictionary().put("/Length", new Integer(((ExposedByteArrayOutputStream)pdfo.getContent()).size()));
			}
			if (pdfo.getDictionary() != null && pdfo.getDictionary().size() > 0)
			{
				MergeUtil.WriteDictionary(pdfo.getDictionary(), os, outputStreamWriter);
				outputStreamWriter.write(PDFConstants.LF);
			}
			object content = pdfo.getContent();
			if (content != null)
			{
				if (content is ExposedByteArrayOutputStream)
				{
					outputStreamWriter.write("stream\n");
					outputStreamWriter.flush();
					ExposedByteArrayOutputStream exposedByteArrayOutputStream = (ExposedByteArrayOutputStream)content;
					os.write(exposedByteArrayOutputStream.getBytes(), 0, exposedByteArrayOutputStream.size());
					os.write(System.Text.Encoding.ASCII.GetBytes("\nendstream\n"));
				}
				else if (content is byte[])
				{
					outputStreamWriter.write("stream\n");
					outputStreamWriter.flush();
					os.write((byte[])content);
					os.write(System.Text.Encoding.ASCII.GetBytes("\nendstream\n"));
				}
				else
				{
					MergeUtil.WriteValue(content, os, outputStreamWriter);
					outputStreamWriter.write(PDFConstants.LF);
				}
			}
			outputStreamWriter.flush();
			os.write(System.Text.Encoding.ASCII.GetBytes("endobj\n"));
			os.flush();
		}
		/// <summary>
		/// Writes the "startxref" keyword, the xref offset and "%%EOF"; the leading line feed ends
		/// the trailer dictionary's line.
		/// </summary>
		public static void writeStartXrefEOF(long xrefOffset, OutputStreamWriter osw)
		{
			osw.write("\nstartxref\n");
			osw.write(Long.toString(xrefOffset));
			osw.write("\n%%EOF");
		}
		/// <summary>
		/// i becomes /Size, and l is the previous xref offset, written as /Prev only when it is not
		/// negative. str fills both entries of /ID.
		/// </summary>
		public static void writeTrailer(int i, PDFObjRef rootRef, PDFObjRef infoRef, string str, long l, OutputStream os, OutputStreamWriter osw)
		{
			HashMap hashMap = new HashMap();
			hashMap.put("/Size", new Integer(i));
			hashMap.put("/Root", rootRef);
			if (infoRef != null)
			{
				hashMap.put("/Info", infoRef);
			}
			hashMap.put("/ID", Arrays.asList(new string[]
			{
				str,
				str
			}));
			if (l > -1L)
			{
				hashMap.put("/Prev", new Long(l));
			}
			osw.write("trailer\n");
			MergeUtil.WriteDictionary(hashMap, os, osw);
		}
		public static void writeXrefHeader(OutputStreamWriter osw)
		{
			osw.write("xref\n");
		}
		/// <summary>
		/// Writes a single subsection starting at id 0: the fixed free entry for object 0, then one
		/// 20-byte entry per key of m in the comparer's order. Each entry holds a zero-padded
		/// offset, a padded generation and "n" or "f"; offset 1234 with generation 0 gives
		/// "0000001234 00000 n ". Entries are placed by position, so the keys must be ids 1 to
		/// m.size() with no gaps.
		/// </summary>
		public static void writeXrefSection(Map m, DecimalFormat df1, DecimalFormat df2, OutputStreamWriter osw)
		{
			ArrayList arrayList = new ArrayList(m.keySet());
			Collections.sort(arrayList, new ObjRefIdComparer());
			MergeUtil.writeXrefSectionHeader(0, m.size() + 1, osw);
			osw.write("0000000000 65535 f \n");
			int i = 0;
			int size = arrayList.size();
			while (i < size)
			{
				PDFObjRef objRef = (PDFObjRef)arrayList.get(i);
				long offset = ((Number)m.get(objRef)).longValue();
				osw.write(df1.format(offset));
				osw.write(" ");
				osw.write(df2.format(objRef.getGenNum()));
				// Offset 0 marks an object that was not written: a free entry.
				osw.write(offset == 0L ? " f \n" : " n \n");
				i++;
			}
		}
		/// <summary>
		/// Writes a subsection header "firstId count", such as "0 13".
		/// </summary>
		public static void writeXrefSectionHeader(int firstId, int count, OutputStreamWriter osw)
		{
			osw.write(Integer.toString(firstId));
			osw.write(" ");
			osw.write(Integer.toString(count));
			osw.write("\n");
		}
		public MergeUtil()
		{
		}
		public static void mergeDocuments(File[] files, OutputStream os)
		{
			MergeUtil.mergeDocuments(files, null, os);
		}
		/// <summary>
		/// Sets up the class's log once, before any merge runs.
		/// </summary>
		static MergeUtil()
		{
			MergeUtil.log = LoggingRegistry.getLog(ikvm.runtime.Util.getClassFromTypeHandle(typeof(MergeUtil).TypeHandle));
		}
	}
}
