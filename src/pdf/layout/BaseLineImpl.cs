/*
 * Holds a line of text units and its bounding box. Adding a unit widens minX, minY, maxX and maxY,
 * then hands the unit to the subclass's doInsert to place it in the list. pipe streams the line to
 * an OutputHandler between startLine and endLine, and the subclass's checkWriteChar decides, from
 * each unit and the one before it, whether to write it. crop and mergeInto build or grow lines
 * through the same add path, so bounds and subclass ordering stay in step. remove does not shrink
 * the bounds, so recalculateBounds must follow when exact bounds matter.
 */
using System;

using com.fenbebex.util;
using com.fenbebex.util.logging;

namespace com.fenbebex.pdf.layout
{

/// <summary>
/// Subclasses supply ordering (doInsert), output filtering (checkWriteChar), blank copies
/// (emptyInstance), ascent and thickness; everything else works off units and the four bound
/// fields.
/// </summary>
public abstract class BaseLineImpl : java.lang.Object, Region, Line {
    protected internal float maxX;
    protected internal float maxY;
    /// <summary>
    /// Line order as left by doInsert; every index-based accessor below reads this list.
    /// </summary>
    internal TextUnitList units;
    /// <summary>
    /// Lines whose units were copied in by mergeInto; stays null until the first merge.
    /// </summary>
    protected internal LineList mergeSources;
    protected internal float minX;
    protected internal float minY;
    private static Log log;
    private static bool debugEnabled;

    static  BaseLineImpl()
    {
        log = LoggingRegistry.getLog(ikvm.runtime.Util.getClassFromTypeHandle(typeof(BaseLineImpl).TypeHandle));
        BaseLineImpl.debugEnabled = BaseLineImpl.log.isDebugEnabled();
    }

    /// <summary>
    /// Setter casts, so assigning anything but a TextUnitList throws InvalidCastException.
    /// </summary>
    protected internal object list
    {
        get
        {
            return this.units;
        }
        set
        {
            this.units = (TextUnitList) value;
        }
    }

    public abstract float ascent();

    public abstract float thickness();

    public virtual float area()
    {
        return this.height() * this.width();
    }

    protected internal abstract bool checkWriteChar(OutputHandler oh, TextUnitImpl tui1, TextUnitImpl tui2, LayoutParameters lp);

	/// <summary>
	/// Bounds are widened before doInsert, so a subclass sees the updated box while placing the
	/// unit.
	/// </summary>
	public virtual void add(TextUnitImpl tui)
	{
		this.IncludeInBounds(tui);
		doInsert(tui);
	}

    /// <summary>
    /// Raw positional insert with no bounds update; doInsert implementations call it once they have
    /// chosen the index.
    /// </summary>
    protected internal virtual void add(int i, TextUnitImpl tui)
    {
        this.units.InsertAt(i, tui);
    }

	public virtual float endxpos()
	{
		return this.maxX;
	}

	public virtual float endypos()
	{
		return this.maxY;
	}

    public virtual int getTextUnitCnt()
	{
		return this.units.Size();
	}

    public virtual java.util.List getTextUnits()
    {
        return this.units.ToList();
    }

	public virtual TextUnitImpl head()
	{
		if (this.units.Size() > 0)
		{
			return this.units.ItemAt(0);
		}
		throw new java.lang.IndexOutOfBoundsException();
	}

	public virtual float height()
	{
		return (float)(this.maxY - this.minY);
	}

	/// <summary>
	/// Each unit is checked against its predecessor (null for the first), letting the subclass drop
	/// it or emit spacing before it is written.
	/// </summary>
	public virtual void pipe(OutputHandler oh, LayoutParameters lp)
	{
		oh.startLine(this);
		try
		{
			TextUnitImpl tui = null;
			int textUnitCnt = this.getTextUnitCnt();
			for (int i = 0; i < textUnitCnt; i++)
			{
				TextUnitImpl tui2 = tui;
				tui = (TextUnitImpl) this.getTextUnit(i);
				if (this.checkWriteChar(oh, tui, tui2, lp))
				{
					oh.textUnit(tui);
				}
			}
		}
		finally
		{
			oh.endLine(this);
		}
	}

	public virtual TextUnitImpl tail()
	{
		if (this.units.Size() > 0)
		{
			return this.units.ItemAt(this.units.Size() - 1);
		}
		throw new java.lang.IndexOutOfBoundsException();
	}

	public virtual float width()
	{
		return (float)(this.maxX - this.minX);
	}

	public virtual float xpos()
	{
		return this.minX;
	}

	public virtual float ypos()
	{
		return this.minY;
	}

    public virtual TextUnit getTextUnit(int i)
    {
        if (i < this.units.Size())
        {
            return this.units.ItemAt(i);
        }
        throw new java.lang.IndexOutOfBoundsException();
    }

	/// <summary>
	/// Records bli for later same-line checks, then copies its units one by one through add so
	/// bounds and ordering apply to each.
	/// </summary>
	public virtual void mergeInto(BaseLineImpl bli)
	{
		if (this.mergeSources == null)
		{
			this.mergeSources = new LineList();
		}
		this.mergeSources.add(bli);
		int count = bli.units.Size();
		for (int i = 0; i < count; i++)
		{
			this.add(bli.units.ItemAt(i));
		}
	}

	/// <summary>
	/// Returns a new line of the same subclass holding only the units that intersect r; with no
	/// hits the result is empty and its bounds keep their start values.
	/// </summary>
	public virtual BaseLineImpl crop(Region r)
	{
		BaseLineImpl lineImpl = this.emptyInstance();
		int count = this.units.Size();
		for (int i = 0; i < count; i++)
		{
			if (com.fenbebex.util.RTree.intersects(r, this.units.ItemAt(i)))
			{
				lineImpl.add(this.units.ItemAt(i));
			}
		}
		return lineImpl;
	}

	protected internal abstract void doInsert(TextUnitImpl tui);

	protected internal abstract BaseLineImpl emptyInstance();

	/// <summary>
	/// Start min at a large value and max at its negative so the first unit sets all four bounds,
	/// then widen over every unit.
	/// </summary>
	public virtual void recalculateBounds()
	{
		this.maxX = this.maxY = -2.14748365E+09f;
		this.minX = this.minY = 2.14748365E+09f;
		int count = this.units.Size();
		for (int i = 0; i < count; i++)
		{
			this.IncludeInBounds(this.units.ItemAt(i));
		}
	}

	private void IncludeInBounds(TextUnitImpl tui)
	{
		this.minY = java.lang.Math.min(this.minY, tui.ypos());
		this.maxY = java.lang.Math.max(this.maxY, tui.endypos());
		this.minX = java.lang.Math.min(this.minX, tui.xpos());
		this.maxX = java.lang.Math.max(this.maxX, tui.endxpos());
	}

    /// <summary>
    /// Uses the unit's character sequence when present, else its single char code; the header reads
    /// head and tail, so an empty line throws IndexOutOfBoundsException.
    /// </summary>
    public override string toString()
	{
		java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer(this.buildToStringHeader());
		stringBuffer.append(" [");
		int textUnitCnt = this.getTextUnitCnt();
		for (int i = 0; i < textUnitCnt; i++)
		{
			char[] characterSequence = this.getTextUnit(i).getCharacterSequence();
			if (characterSequence == null)
			{
				stringBuffer.append((char) ((TextUnitImpl) this.getTextUnit(i)).charCode);
			}
			else
			{
				stringBuffer.append(characterSequence);
			}
		}
		return stringBuffer.append(']').toString();
	}

	protected internal virtual string buildToStringHeader()
	{
		return new java.lang.StringBuilder().append("Line (x").append(this.head().xpos()).append(", ex").append(this.tail().endxpos()).append(", y").append(this.ypos()).append(", ey").append(this.endypos()).append(")").toString();
	}

	/// <summary>
	/// Only the removed hook runs; bounds are left as they were.
	/// </summary>
	public virtual TextUnit @remove(int i)
	{
		TextUnitImpl tui = this.units.RemoveAt(i);
		this.removed(tui);
		return tui;
	}

	/// <summary>
	/// Hook for subclasses to undo per-unit totals; does nothing here.
	/// </summary>
	protected internal virtual void removed(TextUnitImpl tui)
	{
	}

	public virtual float getLineBreakCnt(BaseLineImpl bli)
	{
		return BlockLayout.CalcLineSpacing(this, bli);
	}

	public virtual void pipe(OutputHandler oh)
	{
		this.pipe(oh, LayoutParameters.DEFAULT_PARAMETERS);
	}

	/// <summary>
	/// Same start state as the parameterless constructor, then the first unit goes through add, so
	/// bounds and subclass bookkeeping include it.
	/// </summary>
	protected internal BaseLineImpl(TextUnitImpl tui)
	{
		this.units = new TextUnitList(32);
		this.minX = 2.14748365E+09f;
		this.minY = 2.14748365E+09f;
		this.maxX = -2.14748365E+09f;
		this.maxY = -2.14748365E+09f;
		this.add(tui);
	}

	protected internal BaseLineImpl()
	{
		this.units = new TextUnitList(32);
		this.minX = 2.14748365E+09f;
		this.minY = 2.14748365E+09f;
		this.maxX = -2.14748365E+09f;
		this.maxY = -2.14748365E+09f;
	}

	protected internal static void EnsureInitialized()
	{
	}
}
}
