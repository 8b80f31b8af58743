/*
 * Turns a PDF destination array into a page number and up to four page coordinates, and logs
 * malformed entries instead of throwing. The first element must be an indirect page reference,
 * which the supplied PDFTextStreamCallback converts to a page number. The array's length then
 * selects how the remaining elements are read. Every numeric field starts at -1 and stays there
 * when its value is absent or rejected, so -1 means "not given". Each log message names the owner,
 * the source object's keyed string (or a shared placeholder when source is null) and the document
 * name from the callback.
 */
using com.fenbebex.util.logging;
using ikvm.@internal;
using IKVM.Attributes;
using java.lang;
using java.util;
using System.Runtime.CompilerServices;

namespace com.fenbebex.pdf
{
  [global::IKVM.Attributes.SourceFile("SourceFile")]
  public class Destination : Object
  {
    [global::IKVM.Attributes.Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
    private static global::com.fenbebex.util.logging.Log log;
    [global::IKVM.Attributes.Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
    private static bool debugEnabled;
    [global::IKVM.Attributes.Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
    private static PDFObj unknownSource;
    [global::IKVM.Attributes.Modifiers(Modifiers.Private | Modifiers.Final)]
    private string name;
    /// <summary>
    /// -1 marks each of these as unset; only the constructors write them.
    /// </summary>
    private int pageNumber;
    private float topBound;
    private float leftBound;
    private float rightBound;
    private float bottomBound;

    [MethodImpl(MethodImplOptions.NoInlining)]
    [global::IKVM.Attributes.LineNumberTable(new byte[] {159, 171, 232, 54, 103, byte.MaxValue, 13, 74, 135, 140, 104, 159, 61, 105, 97, 113, 185, 
191, 7, 133, 110, 159, 79, 197, 113, 109, 109, 124, 109, 156, 223, 77, 223, 79, 133, 
127, 2, 159, 78, 165, 108, 110, 153, byte.MaxValue, 79, 69, 108, 110, 156, byte.MaxValue, 84, 71, 
127, 2, byte.MaxValue, 78, 69, 105, 122, 191, 79, 229, 59, 233, 73, 127, 1, 127, 1, 127, 
1, 223, 9, 223, 79, 191, 79})]
    public Destination(string name, List destArray, PDFObj source, string owner, PDFTextStreamCallback callback)
    {
      // The defaults are set first, so every early return or logged error leaves the fields at -1.
      this.pageNumber = -1;
      this.topBound = -1f;
      this.leftBound = -1f;
      this.rightBound = -1f;
      this.bottomBound = -1f;
      this.name = name;
      // The placeholder is only used in log messages, so a null source needs no separate check
      // later.
      PDFObj context = source != null ? source : unknownSource;
      // destArray must be non-null, since size() is called on it directly. An empty array is
      // logged and leaves every field at -1.
      if (destArray.size() == 0)
      {
        log.error(new StringBuilder().append("Zero-length page number array object found for ").append(owner).append(" at [").append(context.getKeyedString()).append("] (").append(callback.getName()).append(')').ToString());
      }
      else
      {
        // A null first element returns without logging and leaves all defaults in place.
        if (destArray.get(0) == null)
          return;
        if (destArray.get(0) is PDFObjRef)
        {
          // The page number is assigned before the length check, so it survives even when the
          // bounds that follow are rejected or the length is unsupported.
          this.pageNumber = callback.getPageNumber((PDFObjRef) destArray.get(0));
          switch (destArray.size())
          {
            // Two entries hold only the page and a fit name, so no bounds are read.
            case 2:
              break;
            case 3:
              // The value at index 2 is checked before the name at index 1, so a bad value is
              // reported even when the name is also bad.
              if (!(destArray.get(2) is Number))
              {
                log.error(new StringBuilder().append("Invalid bounding value object in /Dest array [").append(this.GetItemClass(destArray, 2)).append("] for ").append(owner).append(" at [").append(context.getKeyedString()).append("] (").append(callback.getName()).append(')').ToString());
              }
              else
              {
                if (destArray.get(1) is string)
                {
                  string boundsType = (string) destArray.get(1);
                  // Only the name's last letter is tested, so any name ending in H or V is
                  // accepted. For example, [ref /FitH 700] sets topBound to 700, and [ref /FitV
                  // 50] sets leftBound to 50.
                  if (String.instancehelper_endsWith(boundsType, "H"))
                  {
                    this.topBound = ((Number) destArray.get(2)).floatValue();
                  }
                  else if (String.instancehelper_endsWith(boundsType, "V"))
                  {
                    this.leftBound = ((Number) destArray.get(2)).floatValue();
                  }
                  else
                  {
                    log.error(new StringBuilder().append("Invalid bounds type indicator in /Dest array [").append(boundsType).append("] for ").append(owner).append(" at [").append(context.getKeyedString()).append("] (").append(callback.getName()).append(')').ToString());
                  }
                }
                else
                {
                  log.error(new StringBuilder().append("Invalid object type at index 1 in /Dest array [").append(this.GetItemClass(destArray, 1)).append("] for ").append(owner).append(" at [").append(context.getKeyedString()).append("] (").append(callback.getName()).append(')').ToString());
                }
              }
              break;
            case 5:
              // Names arrive as strings that keep their leading slash, so the match is against
              // "/XYZ". For [ref /XYZ 72 720 0] this sets leftBound to 72 and topBound to 720;
              // index 4 is not read.
              if (!(destArray.get(1) is string) || !Object.instancehelper_equals(destArray.get(1), "/XYZ"))
              {
                log.error(new StringBuilder().append("Invalid bounds type indicator in /Dest array [").append(destArray.get(1)).append("] for ").append(owner).append(" at [").append(context.getKeyedString()).append("] (").append(callback.getName()).append(')').ToString());
              }
              else
              {
                // A null coordinate leaves that bound at -1 and writes no log entry.
                if (destArray.get(2) != null)
                {
                  if (destArray.get(2) is Number)
                    this.leftBound = ((Number) destArray.get(2)).floatValue();
                  else
                    log.error(new StringBuilder().append("Invalid top bound value in /Dest array [").append(this.GetItemClass(destArray, 2)).append("] for ").append(owner).append(" at [").append(context.getKeyedString()).append("] (").append(callback.getName()).append(')').ToString());
                }
                if (destArray.get(3) != null)
                {
                  if (destArray.get(3) is Number)
                  {
                    this.topBound = ((Number) destArray.get(3)).floatValue();
                  }
                  else
                  {
                    log.error(new StringBuilder().append("Invalid top bound value in /Dest array [").append(this.GetItemClass(destArray, 3)).append("] for ").append(owner).append(" at [").append(context.getKeyedString()).append("] (").append(callback.getName()).append(')').ToString());
                  }
                }
              }
              break;
            case 6:
              // A wrong name here is logged, but the coordinates are still read.
              if (!(destArray.get(1) is string) || !Object.instancehelper_equals(destArray.get(1), "/FitR"))
                log.error(new StringBuilder().append("Invalid bounds type indicator in /Dest array [").append(destArray.get(1)).append("] for ").append(owner).append(" at [").append(context.getKeyedString()).append("] (").append(callback.getName()).append(')').ToString());
              // All four values are validated before any is stored, so a single non-number leaves
              // all four bounds at -1.
              for (int index = 2; index < 6; ++index)
              {
                if (destArray.get(index) != null && !(destArray.get(index) is Number))
                {
                  log.error(new StringBuilder().append("Invalid bounding value in /Dest array [").append(this.GetItemClass(destArray, index)).append("] for ").append(owner).append(" at [").append(context.getKeyedString()).append("] (").append(callback.getName()).append(')').ToString());
                  return;
                }
              }
              // Indices 2 to 5 are read as left, bottom, right and top. For example, [ref /FitR 10
              // 20 300 400] gives left 10, bottom 20, right 300 and top 400.
              if (destArray.get(2) != null)
                this.leftBound = ((Number) destArray.get(2)).floatValue();
              if (destArray.get(3) != null)
                this.bottomBound = ((Number) destArray.get(3)).floatValue();
              if (destArray.get(4) != null)
                this.rightBound = ((Number) destArray.get(4)).floatValue();
              if (destArray.get(5) != null)
                this.topBound = ((Number) destArray.get(5)).floatValue();
              break;
            default:
              // Lengths 1, 4 and above 6 land here, and the page number set earlier is kept.
              log.error(new StringBuilder().append("Invalid /Dest array size [").append(destArray.size()).append("] for ").append(owner).append(" at [").append(context.getKeyedString()).append("] (").append(callback.getName()).append(')').ToString());
              break;
          }
        }
        else
          log.error(new StringBuilder().append("Invalid page number object type [").append(this.GetItemClass(destArray, 0)).append("] for ").append(owner).append(" at [").append(context.getKeyedString()).append("] (").append(callback.getName()).append(')').ToString());
      }
    }

    /// <summary>
    /// Builds a destination with no name, page -1 and all bounds -1, the same numeric state that an
    /// unparseable array leaves.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [global::IKVM.Attributes.LineNumberTable(new byte[] {79, 232, 159, 146, 103, byte.MaxValue, 13, 160, 110, 103})]
    public Destination()
    {
      this.pageNumber = -1;
      this.topBound = -1f;
      this.leftBound = -1f;
      this.rightBound = -1f;
      this.bottomBound = -1f;
      this.name = null;
    }

    /// <summary>
    /// The body is empty on purpose; calling it runs the static constructor first.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void InitializeTypeData()
    {
    }

    /// <summary>
    /// Returns -1 when the array gave no bottom coordinate; the other numeric getters follow the
    /// same rule.
    /// </summary>
    public virtual float getBottomBound()
    {
      return this.bottomBound;
    }

    public virtual float getLeftBound()
    {
      return this.leftBound;
    }

    public virtual string getName()
    {
      return this.name;
    }

    public virtual int getPageNumber()
    {
      return this.pageNumber;
    }

    public virtual float getRightBound()
    {
      return this.rightBound;
    }

    public virtual float getTopBound()
    {
      return this.topBound;
    }

    /// <summary>
    /// Supplies the element's class for log messages, or null when the element is missing or null.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [global::IKVM.Attributes.LineNumberTable(new byte[] {108, 105})]
    private Class GetItemClass(List list, int index)
    {
      object item = this.GetItem(list, index);
      return item != null ? Object.instancehelper_getClass(item) : null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [global::IKVM.Attributes.LineNumberTable(new byte[] {113, 117, 130})]
    private object GetItem(List list, int index)
    {
      // Returns null instead of throwing when the list is null or the index is at or past the end.
      if (list == null || index >= list.size() || list.get(index) == null)
        return null;
      else
        return list.get(index);
    }

    [global::IKVM.Attributes.LineNumberTable(new byte[] {159, 155, 111, 143})]
    static Destination()
    {
      Destination.log = LoggingRegistry.getLog(ClassLiteral<Destination>.Value);
      // The logger's debug flag is read once, at class initialization.
      Destination.debugEnabled = Destination.log.isDebugEnabled();
      Destination.unknownSource = new PDFObj(-999, 0);
    }
  }
}
