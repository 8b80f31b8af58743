/*
 * Turns PDF text and graphics operators into positioned text units, lines and rectangles on an
 * AbstractPage. Operator handlers update text state (font, spacing, scale, leading, render mode)
 * and two matrices: textMatrix for text space and transformMatrix for the page transform. Advances
 * from each glyph go into textOffset rather than textMatrix. GetCurrentPosition combines both
 * matrices with textOffset to give a page position. ShowGlyph takes positions before and after
 * each advance, rotates them to the page's orientation and adds a TextUnitImpl. SetPage must run
 * before any drawing, because it supplies the page, rotator and sizes.
 */
using System;
using com.fenbebex.pdf.layout;
using com.fenbebex.util;
using com.fenbebex.util.logging;
using java.awt.geom;

namespace com.fenbebex.pdf {
	public class TextRenderer {
		/// <summary>
		/// Set once in the static constructor, so debugEnabled reflects the log level at type
		/// initialisation only.
		/// </summary>
		private static Log log;
		private static bool debugEnabled;
		private AbstractPage page;
		private Rotator rotator;
		private int pageWidth;
		private int pageHeight;
		private int rotatedWidth;
		private int rotatedHeight;
		private TextMatrix textMatrix;
		private TextMatrix transformMatrix;
		private TextMatrix fontTextMatrix;
		/// <summary>
		/// Sum of the glyph and spacing advances since the text matrix was last set or translated,
		/// kept apart from textMatrix by Advance.
		/// </summary>
		private MutablePoint textOffset;
		private MutablePoint lineOffset;
		private MutablePoint glyphPoint;
		private TextMatrix workMatrix;
		private TextUnitImpl.OriginBaselinePoint originPoint;
		private TextUnitImpl.ExtentBaselinePoint extentPoint;
		[NonSerialized]
		private com.fenbebex.pdf.fonts.CharacterIterator charIterator;
		/// <summary>
		/// True unless the property read in the constructor is exactly "Y"; when true,
		/// IsTextVisible reports every render mode as visible.
		/// </summary>
		private bool keepUnfilledText;
		private com.fenbebex.pdf.fonts.CharacterIterator singleByteIterator;
		private com.fenbebex.pdf.fonts.MultiByteCharacterIterator multiByteIterator;
		private SimplePointImpl firstPoint;
		private SimplePointImpl secondPoint;
		private string sourceName;
		private GraphicsState graphicsState;

		internal FontMapping font;
		internal float charSpacing;
		internal float wordSpacing;
		internal float horizontalScale;
		internal float fontSize;
		internal float leading;
		internal int renderMode;
		/// <summary>
		/// Baseline endpoints and angle of the most recent visible glyph, in page coordinates after
		/// any rotation.
		/// </summary>
		internal float glyphStartX;
		internal float glyphStartY;
		internal float glyphEndX;
		internal float glyphEndY;
		internal float glyphAngle;

		public static void NoOperation() {
		}

		/// <summary>
		/// Limits value to [min, max]; for example Clamp(0, 612, -3) gives 0 and Clamp(0, 612, 700)
		/// gives 612.
		/// </summary>
		private float Clamp(float min, float max, float value) {
			if (min > value) {
				return min;
			}

			if (max < value) {
				return max;
			}

			return value;
		}

		/// <summary>
		/// Moves the text matrix itself and then discards the accumulated glyph offsets, which Td,
		/// TD and T* need so a new line starts at the translated origin.
		/// </summary>
		private void Translate(float dx, float dy) {
			textMatrix.translate(dx, dy);
			this.ResetOffsets();
		}

		/// <summary>
		/// Selects the multi-byte iterator when the font's encoding is multi-byte, so one code may
		/// span several bytes, and otherwise uses the single-byte iterator. In both cases
		/// charIterator then points at one of the two shared iterators.
		/// </summary>
		private void ShowString(string text) {
			if (font.getEncoding() is com.fenbebex.pdf.fonts.MultiByteEncoding) {
				this.charIterator = this.multiByteIterator;
				this.multiByteIterator.setString(text, (com.fenbebex.pdf.fonts.MultiByteEncoding)font.getEncoding());
			}
			else {
				this.charIterator = this.singleByteIterator;
				this.singleByteIterator.setString(text);
			}

			while (this.charIterator.hasNext()) {
				int code = this.charIterator.nextChar();
				// The graph font and invisible text add no text unit; the pen still moves
				// horizontally by width and character spacing, with no word spacing and no
				// vertical advance.
				if (font == FontMapping.GRAPH_FONT || !this.IsTextVisible()) {
					this.Advance((this.GetCharWidth(code) * fontSize + charSpacing) * horizontalScale, 0.0f);
					continue;
				}

				CharacterSeq seq = font.getCharacterSeqForCode(code);
				// A font with its own font matrix has its widths and heights mapped through that
				// matrix in GetCharWidth and TransformByTextSpace.
				if (font.HasFontMatrix()) {
					if (font.HasCharProc(code)) {
						float ascent = font.getAscent();
						// The ascent read above is passed back to font.SetAscent after the glyph.
						// Whatever font.SetAscent(font.GetGlyphHeight(code)) changes therefore holds
						// only for this one glyph.
						font.SetAscent(font.GetGlyphHeight(code));
						this.ShowGlyph(code, seq, this.charIterator.getCodeLength() == 1);
						font.SetAscent(ascent);
					}
					else {
						this.ShowGlyph(code, seq, this.charIterator.getCodeLength() == 1);
						if (debugEnabled) {
							log.debug(new java.lang.StringBuilder().append("No charproc available for charcode [").append(code).append("] for font ").append(font.getPdfFontId()).append(" (").append(this.sourceName).append(')').toString());
						}
					}

					continue;
				}

				this.ShowGlyph(code, seq, this.charIterator.getCodeLength() == 1);
			}
		}

		/// <summary>
		/// Records a glyph's start position, advances by its width or vertical height, then records
		/// the end position. These two points form the glyph's baseline. Whitespace, backspace and
		/// empty sequences still advance but produce no text unit.
		/// </summary>
		private void ShowGlyph(int code, CharacterSeq seq, bool singleByte) {
			bool visible = true;
			if (seq == null) {
				visible = !this.IsSpaceChar((char)code);
			}
			else {
				int length = seq.seqLength;
				// A sequence longer than one character is treated as visible without checking its
				// content.
				if (length == 0) {
					visible = false;
				}
				else if (length == 1) {
					visible = !this.IsSpaceChar(seq.sequence[0]);
				}
			}

			if (visible) {
				this.GetCurrentPosition(this.glyphPoint);
				glyphStartX = this.glyphPoint.x;
				glyphStartY = this.glyphPoint.y;
			}

			if (font.isHorizontal()) {
				this.Advance((this.GetCharWidth(code) * fontSize) * horizontalScale, 0.0f);
			}
			else {
				this.Advance(0.0f, this.GetVerticalHeight(code) * fontSize);
			}

			if (visible) {
				this.GetCurrentPosition(this.glyphPoint);
				glyphEndX = this.glyphPoint.x;
				glyphEndY = this.glyphPoint.y;
				if (!this.page.isOnPage(glyphStartX, glyphStartY)) {
					if (debugEnabled) {
						log.debug(new java.lang.StringBuilder().append("Character positioned off of page ").append(this.page.getPageNumber()).append(" [").append(code).append("] (").append(this.sourceName).append(')').toString());
					}

					return;
				}

				// Rotation is applied only after the on-page test, which uses unrotated
				// coordinates.
				if (this.rotator.getTheta() != 0) {
					this.glyphPoint.set(glyphStartX, glyphStartY);
					this.rotator.rotate(this.glyphPoint, this.pageWidth, this.pageHeight);
					glyphStartX = this.glyphPoint.x;
					glyphStartY = this.glyphPoint.y;
					this.glyphPoint.set(glyphEndX, glyphEndY);
					this.rotator.rotate(this.glyphPoint, this.pageWidth, this.pageHeight);
					glyphEndX = this.glyphPoint.x;
					glyphEndY = this.glyphPoint.y;
				}

				this.glyphAngle = TextUnitImpl.calcTheta(glyphStartX, glyphStartY, glyphEndX, glyphEndY);
				float ascent;
				float descent;
				float height;
				if (font.isHorizontal()) {
					ascent = this.GetAscentHeight(this.firstPoint);
					descent = this.GetDescentHeight(this.firstPoint);
					height = ascent + descent;
				}
				else {
					// Vertical text has no separate ascent or descent, so the full vertical
					// advance is used as the height. The baseline is rebuilt as a horizontal
					// segment at the end y. It is as wide as the glyph's transformed width and
					// centred on the original x. For example, a width of 10 with start x 100 gives
					// a baseline from 95 to 105.
					ascent = height = glyphStartY - glyphEndY;
					descent = 0.0f;
					this.firstPoint.set((float)(this.GetCharWidth(code) * fontSize), 0.0f);
					this.TransformByTextSpace(this.firstPoint, this.workMatrix, false);
					glyphStartX -= this.firstPoint.xpos() / 2.0f;
					glyphStartY = glyphEndY;
					glyphEndX = glyphStartX + this.firstPoint.xpos();
				}

				TextUnitImpl.InitializeStatics();
				// A non-zero angle selects the rotated baseline type; an angle of exactly zero
				// uses the plain baseline.
				TextUnitImpl unit = new TextUnitImpl(this.page, code, seq, font, fontSize, this.glyphAngle, this.glyphAngle != 0.0f ? new TextUnitImpl.RotatedBaseline(glyphStartX, glyphStartY, glyphEndX, glyphEndY) : new TextUnitImpl.Baseline(glyphStartX, glyphStartY, glyphEndX, glyphEndY));
				unit.setHeightMetrics(ascent, descent, height);
				this.page.add(unit);
			}

			if (font.isHorizontal()) {
				this.Advance(charSpacing * horizontalScale, 0.0f);
			}
			else {
				this.Advance(0.0f, charSpacing);
			}

			// Word spacing is added only for a one-byte code 32. A two-byte code whose value is 32
			// gets no word spacing.
			if (singleByte && 32 == code) {
				if (font.isHorizontal()) {
					this.Advance(wordSpacing * horizontalScale, 0.0f);
				}
				else {
					this.Advance(0.0f, wordSpacing);
				}
			}
		}

		/// <summary>
		/// Maps point as a direction, not a position. The matrix translation is zeroed, the point
		/// is applied and multiplied by baseMatrix, and baseMatrix's own translation is subtracted.
		/// Only the scaled and rotated offset remains. Fonts with a font matrix use the font or
		/// font-text matrix alone; other fonts use textMatrix followed by transformMatrix. The
		/// caller's matrix is overwritten.
		/// </summary>
		private void TransformByTextSpace(Point point, TextMatrix matrix, bool useFontTextMatrix) {
			TextMatrix baseMatrix;
			if (font.HasFontMatrix()) {
				matrix.reset();
				baseMatrix = useFontTextMatrix ? this.fontTextMatrix : font.GetFontMatrix();
			}
			else {
				matrix.set(textMatrix);
				baseMatrix = transformMatrix;
			}

			matrix.set_xy(0.0f, 0.0f);
			matrix.translate(point.xpos(), point.ypos());
			matrix.setFromProductOf(matrix, baseMatrix);
			point.set(matrix.Xpos - baseMatrix.Xpos, matrix.Ypos - baseMatrix.Ypos);
		}

		private bool IsSpaceChar(char c) {
			// Character 8 (backspace) counts as space along with the characters Java treats as
			// whitespace.
			if (c == 8) {
				return true;
			}

			return java.lang.Character.isWhitespace(c);
		}

		/// <summary>
		/// Applies the accumulated glyph offset in text space, then maps through transformMatrix to
		/// give the current pen position in page coordinates. workMatrix is overwritten.
		/// </summary>
		private void GetCurrentPosition(MutablePoint target) {
			workMatrix.set(textMatrix);
			workMatrix.Xpos += textOffset.x;
			workMatrix.Ypos += textOffset.y;
			workMatrix.setXYFromProductOf(workMatrix, transformMatrix);
			target.x = workMatrix.Xpos;
			target.y = workMatrix.Ypos;
		}

		/// <summary>
		/// Transforms a vertical vector of ascent times font size and returns its length, so the
		/// result is never negative even when the matrices flip or rotate the text.
		/// </summary>
		private float GetAscentHeight(SimplePointImpl point) {
			point.set(0.0f, (float)(font.getAscent() * fontSize));
			this.TransformByTextSpace(point, workMatrix, true);
			return Distance(0.0f, 0.0f, point.xpos(), point.ypos());
		}

		/// <summary>
		/// Uses abs for axis-aligned pairs and the Euclidean formula otherwise; for example (0,0)
		/// to (3,4) gives 5.
		/// </summary>
		public static float Distance(float x1, float y1, float x2, float y2) {
			if (x1 == x2) {
				return java.lang.Math.abs(y1 - y2);
			}

			if (y1 == y2) {
				return java.lang.Math.abs(x1 - x2);
			}

			return (float)java.lang.Math.sqrt(java.lang.Math.pow(y1 - y2, 2.0) + java.lang.Math.pow(x1 - x2, 2.0));
		}

		/// <summary>
		/// Maps the line's endpoints to page space and writes them back before the on-page test,
		/// which therefore sees page coordinates. Lines on the page are then rotated, clamped to
		/// the rotated page size and retyped. Lines off the page keep the unrotated page
		/// coordinates but are not added.
		/// </summary>
		public virtual void DrawLine(GLine line) {
			firstPoint.set(line.x1(), line.y1());
			secondPoint.set(line.x2(), line.y2());
			this.TransformPoint(firstPoint);
			this.TransformPoint(secondPoint);
			line.setx1(firstPoint.xpos());
			line.sety1(firstPoint.ypos());
			line.setx2(secondPoint.xpos());
			line.sety2(secondPoint.ypos());
			if (page.isOnPage(line)) {
				this.RotatePoint(firstPoint);
				this.RotatePoint(secondPoint);
				line.setx1(this.Clamp(0.0f, rotatedWidth, firstPoint.xpos()));
				line.sety1(this.Clamp(0.0f, rotatedHeight, firstPoint.ypos()));
				line.setx2(this.Clamp(0.0f, rotatedWidth, secondPoint.xpos()));
				line.sety2(this.Clamp(0.0f, rotatedHeight, secondPoint.ypos()));
				line.updateType();
				page.line(line);
			}
			else if (debugEnabled) {
				log.debug(new java.lang.StringBuilder().append("Line ignored, off of page ").append(page.getPageNumber()).append(" [").append(line).append("] (").append(sourceName).append(')').toString());
			}
		}

		/// <summary>
		/// Follows the same steps as DrawLine but does not clamp, so a rectangle partly off the
		/// page keeps its out-of-range corners.
		/// </summary>
		public virtual void DrawRect(RectImpl rect) {
			firstPoint.set(rect.x, rect.y);
			secondPoint.set(rect.endxpos(), rect.endypos());
			TransformPoint(firstPoint);
			TransformPoint(secondPoint);
			rect.setxpos(firstPoint.xpos());
			rect.setypos(firstPoint.ypos());
			rect.setendxpos(secondPoint.xpos());
			rect.setendypos(secondPoint.ypos());
			if (page.isOnPage(rect)) {
				this.RotatePoint(firstPoint);
				this.RotatePoint(secondPoint);
				rect.setxpos(firstPoint.xpos());
				rect.setypos(firstPoint.ypos());
				rect.setendxpos(secondPoint.xpos());
				rect.setendypos(secondPoint.ypos());
				page.rect(rect);
			}
			else if (debugEnabled) {
				log.debug(new java.lang.StringBuilder().append("Rectangle ignored, off of page ").append(page.getPageNumber()).append(" [").append(rect).append("] (").append(sourceName).append(')').toString());
			}
		}

		internal virtual void DrawPath(GeneralPath path) {
			page.path(path);
		}

		/// <summary>
		/// Applies the affine matrix [a b c d e f] as x' = a·x + c·y + e and y' = b·x + d·y + f. x
		/// is saved first because setxpos overwrites it before y' is computed.
		/// </summary>
		internal virtual void TransformPoint(Point point) {
			float x = point.xpos();
			point.setxpos((float)(x * transformMatrix.Tma + point.ypos() * transformMatrix.Tmc) + transformMatrix.Xpos);
			point.setypos((float)(x * transformMatrix.Tmb + point.ypos() * transformMatrix.Tmd) + transformMatrix.Ypos);
		}

		internal virtual void RotatePoint(Point point) {
			rotator.rotate(point, pageWidth, pageHeight);
		}

		/// <summary>
		/// Returns text state to the defaults used at the start of a text object. The font becomes
		/// the default font, size and horizontal scale become 1, spacing and leading become 0, and
		/// render mode becomes 0 (fill).
		/// </summary>
		public virtual void ResetState() {
			font = FontMapping.DEFAULT_FONT;
			charIterator = null;
			this.ResetTextMatrix();
			charSpacing = 0.0f;
			wordSpacing = 0.0f;
			leading = 0.0f;
			fontSize = 1.0f;
			horizontalScale = 1.0f;
			leading = 0.0f;
			renderMode = 0;
		}

		public virtual void ResetTextMatrix() {
			textMatrix.reset();
			this.ResetOffsets();
		}

		/// <summary>
		/// Moves the pen by (dx, dy) in text space without changing textMatrix's origin. The
		/// translation is applied, its shift is added to textOffset, and the origin is restored.
		/// Later GetCurrentPosition calls see the move, while a later Translate or SetTextMatrix
		/// discards it.
		/// </summary>
		private void Advance(float dx, float dy) {
			float savedX = textMatrix.Xpos;
			float savedY = textMatrix.Ypos;
			textMatrix.translate(dx, dy);
			textOffset.x = textOffset.x + (textMatrix.Xpos - savedX);
			textOffset.y = textOffset.y + (textMatrix.Ypos - savedY);
			textMatrix.Xpos = savedX;
			textMatrix.Ypos = savedY;
		}

		/// <summary>
		/// A width of -1 means the font has no entry for the code, so the default width is used
		/// instead. With a font matrix the width is mapped through it and only the x component is
		/// kept.
		/// </summary>
		private float GetCharWidth(int code) {
			float width = font.getCharWidth(code);
			if (width == -1.0f) {
				width = font.getDefaultCharWidth();
			}

			if (font.HasFontMatrix()) {
				firstPoint.set(width, 0.0f);
				TransformByTextSpace(firstPoint, workMatrix, false);
				return firstPoint.xpos();
			}

			return width;
		}

		private float GetDescentHeight(SimplePointImpl point) {
			point.set(0.0f, (float)(font.getDescent() * fontSize));
			this.TransformByTextSpace(point, workMatrix, true);
			return Distance(0.0f, 0.0f, point.xpos(), point.ypos());
		}

		/// <summary>
		/// The operand list yields values last-first, so ty is read before tx. If a value is
		/// missing or not a number, the move is skipped and an error is logged.
		/// </summary>
		public virtual void MoveTextPosition(CappedLinkedList operands) {
			try {
				CappedLinkedList.TypedIterator it = operands.iterator();
				float ty = it.nextNumber().floatValue();
				float tx = it.nextNumber().floatValue();
				this.Translate(tx, ty);
			}
			catch (java.lang.IllegalStateException e) {
				log.error("Type error while processing OpTd, skipping", e);
			}
		}

		public virtual void NextLine() {
			this.Translate(0.0f, -leading);
		}

		/// <summary>
		/// Requires a multi-byte encoding; any other encoding makes the cast throw. Codes without
		/// vertical metrics fall back to the encoding's default vertical height.
		/// </summary>
		private float GetVerticalHeight(int code) {
			com.fenbebex.pdf.fonts.MultiByteEncoding encoding = (com.fenbebex.pdf.fonts.MultiByteEncoding)font.getEncoding();
			com.fenbebex.pdf.fonts.MultiByteEncoding.VCharMetrics metrics = encoding.getCharMetricsV(code);
			return metrics != null ? metrics.vHeight : encoding.getDefaultHeightV();
		}

		private void ResetOffsets() {
			textOffset.Reset();
			lineOffset.Reset();
		}

		/// <summary>
		/// Rebuilds fontTextMatrix as the product of the font matrix and the current text matrix;
		/// GetAscentHeight and GetDescentHeight rely on it. The show-text handlers call this first
		/// so it matches the text matrix at that moment.
		/// </summary>
		private void UpdateFontTextMatrix() {
			if (font.HasFontMatrix()) {
				if (fontTextMatrix == null) {
					fontTextMatrix = new TextMatrix();
				}

				fontTextMatrix.setFromProductOf(font.GetFontMatrix(), textMatrix);
			}
		}

		/// <summary>
		/// Follows the PDF text rendering modes. Modes 4–7 behave like 0–3 with clipping added.
		/// Fill modes depend on fill visibility and stroke modes on stroke visibility. Modes 3 and
		/// 7 are invisible, and unknown modes are logged and treated as visible.
		/// </summary>
		private bool IsTextVisible() {
			if (keepUnfilledText) {
				return true;
			}

			switch (renderMode) {
				case 0:
				case 4:
					return graphicsState.IsFillVisible();
				case 1:
				case 5:
					return graphicsState.IsStrokeVisible();
				case 2:
				case 6:
					return graphicsState.IsStrokeVisible() || graphicsState.IsFillVisible();
				case 3:
				case 7:
					return false;
				default:
					log.warn(new java.lang.StringBuilder().append("Invalid text rendering mode [").append(renderMode).append("] (").append(sourceName).append(")").toString());
					return true;
			}
		}

		/// <summary>
		/// Builds fresh matrices, points and iterators. Page, rotator and page sizes stay unset
		/// until SetPage is called.
		/// </summary>
		public TextRenderer(string name, GraphicsState state) {
			keepUnfilledText = !(MiscUtilities.getProperty("pdfts.ignoreUnfilledText", "N") == "Y");
			charSpacing = 0.0f;
			wordSpacing = 0.0f;
			horizontalScale = 1.0f;
			fontSize = 1.0f;
			leading = 0.0f;
			renderMode = 0;
			sourceName = name;
			graphicsState = state;
			textMatrix = new TextMatrix();
			transformMatrix = new TextMatrix();
			firstPoint = new SimplePointImpl();
			secondPoint = new SimplePointImpl();
			singleByteIterator = new com.fenbebex.pdf.fonts.CharacterIterator();
			multiByteIterator = new com.fenbebex.pdf.fonts.MultiByteCharacterIterator();
			textOffset = new MutablePoint(this);
			lineOffset = new MutablePoint(this);
			glyphPoint = new MutablePoint(this);
			workMatrix = new TextMatrix();
			originPoint = new TextUnitImpl.OriginBaselinePoint();
			extentPoint = new TextUnitImpl.ExtentBaselinePoint();
			this.ResetState();
		}

		/// <summary>
		/// Shares the source's iterators, page, work points, rotator and fontTextMatrix. It builds
		/// new matrix and offset objects from the source's, so later moves in either renderer do
		/// not touch the other's text position.
		/// </summary>
		public TextRenderer(TextRenderer source, GraphicsState state) {
			keepUnfilledText = !(MiscUtilities.getProperty("pdfts.ignoreUnfilledText", "N") == "Y");
			charSpacing = 0.0f;
			wordSpacing = 0.0f;
			horizontalScale = 1.0f;
			fontSize = 1.0f;
			leading = 0.0f;
			renderMode = 0;
			this.graphicsState = state;
			singleByteIterator = source.singleByteIterator;
			multiByteIterator = source.multiByteIterator;
			sourceName = source.sourceName;
			page = source.page;
			firstPoint = source.firstPoint;
			secondPoint = source.secondPoint;
			originPoint = source.originPoint;
			extentPoint = source.extentPoint;
			rotator = source.rotator;
			pageWidth = source.pageWidth;
			pageHeight = source.pageHeight;
			rotatedWidth = source.rotatedWidth;
			rotatedHeight = source.rotatedHeight;
			font = source.font;
			charSpacing = source.charSpacing;
			wordSpacing = source.wordSpacing;
			fontSize = source.fontSize;
			leading = source.leading;
			fontTextMatrix = source.fontTextMatrix;
			renderMode = source.renderMode;
			horizontalScale = source.horizontalScale;
			TextMatrix.InitStatics();
			textMatrix = new TextMatrix(source.textMatrix);
			TextMatrix.InitStatics();
			transformMatrix = new TextMatrix(source.transformMatrix);
			textOffset = new MutablePoint(this, source.textOffset);
			lineOffset = new MutablePoint(this, source.lineOffset);
			glyphPoint = new MutablePoint(this, source.glyphPoint);
			TextMatrix.InitStatics();
			workMatrix = new TextMatrix(source.workMatrix);
		}

		/// <summary>
		/// Refreshes the font-text matrix, then shows the first operand as a string; a non-string
		/// operand is logged and nothing is shown.
		/// </summary>
		public virtual void ProcessShowText(CappedLinkedList operands) {
			this.UpdateFontTextMatrix();
			try {
				this.ShowString(operands.iterator().nextString());
			}
			catch (java.lang.IllegalStateException e) {
				log.error("Type error while processing OpTj, skipping", e);
			}
		}

		public virtual void SetRenderMode(int mode) {
			renderMode = mode;
		}

		public virtual void MultiplyTransform(float a, float b, float c, float d, float e, float f) {
			transformMatrix.reverseMultiply(a, b, c, d, e, f);
		}

		/// <summary>
		/// Operands arrive last-first, so f is read first and a last, before the six values are
		/// combined into transformMatrix.
		/// </summary>
		public virtual void ConcatTransform(CappedLinkedList operands) {
			try {
				CappedLinkedList.TypedIterator it = operands.iterator();
				float f = it.nextNumber().floatValue();
				float e = it.nextNumber().floatValue();
				float d = it.nextNumber().floatValue();
				float c = it.nextNumber().floatValue();
				float b = it.nextNumber().floatValue();
				float a = it.nextNumber().floatValue();
				transformMatrix.reverseMultiply(a, b, c, d, e, f);
			}
			catch (java.lang.IllegalStateException ex) {
				log.error("Type error while processing Opcm, skipping", ex);
			}
		}

		/// <summary>
		/// Leading becomes the negated ty; for example TD with ty = -14 sets leading to 14.
		/// MoveTextPosition then starts a fresh iterator over the same operands to perform the
		/// move.
		/// </summary>
		public virtual void SetLeadingAndMove(CappedLinkedList operands) {
			try {
				leading = -operands.iterator().nextNumber().floatValue();
				this.MoveTextPosition(operands);
			}
			catch (java.lang.IllegalStateException e) {
				log.error("Type error while processing OpTD, skipping", e);
			}
		}

		/// <summary>
		/// Offsets are cleared even when reading the operands fails, so a malformed Tm still
		/// discards the accumulated advance.
		/// </summary>
		public virtual void SetTextMatrix(CappedLinkedList operands) {
			try {
				CappedLinkedList.TypedIterator it = operands.iterator();
				float f = it.nextNumber().floatValue();
				float e = it.nextNumber().floatValue();
				float d = it.nextNumber().floatValue();
				float c = it.nextNumber().floatValue();
				float b = it.nextNumber().floatValue();
				float a = it.nextNumber().floatValue();
				textMatrix.set(a, b, c, d, e, f);
			}
			catch (java.lang.IllegalStateException ex) {
				log.error("Type error while processing OpTm, skipping", ex);
			}

			this.ResetOffsets();
		}

		public virtual void NextLineAndShow(CappedLinkedList operands) {
			this.NextLine();
			try {
				this.ProcessShowText(operands);
			}
			catch (java.lang.IllegalStateException e) {
				log.error("Type error while processing OpQuote, skipping", e);
			}
		}

		/// <summary>
		/// The size is kept even when the mapping is null and the default font is used instead.
		/// </summary>
		public virtual void SetFont(FontMapping mapping, float size, string fontName) {
			fontSize = size;
			font = mapping;
			if (font == null) {
				log.warn(new java.lang.StringBuilder().append("No character mapping found for font name: '").append(fontName).append("', reverting to default mapping.").toString());
				font = FontMapping.DEFAULT_FONT;
			}
		}

		public virtual void SetCharSpacing(CappedLinkedList operands) {
			try {
				charSpacing = operands.iterator().nextNumber().floatValue();
			}
			catch (java.lang.IllegalStateException e) {
				log.error("Type error while processing OpTc, skipping", e);
			}
		}

		public virtual void SetWordSpacing(CappedLinkedList operands) {
			try {
				wordSpacing = operands.iterator().nextNumber().floatValue();
			}
			catch (java.lang.IllegalStateException e) {
				log.error("Type error while processing OpTw, skipping", e);
			}
		}

		/// <summary>
		/// The operand is a percentage; 100 gives a scale of 1.0 and 50 gives 0.5.
		/// </summary>
		public virtual void SetHorizontalScale(CappedLinkedList operands) {
			try {
				horizontalScale = operands.iterator().nextNumber().floatValue() / 100.0f;
			}
			catch (java.lang.IllegalStateException e) {
				log.error("Type error while processing OpTz, skipping", e);
			}
		}

		public virtual void SetLeading(CappedLinkedList operands) {
			try {
				leading = operands.iterator().nextNumber().floatValue();
			}
			catch (java.lang.IllegalStateException e) {
				log.error("Type error while processing OpTl, skipping", e);
			}
		}

		/// <summary>
		/// A rotation of 90 or 270 degrees, in either sign, swaps width and height for the clamping
		/// limits; for example 270 % 180 = 90 swaps them, while 180 % 180 = 0 does not.
		/// transformMatrix is reset for the new page.
		/// </summary>
		public virtual void SetPage(AbstractPage newPage) {
			rotator = newPage.getRotator();
			pageWidth = newPage.getPageWidth();
			pageHeight = newPage.getPageHeight();
			rotatedWidth = java.lang.Math.abs(newPage.getRotationTheta() % 180) == 90 ? pageHeight : pageWidth;
			rotatedHeight = java.lang.Math.abs(newPage.getRotationTheta() % 180) == 90 ? pageWidth : pageHeight;
			page = newPage;
			transformMatrix.reset();
		}

		public virtual void Finish()
		{
		}

		/// <summary>
		/// With last-first operands the string comes first, then character spacing, then word
		/// spacing. Both spacings stay in effect after this text is shown.
		/// </summary>
		public virtual void MoveAndShowText(CappedLinkedList operands) {
			this.UpdateFontTextMatrix();
			try {
				CappedLinkedList.TypedIterator it = operands.iterator();
				string text = it.nextString();
				charSpacing = it.nextNumber().floatValue();
				wordSpacing = it.nextNumber().floatValue();
				this.ShowString(text);
			}
			catch (java.lang.IllegalStateException e) {
				log.error("Type error while processing OpDoubleQuote, skipping", e);
			}
		}

		/// <summary>
		/// Numbers are kerning adjustments in thousandths of a unit of text space, subtracted from
		/// the pen position. For example, 250 at font size 10 and scale 1 moves the pen by -2.5
		/// horizontally. Strings are shown in order, and items of any other type are ignored.
		/// </summary>
		public virtual void ShowTextArray(java.util.List items) {
			this.UpdateFontTextMatrix();
			if (items == null) {
				if (debugEnabled) {
					log.debug("Null array, can't do anything with <TJ> operator.");
					return;
				}

				return;
			}

			for (int i = 0; i < items.size(); i++) {
				object item = items.get(i);
				if (item is java.lang.Number) {
					if (font.isHorizontal()) {
						this.Advance((-((java.lang.Number)item).floatValue() * 0.001f * fontSize) * horizontalScale, 0.0f);
					}
					else {
						this.Advance(0.0f, -((java.lang.Number)item).floatValue() * 0.001f * fontSize);
					}
				}
				else if (item is string) {
					this.ShowString((string)item);
				}
			}
		}

		/// <summary>
		/// Resolves the class logger once and caches whether debug output is enabled, so each debug
		/// message is built only when that flag was set at startup.
		/// </summary>
		static TextRenderer() {
			log = LoggingRegistry.getLog(ikvm.@internal.ClassLiteral<TextRenderer>.Value);
			debugEnabled = log.isDebugEnabled();
		}
	}
}
