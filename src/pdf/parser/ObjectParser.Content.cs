using com.fenbebex.io;
using com.fenbebex.util;
using java.lang;
using java.util;

namespace com.fenbebex.pdf.parser
{
	/// <summary>
	/// The content-stream side of the parser. Between BeginPage and EndPage every page content stream
	/// the parser meets is interpreted: operands are collected until their operator, which then
	/// drives the page's GraphicsState and TextRenderer. Form XObjects named by Do are interpreted
	/// in place with their own resources; inline images are skipped by the tokenizer.
	/// </summary>
	public sealed partial class ObjectParser
	{
		/// <summary>
		/// Form XObjects nested deeper than this are not drawn, which also stops forms that draw
		/// themselves.
		/// </summary>
		private const int MaxFormDepth = 12;

		private GraphicsState graphicsState;

		/// <summary>
		/// Newest operand first, as TextRenderer reads them.
		/// </summary>
		private CappedLinkedList operands;

		/// <summary>
		/// How many operands came since the last operator. Older entries still in operands belong
		/// to earlier operators and are never read.
		/// </summary>
		private int operandCount;

		/// <summary>
		/// The resources of the form being drawn; null while the page's own content is read.
		/// </summary>
		private Resources formResources;

		private int formDepth;

		private float subpathStartX;

		private float subpathStartY;

		/// <summary>
		/// Starts a page: its content streams are interpreted from now until EndPage.
		/// </summary>
		public void BeginPage(AbstractPage page)
		{
			this.page = page;
			this.graphicsState = new GraphicsState(this.name);
			this.graphicsState.GetPathPainter().SetPage(page);
			this.operands = new CappedLinkedList(16, this.name);
			this.operandCount = 0;
			this.formResources = null;
			this.formDepth = 0;
		}

		/// <summary>
		/// Ends the page started with BeginPage.
		/// </summary>
		public void EndPage(AbstractPage page)
		{
			if (this.graphicsState != null)
			{
				this.graphicsState.GetPathPainter().Finish();
			}
			this.page = null;
			this.graphicsState = null;
			this.operands = null;
			this.formResources = null;
		}

		partial void ReadPageContent(ref bool handled)
		{
			// A Type 3 glyph procedure read while the page's fonts are loaded also arrives here; it
			// starts with d0 or d1 and is left to be skipped.
			this.lexer.SetLexicalState(1);
			handled = this.Interpret(true);
		}

		/// <summary>
		/// Runs the operators up to "endstream" or the end of the input, leaving "endstream"
		/// unread. With glyphCheck, stops at once (returning false) if the first operator is d0
		/// or d1.
		/// </summary>
		private bool Interpret(bool glyphCheck)
		{
			bool first = glyphCheck;
			while (true)
			{
				int kind = this.PeekKind();
				if (kind == TokenMatcher.ENDSTREAM || kind == 0)
				{
					return true;
				}
				if (kind == TokenMatcher.OPERATOR)
				{
					string op = this.lexer.NextToken().Name;
					if (first && (op == "d0" || op == "d1"))
					{
						return false;
					}
					first = false;
					try
					{
						this.Execute(op);
					}
					catch (IllegalStateException ex)
					{
						log.error("Type error while processing operator " + op + ", skipping (" + this.name + ')', ex);
					}
					this.operandCount = 0;
					continue;
				}
				try
				{
					this.operands.add(this.ReadDirectObject());
					this.operandCount++;
				}
				catch (java.text.ParseException ex)
				{
					// A stray "]", ">>" or "}" cannot start an operand; the reader has already
					// taken it, so it is dropped.
					if (debugEnabled)
					{
						log.debug("Skipping unexpected content token (" + this.name + ')', ex);
					}
				}
			}
		}

		/// <summary>
		/// How many operands each operator takes. Operators not listed here are ignored.
		/// </summary>
		private static int OperandsOf(string op)
		{
			switch (op)
			{
				case "BT":
				case "ET":
				case "T*":
				case "q":
				case "Q":
				case "h":
				case "S":
				case "s":
				case "f":
				case "F":
				case "f*":
				case "B":
				case "B*":
				case "b":
				case "b*":
				case "n":
					return 0;
				case "Tc":
				case "Tw":
				case "Tz":
				case "TL":
				case "Tr":
				case "Tj":
				case "'":
				case "TJ":
				case "g":
				case "G":
				case "cs":
				case "CS":
				case "w":
				case "Do":
					return 1;
				case "Tf":
				case "Td":
				case "TD":
				case "m":
				case "l":
					return 2;
				case "\"":
				case "rg":
				case "RG":
					return 3;
				case "k":
				case "K":
				case "re":
				case "v":
				case "y":
					return 4;
				case "Tm":
				case "cm":
				case "c":
					return 6;
				case "sc":
				case "scn":
				case "SC":
				case "SCN":
					return 1;
				default:
					return -1;
			}
		}

		private void Execute(string op)
		{
			int needed = OperandsOf(op);
			if (needed < 0)
			{
				return;
			}
			if (this.operandCount < needed)
			{
				if (debugEnabled)
				{
					log.debug("Operator " + op + " has " + this.operandCount + " operands, needs " + needed + ", skipping (" + this.name + ')');
				}
				return;
			}
			TextRenderer text = this.graphicsState.GetPathPainter();
			CappedLinkedList.TypedIterator it = this.operands.iterator();
			switch (op)
			{
				case "BT":
					text.ResetTextMatrix();
					break;
				case "Tc":
					text.SetCharSpacing(this.operands);
					break;
				case "Tw":
					text.SetWordSpacing(this.operands);
					break;
				case "Tz":
					text.SetHorizontalScale(this.operands);
					break;
				case "TL":
					text.SetLeading(this.operands);
					break;
				case "Tf":
				{
					float size = it.nextNumber().floatValue();
					string fontName = it.nextString();
					Resources resources = this.CurrentResources();
					text.SetFont(resources == null ? null : resources.getFont(fontName), size, fontName);
					break;
				}
				case "Tr":
					text.SetRenderMode(it.nextNumber().intValue());
					break;
				case "Td":
					text.MoveTextPosition(this.operands);
					break;
				case "TD":
					text.SetLeadingAndMove(this.operands);
					break;
				case "Tm":
					text.SetTextMatrix(this.operands);
					break;
				case "T*":
					text.NextLine();
					break;
				case "Tj":
					text.ProcessShowText(this.operands);
					break;
				case "'":
					text.NextLineAndShow(this.operands);
					break;
				case "\"":
					text.NextLine();
					text.MoveAndShowText(this.operands);
					break;
				case "TJ":
				{
					object items = it.next();
					text.ShowTextArray(items as List);
					break;
				}
				case "q":
					this.graphicsState = this.graphicsState.Save();
					break;
				case "Q":
					this.graphicsState = this.graphicsState.Restore();
					break;
				case "cm":
					text.ConcatTransform(this.operands);
					break;
				case "w":
					this.graphicsState.SetLineWidth(it.nextNumber().floatValue());
					break;
				case "g":
				case "G":
					this.graphicsState.SetGray(it.nextNumber().floatValue(), op == "g" ? 1 : 0);
					break;
				case "rg":
				case "RG":
				{
					float blue = it.nextNumber().floatValue();
					float green = it.nextNumber().floatValue();
					this.graphicsState.SetRgb(it.nextNumber().floatValue(), green, blue, op == "rg" ? 1 : 0);
					break;
				}
				case "k":
				case "K":
				{
					float black = it.nextNumber().floatValue();
					float yellow = it.nextNumber().floatValue();
					float magenta = it.nextNumber().floatValue();
					this.graphicsState.SetCmyk(it.nextNumber().floatValue(), magenta, yellow, black, op == "k" ? 1 : 0);
					break;
				}
				case "cs":
				case "CS":
					this.graphicsState.SetColorSpace(it.nextString(), op == "cs" ? 1 : 0);
					break;
				case "sc":
				case "scn":
				case "SC":
				case "SCN":
					this.SetColor(it, op == "sc" || op == "scn" ? 1 : 0);
					break;
				case "m":
				{
					float y = it.nextNumber().floatValue();
					float x = it.nextNumber().floatValue();
					this.graphicsState.EndLine();
					this.graphicsState.SetCurrentPoint(x, y);
					this.subpathStartX = x;
					this.subpathStartY = y;
					break;
				}
				case "l":
				{
					float y = it.nextNumber().floatValue();
					this.graphicsState.LineTo(it.nextNumber().floatValue(), y);
					break;
				}
				case "c":
				{
					float y3 = it.nextNumber().floatValue();
					float x3 = it.nextNumber().floatValue();
					float y2 = it.nextNumber().floatValue();
					float x2 = it.nextNumber().floatValue();
					float y1 = it.nextNumber().floatValue();
					this.graphicsState.CurveTo(it.nextNumber().floatValue(), y1, x2, y2, x3, y3);
					break;
				}
				case "v":
				{
					float y3 = it.nextNumber().floatValue();
					float x3 = it.nextNumber().floatValue();
					float y2 = it.nextNumber().floatValue();
					this.graphicsState.CurveToV(it.nextNumber().floatValue(), y2, x3, y3);
					break;
				}
				case "y":
				{
					float y3 = it.nextNumber().floatValue();
					float x3 = it.nextNumber().floatValue();
					float y1 = it.nextNumber().floatValue();
					this.graphicsState.CurveToY(it.nextNumber().floatValue(), y1, x3, y3);
					break;
				}
				case "re":
				{
					float height = it.nextNumber().floatValue();
					float width = it.nextNumber().floatValue();
					float y = it.nextNumber().floatValue();
					float x = it.nextNumber().floatValue();
					// GraphicsState stores the rectangle as two corners.
					this.graphicsState.AddRect(x, y, x + width, y + height);
					this.subpathStartX = x;
					this.subpathStartY = y;
					break;
				}
				case "h":
					this.ClosePath();
					break;
				case "S":
					this.graphicsState.Stroke();
					break;
				case "s":
					this.ClosePath();
					this.graphicsState.Stroke();
					break;
				case "f":
				case "F":
				case "f*":
					this.graphicsState.Fill();
					break;
				case "B":
				case "B*":
					this.graphicsState.FillAndStroke();
					break;
				case "b":
				case "b*":
					this.ClosePath();
					this.graphicsState.FillAndStroke();
					break;
				case "n":
					this.graphicsState.ClearPath();
					break;
				case "Do":
					this.DrawXObject(it.nextString());
					break;
			}
		}

		/// <summary>
		/// Closes the subpath with a line back to where it started. A closing line of no length is
		/// dropped by the layout with the other specks.
		/// </summary>
		private void ClosePath()
		{
			this.graphicsState.LineTo(this.subpathStartX, this.subpathStartY);
			this.graphicsState.EndLine();
		}

		/// <summary>
		/// sc/scn: the colour has as many components as its space. Device spaces say how many;
		/// for other spaces the count of numeric operands decides (1 gray, 3 RGB, 4 CMYK), and a
		/// pattern name or any other count leaves the colour as it is.
		/// </summary>
		private void SetColor(CappedLinkedList.TypedIterator it, int i)
		{
			string space = this.graphicsState.GetColorSpace(i);
			int components;
			if (space == "/DeviceGray")
			{
				components = 1;
			}
			else if (space == "/DeviceRGB")
			{
				components = 3;
			}
			else if (space == "/DeviceCMYK")
			{
				components = 4;
			}
			else
			{
				components = 0;
				while (components < this.operandCount && it.isNumberNext())
				{
					it.next();
					components++;
				}
				it = this.operands.iterator();
			}
			if (components > this.operandCount)
			{
				return;
			}
			float[] values = new float[components];
			for (int k = components - 1; k >= 0; k--)
			{
				if (!it.isNumberNext())
				{
					return;
				}
				values[k] = it.nextNumber().floatValue();
			}
			switch (components)
			{
				case 1:
					this.graphicsState.SetGray(values[0], i);
					break;
				case 3:
					this.graphicsState.SetRgb(values[0], values[1], values[2], i);
					break;
				case 4:
					this.graphicsState.SetCmyk(values[0], values[1], values[2], values[3], i);
					break;
			}
		}

		private Resources CurrentResources()
		{
			if (this.formResources != null)
			{
				return this.formResources;
			}
			PDFObj pageObject = this.page.getPageObject();
			return pageObject == null ? null : pageObject.getResources();
		}

		/// <summary>
		/// Draws a form XObject: its content runs with its /Matrix added to the transform and its
		/// own resources, in a saved graphics state. Images and unknown names are passed over.
		/// </summary>
		private void DrawXObject(string xobjectName)
		{
			Resources resources = this.CurrentResources();
			PDFObj xobject = resources == null ? null : resources.getXObject(xobjectName);
			if (xobject == null || !xobject.isFormXObject())
			{
				if (xobject == null && debugEnabled)
				{
					log.debug("No XObject named " + xobjectName + " (" + this.name + ')');
				}
				return;
			}
			byte[] content = xobject.getContent() as byte[];
			if (content == null || this.formDepth >= MaxFormDepth)
			{
				return;
			}
			GraphicsState outer = this.graphicsState;
			this.graphicsState = outer.Save();
			object matrix = xobject.getDictEntry("/Matrix");
			if (matrix is List && ((List)matrix).size() == 6)
			{
				List values = (List)matrix;
				float[] m = new float[6];
				for (int k = 0; k < 6; k++)
				{
					object value = values.get(k);
					m[k] = value is Number ? ((Number)value).floatValue() : (k == 0 || k == 3 ? 1f : 0f);
				}
				this.graphicsState.GetPathPainter().MultiplyTransform(m[0], m[1], m[2], m[3], m[4], m[5]);
			}
			Resources savedResources = this.formResources;
			object savedPending = this.pendingNumber;
			int savedCount = this.operandCount;
			if (xobject.getResources() != null)
			{
				this.formResources = xobject.getResources();
			}
			MarkableByteReader savedReader = this.lexer.GetByteSource();
			MarkableByteReader formReader = new MarkableByteReader(new BackupByteArrayInputStream(content));
			this.pendingNumber = null;
			this.operandCount = 0;
			this.formDepth++;
			this.lexer.SetByteSource(formReader);
			try
			{
				this.Interpret(false);
			}
			finally
			{
				this.formDepth--;
				// The reader of the page or of the enclosing form is put back where it was: nothing of
				// it was read ahead.
				this.lexer.SetByteSource(savedReader);
				this.pendingNumber = savedPending;
				this.operandCount = savedCount;
				this.formResources = savedResources;
				// Back to the state from before the form, however its own q and Q paired up.
				this.graphicsState = outer;
			}
		}
	}
}
