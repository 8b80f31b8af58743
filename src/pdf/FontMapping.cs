using com.fenbebex.pdf.afm;
using com.fenbebex.pdf.fonts;

namespace com.fenbebex.pdf
{
	/// <summary>
	/// One font of a document as text extraction sees it: the encoding that turns character codes
	/// into text and widths, the glyph names of a simple font's codes, ascent and descent, and for
	/// Type 3 fonts the font matrix and the glyph procedures. Widths, ascent and descent are kept in
	/// text space units (glyph units times the glyph space factor, 1/1000 unless a Type 3 font
	/// sets it).
	/// </summary>
	public class FontMapping : java.lang.Object, Font
	{
		private static com.fenbebex.util.logging.Log log;

		private static bool debugEnabled;

		/// <summary>
		/// The mapping used when a text operator names a font the page does not have.
		/// </summary>
		public static FontMapping DEFAULT_FONT;

		/// <summary>
		/// The mapping of Type 3 fonts whose glyphs carry no recoverable text: glyphs only advance.
		/// </summary>
		public static FontMapping GRAPH_FONT;

		public static CharacterSeq EMPTY_CHAR_SEQ;

		/// <summary>
		/// Adobe Glyph List: glyph name (without '/') to its characters.
		/// </summary>
		private static java.util.HashMap glyphChars;

		/// <summary>
		/// Base encodings by PDF name ("/WinAnsiEncoding"): glyph names by code.
		/// </summary>
		private static java.util.HashMap baseGlyphNames;

		/// <summary>
		/// Base encodings by PDF name: the characters by code, shared by every font built on them.
		/// </summary>
		private static java.util.HashMap baseSequences;

		private static SingleByteEncoding pdfDocEncoding;

		/// <summary>
		/// The codes that /Differences gave a glyph name with known characters, code to sequence.
		/// </summary>
		public com.fenbebex.util.IntMap differenceSequences;

		private Encoding encoding;

		private readonly PDFObjRef objRef;

		private readonly string resourceName;

		private readonly string baseFont;

		private readonly string subtype;

		private readonly string docName;

		/// <summary>
		/// Glyph name ("/A") by code for simple fonts; null entries where no name is known.
		/// </summary>
		private string[] glyphNames;

		private float glyphSpaceFactor;

		private float ascent;

		private float descent;

		private bool heightMetricsSet;

		private bool bold;

		private bool italic;

		private TextMatrix fontMatrix;

		private java.util.Map charProcs;

		/// <summary>
		/// Type 3 glyph heights (top of the glyph box from d1) by code, in text space units.
		/// </summary>
		private com.fenbebex.util.IntFloatMap glyphHeights;

		public FontMapping(Encoding encoding, PDFObjRef objRef, string resourceName, string baseFont, string subtype, string docName)
		{
			this.encoding = encoding;
			this.objRef = objRef;
			this.resourceName = resourceName;
			this.baseFont = baseFont;
			this.subtype = subtype;
			this.docName = docName;
			this.differenceSequences = new com.fenbebex.util.IntMap(16);
			this.glyphNames = new string[256];
			this.glyphSpaceFactor = 0.001f;
			this.ascent = 0.75f;
			this.descent = 0.25f;
			string lowerName = baseFont == null ? "" : baseFont.ToLowerInvariant();
			this.bold = lowerName.Contains("bold");
			this.italic = lowerName.Contains("italic") || lowerName.Contains("oblique");
		}

		public static void InitializeStatics()
		{
		}

		/// <summary>
		/// Builds a simple font on a base encoding. An unknown encoding name gives
		/// StandardEncoding.
		/// </summary>
		public static FontMapping BuildSimpleFont(string encodingName, string localName, PDFObjRef objRef, string resourceName, string baseFont, string subtype, string docName)
		{
			string key = FontMapping.IsBaseEncoding(encodingName) ? encodingName : "/StandardEncoding";
			SingleByteEncoding singleByteEncoding = new SingleByteEncoding((CharacterSeq[])FontMapping.baseSequences.get(key), encodingName, localName, baseFont, docName);
			FontMapping fontMapping = new FontMapping(singleByteEncoding, objRef, resourceName, baseFont, subtype, docName);
			fontMapping.glyphNames = (string[])((string[])FontMapping.baseGlyphNames.get(key)).Clone();
			return fontMapping;
		}

		/// <summary>
		/// Builds a two-byte font whose codes are CIDs (Identity-H), for Type 0 fonts without a
		/// usable CMap.
		/// </summary>
		public static FontMapping BuildIdentityFont(PDFObjRef objRef, string resourceName, string baseFont, string subtype, string docName)
		{
			return new FontMapping(new MultiByteEncoding.IdentityEncoding(true), objRef, resourceName, baseFont, subtype, docName);
		}

		/// <summary>
		/// True when encodingName ("/WinAnsiEncoding") is a base encoding this class holds.
		/// </summary>
		public static bool IsBaseEncoding(string encodingName)
		{
			return encodingName != null && FontMapping.baseSequences.containsKey(encodingName);
		}

		public static FontMapping buildFallbackMapping(PDFObj font, string resourceName, string baseFont, string docName)
		{
			return FontMapping.BuildSimpleFont("/StandardEncoding", "/StandardEncoding", font, resourceName, baseFont, java.lang.String.valueOf(font.getDictEntry("/Subtype")), docName);
		}

		/// <summary>
		/// One of the 14 standard fonts ("/Helvetica") in its own encoding, with the widths of its
		/// metrics file.
		/// </summary>
		public static FontMapping buildStandardFont(string baseFont, string docName)
		{
			FontMapping fontMapping = FontMapping.BuildSimpleFont("/StandardEncoding", "/StandardEncoding", null, baseFont, baseFont, "/Type1", docName);
			AfmInfo info = AfmInfoFactory.lookup(baseFont);
			if (info != null)
			{
				fontMapping.ApplyAfmMetrics(info, true, true);
			}
			else
			{
				log.warn("No font metrics found for standard font " + baseFont + " (" + docName + ')');
			}
			return fontMapping;
		}

		/// <summary>
		/// The characters of a glyph name ("/Aacute", "/uni00C1", "/u1F600", "/f_i", "/a.sc"), or
		/// null when the name tells none.
		/// </summary>
		public static char[] getDefaultCharactersForName(string glyphName)
		{
			if (glyphName == null)
			{
				return null;
			}
			string name = glyphName.StartsWith("/") ? glyphName.Substring(1) : glyphName;
			char[] chars = FontMapping.CharsForName(name);
			return chars == null ? null : (char[])chars.Clone();
		}

		private static char[] CharsForName(string name)
		{
			if (name.Length == 0)
			{
				return null;
			}
			char[] chars = (char[])FontMapping.glyphChars.get(name);
			if (chars != null)
			{
				return chars;
			}
			// A suffix after the first period names a variant of the same characters.
			int dot = name.IndexOf('.');
			if (dot >= 0)
			{
				return dot == 0 ? null : FontMapping.CharsForName(name.Substring(0, dot));
			}
			// Underscores join the names of a ligature's components.
			if (name.IndexOf('_') >= 0)
			{
				java.lang.StringBuilder stringBuilder = new java.lang.StringBuilder();
				foreach (string part in name.Split('_'))
				{
					char[] partChars = FontMapping.CharsForName(part);
					if (partChars == null)
					{
						return null;
					}
					stringBuilder.append(partChars);
				}
				return stringBuilder.toString().ToCharArray();
			}
			if (name.StartsWith("uni") && name.Length >= 7 && (name.Length - 3) % 4 == 0)
			{
				char[] result = new char[(name.Length - 3) / 4];
				for (int i = 0; i < result.Length; i++)
				{
					int value = FontMapping.ParseHex(name, 3 + i * 4, 4);
					if (value < 0 || (value >= 0xD800 && value <= 0xDFFF))
					{
						return null;
					}
					result[i] = (char)value;
				}
				return result;
			}
			if (name.StartsWith("u") && name.Length >= 5 && name.Length <= 7)
			{
				int value = FontMapping.ParseHex(name, 1, name.Length - 1);
				if (value < 0 || (value >= 0xD800 && value <= 0xDFFF) || value > 0x10FFFF)
				{
					return null;
				}
				return char.ConvertFromUtf32(value).ToCharArray();
			}
			return null;
		}

		/// <summary>
		/// Upper-case hexadecimal digits only, as glyph names write them; -1 otherwise.
		/// </summary>
		private static int ParseHex(string s, int start, int length)
		{
			int value = 0;
			for (int i = start; i < start + length; i++)
			{
				char c = s[i];
				int digit;
				if (c >= '0' && c <= '9')
				{
					digit = c - '0';
				}
				else if (c >= 'A' && c <= 'F')
				{
					digit = c - 'A' + 10;
				}
				else
				{
					return -1;
				}
				value = value * 16 + digit;
			}
			return value;
		}

		public static Encoding getPDFDocEncoding()
		{
			return FontMapping.pdfDocEncoding;
		}

		public virtual string getFontName()
		{
			if (this.baseFont != null && this.baseFont.StartsWith("/"))
			{
				return this.baseFont.Substring(1);
			}
			return this.baseFont;
		}

		public virtual string getPdfFontId()
		{
			if (this.objRef != null)
			{
				return this.resourceName + " @ " + this.objRef.getKeyedString();
			}
			return this.resourceName;
		}

		public virtual Encoding getEncoding()
		{
			return this.encoding;
		}

		public virtual bool isHorizontal()
		{
			return this.encoding.isHorizontal();
		}

		public virtual bool isBold()
		{
			return this.bold;
		}

		public virtual bool isItalic()
		{
			return this.italic;
		}

		public virtual void setItalic(bool italic)
		{
			this.italic = italic;
		}

		/// <summary>
		/// The text of a code, or null when nothing maps it (the caller then falls back to the code).
		/// </summary>
		public virtual CharacterSeq getCharacterSeqForCode(int code)
		{
			return this.encoding.getCharsForCode(code);
		}

		public virtual char[] getCharSeqForCode(int code)
		{
			CharacterSeq seq = this.getCharacterSeqForCode(code);
			if (seq == null)
			{
				return null;
			}
			char[] chars = new char[seq.seqLength];
			System.Array.Copy(seq.sequence, 0, chars, 0, seq.seqLength);
			return chars;
		}

		/// <summary>
		/// -1 when the encoding holds no width for the code.
		/// </summary>
		public virtual float getCharWidth(int code)
		{
			return this.encoding.getCharWidth(code);
		}

		public virtual float getDefaultCharWidth()
		{
			return this.encoding.getDefaultCharWidth();
		}

		public virtual float getAscent()
		{
			return this.ascent;
		}

		public virtual float getDescent()
		{
			return this.descent;
		}

		/// <summary>
		/// Sets the ascent, already in text space units.
		/// </summary>
		public virtual void SetAscent(float ascent)
		{
			this.ascent = ascent;
		}

		/// <summary>
		/// Ascent and descent in glyph units (font descriptor or font bounding box). Both zero, as
		/// some font descriptors give them, tells nothing: the defaults stay.
		/// </summary>
		public virtual void SetHeightMetrics(float ascent, float descent)
		{
			if (ascent == 0f && descent == 0f)
			{
				return;
			}
			this.ascent = ascent * this.glyphSpaceFactor;
			this.descent = descent * this.glyphSpaceFactor;
			this.heightMetricsSet = true;
		}

		/// <summary>
		/// Sets the glyph space factor that widths and heights given in glyph units are multiplied
		/// by: 1 for Type 3 fonts, whose font matrix does the scaling.
		/// </summary>
		public virtual void SetGlyphSpaceFactor(float glyphSpaceFactor)
		{
			this.glyphSpaceFactor = glyphSpaceFactor;
		}

		/// <summary>
		/// Sets the width of codes without their own width, in text space units.
		/// </summary>
		public virtual void SetDefaultCharWidth(float defaultWidth)
		{
			this.encoding.setDefaultCharWidth(defaultWidth);
		}

		/// <summary>
		/// Sets one width in text space units (by CID for CID fonts).
		/// </summary>
		public virtual void SetCharWidth(int code, float width)
		{
			this.encoding.setCharWidth(code, width);
		}

		/// <summary>
		/// Applies a /Widths array, in glyph units, starting at firstChar.
		/// </summary>
		public virtual void ApplyWidths(int firstChar, java.util.List widths)
		{
			int count = widths.size();
			for (int i = 0; i < count; i++)
			{
				object width = widths.get(i);
				if (width is java.lang.Number)
				{
					this.encoding.setCharWidth(firstChar + i, ((java.lang.Number)width).floatValue() * this.glyphSpaceFactor);
				}
				else if (FontMapping.debugEnabled)
				{
					FontMapping.log.debug("Skipping width of unexpected type for code " + (firstChar + i) + " of font " + this.getPdfFontId() + " (" + this.docName + ')');
				}
			}
		}

		/// <summary>
		/// True for a Type 3 font, which has a font matrix.
		/// </summary>
		public virtual bool HasFontMatrix()
		{
			return this.fontMatrix != null;
		}

		public virtual TextMatrix GetFontMatrix()
		{
			return this.fontMatrix;
		}

		public virtual void SetFontMatrix(TextMatrix fontMatrix)
		{
			this.fontMatrix = fontMatrix;
		}

		/// <summary>
		/// True when the font's /CharProcs hold a glyph procedure for the code's glyph name.
		/// </summary>
		public virtual bool HasCharProc(int code)
		{
			if (this.charProcs == null || code < 0 || code >= this.glyphNames.Length || this.glyphNames[code] == null)
			{
				return false;
			}
			return this.charProcs.containsKey(this.glyphNames[code]);
		}

		/// <summary>
		/// The height of a Type 3 glyph from its procedure's d1 box, or the font's ascent when the
		/// procedure gives none.
		/// </summary>
		public virtual float GetGlyphHeight(int code)
		{
			if (this.glyphHeights != null)
			{
				float height = this.glyphHeights.getFloat(code);
				if (height != -1f)
				{
					return height;
				}
			}
			return this.ascent;
		}

		/// <summary>
		/// Applies a /Differences array (codes and glyph names) over the base encoding and keeps
		/// the Type 3 glyph procedures. A name whose characters are unknown leaves its code
		/// unmapped. An encoding that maps codes itself (a /ToUnicode CMap) keeps its own text.
		/// </summary>
		public virtual void ApplyDifferences(java.util.List differences, java.util.Map charProcs)
		{
			if (charProcs != null)
			{
				this.charProcs = charProcs;
			}
			if (differences == null)
			{
				return;
			}
			int code = 0;
			int count = differences.size();
			for (int i = 0; i < count; i++)
			{
				object item = differences.get(i);
				if (item is java.lang.Number)
				{
					code = ((java.lang.Number)item).intValue();
					continue;
				}
				if (item is string)
				{
					this.ApplyDifference(code, (string)item);
				}
				else if (FontMapping.debugEnabled)
				{
					FontMapping.log.debug("Unexpected /Differences entry " + item + " in font " + this.getPdfFontId() + " (" + this.docName + ')');
				}
				code++;
			}
		}

		private void ApplyDifference(int code, string glyphName)
		{
			if (code < 0 || code >= this.glyphNames.Length)
			{
				return;
			}
			this.glyphNames[code] = glyphName;
			char[] chars = FontMapping.getDefaultCharactersForName(glyphName);
			CharacterSeq seq = chars == null ? null : new CharacterSeq(chars);
			if (seq != null)
			{
				this.differenceSequences.put(code, seq);
			}
			if (this.encoding is SingleByteEncoding)
			{
				this.encoding.setCharsForCode(code, seq);
			}
			else if (seq != null && this.encoding.getCharsForCode(code) == null)
			{
				this.encoding.setCharsForCode(code, seq);
			}
		}

		/// <summary>
		/// Takes what a standard font's metrics file gives: ascent and descent when the document
		/// gave none, the bold and italic flags, widths by glyph name when the document has no
		/// /Widths, and for a symbolic font (Symbol, ZapfDingbats) built from an encoding name, the
		/// font's own encoding.
		/// </summary>
		public virtual void ApplyAfmMetrics(AfmInfo info, bool builtFromEncoding, bool widthsMissing)
		{
			this.bold = this.bold || info.isWeightBold();
			this.italic = this.italic || info.isWeightItalic();
			if (!this.heightMetricsSet)
			{
				this.ascent = info.getAscent() * 0.001f;
				this.descent = info.getDescent() * 0.001f;
			}
			bool builtIn = false;
			if (builtFromEncoding && this.encoding is SingleByteEncoding && "FontSpecific".Equals(info.getString("EncodingScheme")))
			{
				// The glyph names of the base encoding don't apply; the codes are the font's own.
				builtIn = true;
				((SingleByteEncoding)this.encoding).setEncoding(info.getCharacterMap());
				this.glyphNames = new string[this.glyphNames.Length];
				this.differenceSequences = new com.fenbebex.util.IntMap(16);
			}
			if (!widthsMissing)
			{
				return;
			}
			int count = java.lang.Math.min(this.glyphNames.Length, info.getCharWidthsCnt());
			for (int code = 0; code < count; code++)
			{
				java.lang.Integer width = null;
				string name = this.glyphNames[code];
				if (name != null)
				{
					width = info.getCharWidthByName(name);
				}
				else if (builtIn || !(this.encoding is SingleByteEncoding))
				{
					width = info.getCharWidth(code);
				}
				if (width != null)
				{
					this.encoding.setCharWidth(code, width.intValue() * 0.001f);
				}
			}
		}

		/// <summary>
		/// Applies the embedded font program's built-in encoding, then reads the glyph box of each
		/// Type 3 glyph procedure ("wx wy llx lly urx ury d1") so each glyph can report its own
		/// height.
		/// </summary>
		public virtual void ReadFontStreams(PDFTextStreamCallback callback)
		{
			this.ApplyBuiltInEncoding(callback);
			if (this.fontMatrix == null || this.charProcs == null || callback == null)
			{
				return;
			}
			for (int code = 0; code < this.glyphNames.Length; code++)
			{
				if (!this.HasCharProc(code))
				{
					continue;
				}
				object proc = this.charProcs.get(this.glyphNames[code]);
				try
				{
					PDFObj procObj = proc is PDFObjRef ? callback.getObjStream((PDFObjRef)proc) : null;
					object content = procObj == null ? null : procObj.getContent();
					if (content is com.fenbebex.io.ExposedByteArrayOutputStream)
					{
						com.fenbebex.io.ExposedByteArrayOutputStream data = (com.fenbebex.io.ExposedByteArrayOutputStream)content;
						float top = FontMapping.ReadGlyphTop(data.getBytes(), data.size());
						if (!float.IsNaN(top))
						{
							if (this.glyphHeights == null)
							{
								this.glyphHeights = new com.fenbebex.util.IntFloatMap(64);
							}
							this.glyphHeights.put(code, top * this.glyphSpaceFactor);
						}
					}
				}
				catch (System.Exception ex) when (!(ex is java.lang.Error))
				{
					if (FontMapping.debugEnabled)
					{
						FontMapping.log.debug("Could not read glyph procedure " + this.glyphNames[code] + " of font " + this.getPdfFontId() + " (" + this.docName + ')', ex);
					}
				}
			}
		}

		/// <summary>
		/// A Type 1 font without /Encoding uses the encoding of its embedded font program, whose
		/// clear-text part writes it as "dup 12 /fi put" entries. Those codes take the glyph
		/// names given there.
		/// </summary>
		private void ApplyBuiltInEncoding(PDFTextStreamCallback callback)
		{
			if (callback == null || this.objRef == null || !(this.encoding is SingleByteEncoding) || !("/Type1".Equals(this.subtype) || "/MMType1".Equals(this.subtype)))
			{
				return;
			}
			try
			{
				// The document's fonts are built from their object, which is kept as objRef; it is
				// read again only when just its reference was given.
				PDFObj font = this.objRef as PDFObj ?? callback.getObj(this.objRef, false);
				if (font == null || font.getDictEntry("/Encoding") != null)
				{
					return;
				}
				object descriptor = font.getDictEntry("/FontDescriptor");
				if (descriptor is PDFObjRef)
				{
					PDFObj descriptorObj = callback.getObj((PDFObjRef)descriptor, false);
					descriptor = descriptorObj == null ? null : descriptorObj.getDictionary();
				}
				object fontFile = descriptor is java.util.Map ? ((java.util.Map)descriptor).get("/FontFile") : null;
				PDFObj program = fontFile is PDFObjRef ? callback.getObjStream((PDFObjRef)fontFile) : null;
				object content = program == null ? null : program.getContent();
				if (!(content is com.fenbebex.io.ExposedByteArrayOutputStream))
				{
					return;
				}
				com.fenbebex.io.ExposedByteArrayOutputStream data = (com.fenbebex.io.ExposedByteArrayOutputStream)content;
				string text = System.Text.Encoding.Latin1.GetString(data.getBytes(), 0, data.size());
				int start = text.IndexOf("/Encoding", System.StringComparison.Ordinal);
				int end = text.IndexOf("eexec", System.StringComparison.Ordinal);
				if (start < 0 || (end >= 0 && end < start))
				{
					return;
				}
				string clearText = end < 0 ? text.Substring(start) : text.Substring(start, end - start);
				foreach (System.Text.RegularExpressions.Match match in System.Text.RegularExpressions.Regex.Matches(clearText, @"dup\s+(\d+)\s*/([^\s/\[\]{}()<>%]+)\s*put"))
				{
					this.ApplyDifference(int.Parse(match.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture), '/' + match.Groups[2].Value);
				}
			}
			catch (System.Exception ex) when (!(ex is java.lang.Error))
			{
				if (FontMapping.debugEnabled)
				{
					FontMapping.log.debug("Could not read the built-in encoding of font " + this.getPdfFontId() + " (" + this.docName + ')', ex);
				}
			}
		}

		/// <summary>
		/// The ury operand of a leading d1 operator, or NaN when the procedure starts otherwise.
		/// </summary>
		private static float ReadGlyphTop(byte[] data, int length)
		{
			float[] operands = new float[6];
			int count = 0;
			int i = 0;
			while (i < length)
			{
				char c = (char)data[i];
				if (c == '%')
				{
					while (i < length && data[i] != '\n' && data[i] != '\r')
					{
						i++;
					}
					continue;
				}
				if (c == ' ' || c == '\t' || c == '\n' || c == '\r' || c == '\f' || c == '\0')
				{
					i++;
					continue;
				}
				int start = i;
				while (i < length && data[i] > ' ' && data[i] != '%')
				{
					i++;
				}
				string token = System.Text.Encoding.ASCII.GetString(data, start, i - start);
				if (token == "d1")
				{
					return count == 6 ? operands[5] : float.NaN;
				}
				float value;
				if (!float.TryParse(token, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value))
				{
					return float.NaN;
				}
				// Only the last six operands before the operator count.
				if (count == 6)
				{
					System.Array.Copy(operands, 1, operands, 0, 5);
					count = 5;
				}
				operands[count++] = value;
			}
			return float.NaN;
		}

		public override string toString()
		{
			return "FontMapping [" + this.getPdfFontId() + ", " + this.baseFont + ", " + this.subtype + ", " + this.encoding.getName() + "] (" + this.docName + ')';
		}

		/// <summary>
		/// Reads the Adobe Glyph List: "name;XXXX[ XXXX...]" lines, '#' comments.
		/// </summary>
		private static void LoadGlyphList()
		{
			java.io.BufferedReader reader = FontMapping.OpenResource("/com/fenbebex/pdf/fonts/data/glyphlist.txt");
			if (reader == null)
			{
				return;
			}
			try
			{
				string line;
				while ((line = reader.readLine()) != null)
				{
					if (line.Length == 0 || line[0] == '#')
					{
						continue;
					}
					int semicolon = line.IndexOf(';');
					if (semicolon <= 0)
					{
						continue;
					}
					string[] values = line.Substring(semicolon + 1).Split(' ');
					char[] chars = new char[values.Length];
					for (int i = 0; i < values.Length; i++)
					{
						chars[i] = (char)FontMapping.ParseHex(values[i], 0, values[i].Length);
					}
					FontMapping.glyphChars.put(line.Substring(0, semicolon), chars);
				}
			}
			finally
			{
				reader.close();
			}
		}

		/// <summary>
		/// Reads the base encodings: a "/Name" line starts one, then "code glyphname" lines.
		/// </summary>
		private static void LoadBaseEncodings()
		{
			java.io.BufferedReader reader = FontMapping.OpenResource("/com/fenbebex/pdf/fonts/data/encodings.txt");
			if (reader == null)
			{
				return;
			}
			try
			{
				string[] names = null;
				CharacterSeq[] seqs = null;
				string line;
				while ((line = reader.readLine()) != null)
				{
					if (line.Length == 0 || line[0] == '#')
					{
						continue;
					}
					if (line[0] == '/')
					{
						names = new string[256];
						seqs = new CharacterSeq[256];
						FontMapping.baseGlyphNames.put(line, names);
						FontMapping.baseSequences.put(line, seqs);
						continue;
					}
					int space = line.IndexOf(' ');
					int code = int.Parse(line.Substring(0, space), System.Globalization.CultureInfo.InvariantCulture);
					string glyphName = '/' + line.Substring(space + 1);
					names[code] = glyphName;
					char[] chars = FontMapping.getDefaultCharactersForName(glyphName);
					if (chars != null)
					{
						seqs[code] = new CharacterSeq(chars);
					}
				}
			}
			finally
			{
				reader.close();
			}
		}

		private static java.io.BufferedReader OpenResource(string path)
		{
			java.io.InputStream input = ikvm.@internal.ClassLiteral<FontMapping>.Value.getResourceAsStream(path);
			if (input == null)
			{
				FontMapping.log.fatal("Could not load font encoding data [" + path + "]; text of simple fonts will not be decoded.");
				return null;
			}
			return new java.io.BufferedReader(new java.io.InputStreamReader(input, "ASCII"));
		}

		static FontMapping()
		{
			FontMapping.log = com.fenbebex.util.logging.LoggingRegistry.getLog(ikvm.@internal.ClassLiteral<FontMapping>.Value);
			FontMapping.debugEnabled = FontMapping.log.isDebugEnabled();
			FontMapping.EMPTY_CHAR_SEQ = new CharacterSeq(new char[0]);
			FontMapping.glyphChars = new java.util.HashMap();
			FontMapping.baseGlyphNames = new java.util.HashMap();
			FontMapping.baseSequences = new java.util.HashMap();
			try
			{
				FontMapping.LoadGlyphList();
				FontMapping.LoadBaseEncodings();
			}
			catch (System.Exception ex) when (!(ex is java.lang.Error))
			{
				FontMapping.log.fatal("Error occurred loading font encoding data", ex);
			}
			if (!FontMapping.baseSequences.containsKey("/StandardEncoding"))
			{
				FontMapping.baseGlyphNames.put("/StandardEncoding", new string[256]);
				FontMapping.baseSequences.put("/StandardEncoding", new CharacterSeq[256]);
			}
			CharacterSeq[] pdfDoc = (CharacterSeq[])FontMapping.baseSequences.get("/PDFDocEncoding");
			FontMapping.pdfDocEncoding = new SingleByteEncoding(pdfDoc != null ? pdfDoc : new CharacterSeq[256], "/PDFDocEncoding", "/PDFDocEncoding", "PDFDocEncoding", "PDFDocEncoding");
			FontMapping.DEFAULT_FONT = FontMapping.BuildSimpleFont("/StandardEncoding", "/StandardEncoding", null, "DEFAULT_FONT", "DEFAULT_FONT", "/Type1", "DEFAULT_FONT");
			FontMapping.GRAPH_FONT = new NullFontMapping(new SingleByteEncoding(new CharacterSeq[256], "GRAPH_FONT", "GRAPH_FONT", "GRAPH_FONT", "GRAPH_FONT"), null, "GRAPH_FONT", "GRAPH_FONT", "/Type3", "GRAPH_FONT");
		}
	}
}
