/*
 * Builds a DOM XML document from OutputHandler callbacks under a pdftsExtract root. PDF, page and
 * block start and end calls open and close nested pdf, page and block elements. Text units, spaces
 * and line breaks become text nodes inside a text element that is opened lazily, wrapped in bold,
 * italic, underlined and strikethrough elements as the units' styles change. The field current is
 * the single insertion cursor, and the style flags record which wrappers the last unit asked for.
 * Block and page handlers and endPDF close any open text run before moving the cursor. The
 * finished tree comes from getXMLDocument or getXMLAsString, and main drives the whole process for
 * each file path argument.
 */
using javax.xml.parsers;
using org.w3c.dom;
using javax.xml.transform;
using com.fenbebex.pdf;
using com.fenbebex.util.logging;
using com.fenbebex.pdf.layout;
using java.io;
using java.lang;

namespace pdfts.examples
{
	public class XMLOutputTarget : OutputHandler
	{
		private static readonly Log log = LoggingRegistry.getLog(ikvm.runtime.Util.getClassFromTypeHandle(typeof(XMLOutputTarget).TypeHandle));

		private readonly Document doc;

		private readonly Element root;

		/// <summary>
		/// Not the text element itself but its parent, the element that was current when it opened;
		/// null while no text element is open, which is how GetTextNode and CloseTextElement tell
		/// whether one exists.
		/// </summary>
		private Element currentTextElement;

		/// <summary>
		/// Insertion point: new elements and text nodes go under it, and the close methods move it
		/// back up toward root.
		/// </summary>
		private Element current;

		/// <summary>
		/// Starts from the default config and is replaced by each page's own linebreak string in
		/// startPage.
		/// </summary>
		private string linebreak = PDFTextStreamConfig.getDefaultConfig().getLinebreakString();

		/// <summary>
		/// With italic, underline and strike, records the styles the last text unit asked for
		/// inside the open text element; CloseTextElement clears all four.
		/// </summary>
		private bool bold;

		private bool italic;

		private bool underline;

		private bool strike;

		/// <summary>
		/// Scratch buffer that every YieldString call clears and reuses.
		/// </summary>
		private StringBuffer sb = new StringBuffer(512);

		/// <exception cref="java.io.IOException"></exception>
		public XMLOutputTarget() : base()
		{
			// Any parser-configuration failure is rethrown as IOException carrying only the
			// message; on success both root and current point at the pdftsExtract element.
			try
			{
				doc = DocumentBuilderFactory.newInstance().newDocumentBuilder().newDocument();
				doc.appendChild(current = root = doc.createElement("pdftsExtract"));
			}
			catch (Exception e)
			{
				throw new IOException("Configuration error encountered while initializing XML facilities: " + e.getMessage()
					);
			}
		}

		/// <summary>
		/// Appends a new child under current and descends into it, so later content nests inside it
		/// until a matching close.
		/// </summary>
		private Element OpenContext(string tagname)
		{
			current = (Element)current.appendChild(doc.createElement(tagname));
			return current;
		}

		private void SyncStyle(bool bold, bool italic, bool underline, bool strike)
		{
			// Turned-off styles are closed first, and closing also pops any wrapper nested inside.
			// With bold outside italic, turning bold off pops italic and then bold, so the italic
			// check below reopens italic because IsInContext no longer finds it.
			if (this.bold && !bold)
			{
				CloseStyleContext("bold");
			}
			if (this.italic && !italic)
			{
				CloseStyleContext("italic");
			}
			if (this.underline && !underline)
			{
				CloseStyleContext("underlined");
			}
			if (this.strike && !strike)
			{
				CloseStyleContext("strikethrough");
			}
			// Wrappers open in the fixed order bold, underlined, strikethrough, italic, each
			// nested inside the one before.
			if (bold && ((!this.bold) || (!IsInContext("bold"))))
			{
				OpenContext("bold");
			}
			if (underline && ((!this.underline) || (!IsInContext("underlined"))))
			{
				OpenContext("underlined");
			}
			if (strike && ((!this.strike) || (!IsInContext("strikethrough"))))
			{
				OpenContext("strikethrough");
			}
			if (italic && ((!this.italic) || (!IsInContext("italic"))))
			{
				OpenContext("italic");
			}
			this.italic = italic;
			this.bold = bold;
			this.underline = underline;
			this.strike = strike;
		}

		/// <summary>
		/// Repeats s cnt times through the loop's update clause, so (" ", 3) gives three spaces and
		/// a cnt of zero or less gives no repetitions.
		/// </summary>
		private string YieldString(string s, int cnt)
		{
			sb.delete(0, sb.length());
			for (int x = 0; x < cnt; sb.append(s), x++)
			{
			}
			return sb.toString();
		}

		/// <summary>
		/// Climbs with unchecked closes past the style elements and the text element itself until
		/// current is back at the text element's parent; does nothing when no text element is open.
		/// </summary>
		private void CloseTextElement()
		{
			if (currentTextElement == null)
			{
				return;
			}
			while (current != currentTextElement)
			{
				CloseContext(null);
			}
			currentTextElement = null;
			// reset styles
			italic = bold = underline = strike = false;
		}

		private static void SetRegionAttributes(Region r, Element e)
		{
			e.setAttribute("xpos", Float.toString(r.xpos()));
			e.setAttribute("ypos", Float.toString(r.ypos()));
			e.setAttribute("width", Float.toString(r.width()));
			e.setAttribute("height", Float.toString(r.height()));
		}

		/// <summary>
		/// A null tagname skips the name check; a name mismatch or an attempt to climb above root
		/// throws IllegalStateException, so unbalanced start and end calls fail at once.
		/// </summary>
		private void CloseContext(string tagname)
		{
			if (current == root)
			{
				throw new IllegalStateException("Cannot close context; current element is the document root"
					);
			}
			if (tagname != null && !tagname.Equals(current.getNodeName()))
			{
				throw new IllegalStateException("Cannot close context; current element `" + current.getNodeName
					() + "' does not match expected tag name `" + tagname + "'");
			}
			current = (Element)current.getParentNode();
		}

		/// <summary>
		/// Pops elements until the named one has been popped, but stops without popping at a text
		/// element, so it never leaves the open text run; reaching root throws.
		/// </summary>
		private void CloseStyleContext(string tagname)
		{
			while (true)
			{
				if (current == root)
				{
					throw new IllegalStateException("Cannot close context; current element is the document root"
						);
				}
				if (current.getNodeName().Equals("text"))
				{
					return;
				}
				string name = current.getNodeName();
				current = (Element)current.getParentNode();
				if (name.Equals(tagname))
				{
					return;
				}
			}
		}

		/// <summary>
		/// When text is already open this returns current, which may be a nested style element, so
		/// new text lands in the innermost open style.
		/// </summary>
		private Element GetTextNode()
		{
			if (currentTextElement == null)
			{
				currentTextElement = current;
				return OpenContext("text");
			}
			return current;
		}

		/// <summary>
		/// Searches only from current up to the nearest text element or root, excluding both.
		/// </summary>
		private bool IsInContext(string tagname)
		{
			Element e = current;
			while (e != root && !e.getNodeName().Equals("text"))
			{
				if (e.getNodeName().Equals(tagname))
				{
					return true;
				}
				e = (Element)e.getParentNode();
			}
			return false;
		}

		/// <exception cref="java.io.IOException"></exception>
		public virtual string getXMLAsString()
		{
			// Serialization goes through XMLFormExport.serializeXMLDocument; a
			// TransformerException is logged and rethrown as IOException.
			StringWriter s = new StringWriter();
			try
			{
				XMLFormExport.serializeXMLDocument(doc, s);
			}
			catch (TransformerException e)
			{
				log.error("Error occurred serializing extracted PDF form data to XML", e);
				throw new IOException("Error occurred serializing extracted PDF form data to XML: " 
					+ e.getMessage());
			}
			return s.toString();
		}

		public virtual Document getXMLDocument()
		{
			return doc;
		}

		public override void textUnit(TextUnit tu)
		{
			// Opening the text element first makes the style wrappers from SyncStyle nest inside
			// it.
			GetTextNode();
			SyncStyle(tu.getFont().isBold(), tu.getFont().isItalic(), tu.isUnderlined(), tu.isStruckThrough
				());
			string s;
			// A character sequence wins over the code. A bare code below 32, the space character,
			// is dropped after the text element and style wrappers are already open, so code 9
			// adds no text node.
			if (tu.getCharacterSequence() == null)
			{
				int iChar = tu.getCharCode();
				if (iChar < ' ')
				{
					return;
				}
				s = Character.toString((char)iChar);
			}
			else
			{
				s = new string(tu.getCharacterSequence());
			}
			current.appendChild(doc.createTextNode(s));
		}

		public override void spaces(int i)
		{
			// Appended at the current point, so spaces inside styled text take on the open styles.
			GetTextNode().appendChild(doc.createTextNode(YieldString(" ", i)));
		}

		public override void linebreaks(int i)
		{
			// Uses the linebreak string from the latest startPage, or the default config's before
			// any page.
			GetTextNode().appendChild(doc.createTextNode(YieldString(linebreak, i)));
		}

		public override void startBlock(Block b)
		{
			// Closing text first keeps block elements out of text and style elements.
			CloseTextElement();
			Element e = OpenContext("block");
			if (b is Table)
			{
				e.setAttribute("type", "table");
			}
			SetRegionAttributes(b, e);
		}

		public override void endBlock(Block b)
		{
			CloseTextElement();
			// CloseContext throws if the innermost open element is not a block, which happens when
			// start and end calls are unbalanced.
			CloseContext("block");
		}

		public override void startPDF(string str, File f)
		{
			OpenContext("pdf").setAttribute("name", str);
		}

		public override void endPDF(string str, File f)
		{
			CloseTextElement();
			CloseContext("pdf");
		}

		public override void startPage(Page p)
		{
			// The page's linebreak string is taken before any of its text arrives.
			linebreak = p.getConfig().getLinebreakString();
			CloseTextElement();
			OpenContext("page").setAttribute("number", Integer.toString(p.getPageNumber()));
		}

		public override void endPage(Page p)
		{
			CloseTextElement();
			CloseContext("page");
		}

		/// <exception cref="java.lang.Exception"></exception>
		public static void main(string[] strarr)
		{
			// Each argument is a PDF path; missing or unreadable files are reported and skipped,
			// and each other file is written as UTF-8 XML beside it, so report.pdf becomes
			// report.pdf.xml.
			for (int x = 0; x < strarr.Length; x++)
			{
				java.io.File f = new java.io.File(strarr[x]);
				if (!f.exists())
				{
					java.lang.System.@out.println("No such file: " + strarr[x]);
					continue;
				}
				if (!f.canRead())
				{
					java.lang.System.@out.println("Cannot read file (check permissions): " + strarr[x]);
					continue;
				}
				java.io.File xml = new java.io.File(strarr[x] + ".xml");
				PDFTextStream stream = new PDFTextStream(f);
				XMLOutputTarget target = new XMLOutputTarget();
				stream.pipe(target);
				OutputStreamWriter os = new OutputStreamWriter(new FileOutputStream(xml), "UTF-8");
				os.write(target.getXMLAsString());
				os.flush();
				os.close();
				java.lang.System.@out.println("Wrote text extracted from " + strarr[x] + " to " + xml.getAbsolutePath
					() + " as UTF-8 encoded XML.");
			}
		}
	}
}
