/*
 * Builds annotation objects for one page of a PDF from its annotation array, each entry either an
 * inline dictionary or a reference the callback resolves. readPageAnnotations walks the array and
 * hands each entry to LoadAnnotation, which picks a class by the /Subtype name through the static
 * subtype map and fills the shared fields. It then calls the virtual ValidateData hook, so
 * subclasses can reject an entry after the common fields are set. Entries that fail at any step
 * are skipped with a log message rather than thrown, and a count of loaded ones is returned.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using com.fenbebex.util.logging;
using com.fenbebex.pdf.layout;

namespace com.fenbebex.pdf.annot
{
  [ImplementsAttribute(new string[] { "com.fenbebex.pdf.annot.Annotation" })]
  [SourceFileAttribute("SourceFile")]
  public class BaseAnnotation : java.lang.Object, Annotation
  {
    // The annotation fields are package-visible so that LoadAnnotation and subclasses can fill
    // them directly; any that the dictionary lacks or holds with the wrong type stay null.
    internal string contentsText;
    internal int pageNumber;
    // Set only when /Rect is a list of exactly four numbers; otherwise it stays null and getRect
    // returns null.
    internal com.fenbebex.pdf.layout.RectImpl boundingRect;
    internal string annotationName;
    internal string modificationDate;
    internal string typeCode;
    [ModifiersAttribute(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
    private static Log log;
    // Both level flags are read once in the static constructor, so later changes to the log level
    // do not change which debug messages are built.
    [ModifiersAttribute(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
    private static bool infoEnabled;
    [ModifiersAttribute(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
    private static bool debugEnabled;
    // Shared by every load and used only to decide, with a one-in-two chance, whether the contents
    // text is passed to the callback's mungeString.
    [ModifiersAttribute(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
    private static java.util.Random random;
    // Maps a /Subtype name such as "/Link" to the class to instantiate; names not in the map fall
    // back to a plain BaseAnnotation.
    [ModifiersAttribute(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
    private static java.util.HashMap annotationClasses;
    // Created lazily by GetCallerId and passed to Class.newInstance in CreateForSubtype.
    [SpecialName]
    private static ikvm.@internal.CallerID callerId;

    [MethodImpl(MethodImplOptions.NoInlining)]
    [SpecialName]
    public static void Noop()
    {
    }

    // Resolves obj to the page's annotation array, appends each entry that loads to l without
    // clearing it, and returns how many were appended. For an array of three entries where the
    // second cannot be loaded, two objects are added and 2 is returned.
    [MethodImpl(MethodImplOptions.NoInlining)]
    [ThrowsAttribute(new string[] { "java.io.IOException" })]
    [LineNumberTableAttribute(new byte[] { 46, 168, 107, 137, 191, 56, 194, 98, 114, 112, 100, 100, 107, 103, byte.MaxValue, 49, 58, 233, 74 })]
    public static int readPageAnnotations(object obj, int i, PDFTextStreamCallback pdftsc, java.util.List l)
    {
      object obj1 = pdftsc.resolveObject(obj);
      if (obj1 == null || (!(obj1 is java.util.List)))
      {
        if (BaseAnnotation.debugEnabled)
        {
          BaseAnnotation.log.debug( new java.lang.StringBuilder().append("Invalid value provided to readPageAnnotations [").append(obj1).append("] for annotations on page ").append(i).append(" (").append(pdftsc.getName()).append(')').toString());
        }
        // A missing or non-list annotation value is treated as a page without annotations rather
        // than an error.
        return 0;
      }
      java.util.List list = (java.util.List) obj1;
      int num1 = 0;
      int index = 0;
      int count = list.size();
      while (index < count)
      {
        // A null here covers every skip reason inside LoadAnnotation, so one bad entry never stops
        // the rest of the loop.
        Annotation annotation = BaseAnnotation.LoadAnnotation(list.get(index), i, pdftsc);
        if (annotation != null)
        {
          ++num1;
          l.add((java.lang.Object) annotation);
        }
        else if (BaseAnnotation.debugEnabled)
        {
          BaseAnnotation.log.debug( new java.lang.StringBuilder().append("Could not load annotation #").append(index).append(" for page ").append(i).append(" (").append(pdftsc.getName()).append(')').toString());
        }
        ++index;
      }
      return num1;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTableAttribute((ushort) 24)]
    public BaseAnnotation()
    {
    }

    // Returns null when the entry is neither a Map nor a PDFObjRef, the reference does not
    // resolve, /Subtype is missing or not a string, or ValidateData rejects the result.
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTableAttribute(new byte[] { 75, 162, 104, 108, 104, 110, 101, 98, 103, 98, 159, 61, 162, 108, 99, 127, 33, 162, 104, 104, 159, 61, 162, 109, 100, 159, 56, 162, 104, 141, 115, 105, 112, 103, 223, 75, 115, 105, 112, 103, 223, 75, 115, 105, 112, 103, 223, 75, 115, 115, 105, 141, 104, 50, 168, 223, 53, 204, 105, 255, 50, 69, 153, 180, 108, 131, 159, 54 })]
    [ThrowsAttribute(new string[] { "java.io.IOException" })]
    private static Annotation LoadAnnotation(object annotObj, int pageNum, PDFTextStreamCallback callback)
    {
      PDFObj obj =  null;
      java.util.Map dictionary;
      if (annotObj is java.util.Map)
      {
        dictionary = (java.util.Map) annotObj;
      }
      else if (annotObj is PDFObjRef)
      {
        // For an indirect entry, obj keeps the resolved object so ValidateData and the skip
        // warning can see it; for an inline dictionary it stays null.
        PDFObj obj1 = callback.getObj((PDFObjRef) annotObj, false);
        if (obj1 == null)
          return  null;
        obj = obj1;
        dictionary = obj1.getDictionary();
      }
      else
      {
        if (BaseAnnotation.debugEnabled)
        {
          BaseAnnotation.log.debug( new java.lang.StringBuilder().append("Invalid annotation object type [").append( BaseAnnotation.GetClassOf(annotObj)).append("] found on page ").append(pageNum).append(" (").append(callback.getName()).append(')').toString());
        }
        return  null;
      }
      // /Subtype is the only entry whose absence stops loading; the other entries below are
      // optional.
      object obj2 = dictionary.get( "/Subtype");
      if (obj2 == null)
      {
        BaseAnnotation.log.warn( new java.lang.StringBuilder().append("Could not load annotation on page ").append(pageNum).append("; no /Subtype specified (").append(callback.getName()).append(')').toString());
        return  null;
      }
      // Values are passed through resolveObject because dictionary entries may themselves be
      // references.
      object obj3 = callback.resolveObject(obj2);
      if (!(obj3 is string))
      {
        if (BaseAnnotation.debugEnabled)
        {
          BaseAnnotation.log.debug( new java.lang.StringBuilder().append("Invalid /Subtype value type [").append( BaseAnnotation.GetClassOf(obj3)).append("] specified for annotation on page ").append(pageNum).append("; no /Subtype specified (").append(callback.getName()).append(')').toString());
        }
        return  null;
      }
      // Because CreateForSubtype falls back to a plain BaseAnnotation, an unmapped subtype such as
      // "/Square" still yields an object, keeping only the common fields.
      BaseAnnotation @base = BaseAnnotation.CreateForSubtype((string) obj3);
      if ( @base ==  null)
      {
        if (BaseAnnotation.debugEnabled)
        {
          BaseAnnotation.log.debug( new java.lang.StringBuilder().append("PDFTextStream does not support the retrieval of annotations with subtype [").append(obj3).append("] found on page ").append(pageNum).append(" (").append(callback.getName()).append(')').toString());
        }
        return  null;
      }
      @base.pageNumber = pageNum;
      @base.typeCode = (string) obj3;
      object obj4 = callback.resolveObject(dictionary.get( "/Contents"));
      if (obj4 is string)
        @base.contentsText = (string) obj4;
      else if (BaseAnnotation.debugEnabled)
        BaseAnnotation.log.debug( new java.lang.StringBuilder().append("Invalid data [").append( BaseAnnotation.GetClassOf(obj4)).append("] for ").append("/Contents").append(" for annotation on page ").append(pageNum).append(" (").append(callback.getName()).append(')').toString());
      object obj5 = callback.resolveObject(dictionary.get( "/M"));
      if (obj5 is string)
        @base.modificationDate = (string) obj5;
      else if (BaseAnnotation.debugEnabled)
        BaseAnnotation.log.debug( new java.lang.StringBuilder().append("Invalid data [").append( BaseAnnotation.GetClassOf(obj5)).append("]  for ").append("/M").append(" for annotation on page ").append(pageNum).append(" (").append(callback.getName()).append(')').toString());
      object obj6 = callback.resolveObject(dictionary.get( "/NM"));
      if (obj6 is string)
        @base.annotationName = (string) obj6;
      else if (BaseAnnotation.debugEnabled)
        BaseAnnotation.log.debug( new java.lang.StringBuilder().append("Invalid data  [").append( BaseAnnotation.GetClassOf(obj6)).append("] for ").append("/NM").append(" for annotation on page ").append(pageNum).append(" (").append(callback.getName()).append(')').toString());
      object obj7 = callback.resolveObject(dictionary.get( "/Rect"));
      // Example: [10, 20, 110, 70] gives a RectImpl built from those four floats; ["a", 20, 110,
      // 70] or a three-element list leaves boundingRect null and reaches the warning below.
      if (obj7 != null && obj7 is java.util.List)
      {
        java.util.List list = (java.util.List) obj7;
        if (list.size() == 4)
        {
          bool allNumbers = true;
          for (int index = 0; index < 4; ++index)
          {
            if (!(list.get(index) is java.lang.Number))
            {
              allNumbers = false;
              break;
            }
          }
          if (allNumbers)
          {
            @base.boundingRect = new RectImpl(((java.lang.Number) list.get(0)).floatValue(), ((java.lang.Number) list.get(1)).floatValue(), ((java.lang.Number) list.get(2)).floatValue(), ((java.lang.Number) list.get(3)).floatValue());
            // Corner order in /Rect is not fixed, so the rectangle is normalized before it is
            // exposed through getRect.
            @base.boundingRect.normalize();
          }
        }
      }
      if ( @base.boundingRect ==  null)
      {
        BaseAnnotation.log.warn( new java.lang.StringBuilder().append("Could not load bounding rectangle data [").append(obj7).append("] for annotation on page ").append(pageNum).append(" (").append(callback.getName()).append(')').toString());
      }
      // Runs after /Contents is read, so the munged value replaces the text just stored, including
      // a null one.
      if (callback.mungeStrings() && BaseAnnotation.random.nextFloat() < 0.5f)
        @base.contentsText = callback.mungeString(@base.contentsText);
      // Runs last so an override can inspect the fields already filled in as well as the raw
      // dictionary and the resolved object.
      if (@base.ValidateData(dictionary, obj, callback))
        return  @base;
      // obj is null for an inline dictionary, which has no keyed string to report.
      BaseAnnotation.log.warn( new java.lang.StringBuilder().append("Annotation skipped due to invalid data on page ").append(pageNum).append(" for annotation at [").append(obj != null ? obj.getKeyedString() : "direct object").append("] (").append(callback.getName()).append(')').toString());
      return  null;
    }

    // Null-tolerant class lookup used only to build log messages.
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTableAttribute((ushort) 225)]
    private static java.lang.Class GetClassOf(object obj)
    {
      if (obj != null)
        return java.lang.Object.instancehelper_getClass(obj);
      return  null;
    }

    // Never returns null: a missing map entry or a failed reflective instantiation both produce a
    // plain BaseAnnotation, the latter logged at error level.
    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTableAttribute(new byte[] { 29, 113, 134, 127, 12, 97, byte.MaxValue, 21, 69 })]
    private static BaseAnnotation CreateForSubtype(string subtype)
    {
      java.lang.Class @class = (java.lang.Class) BaseAnnotation.annotationClasses.get( subtype);
      if ( @class !=  null)
      {
        try
        {
          // Needs the mapped class to be a BaseAnnotation subclass with an accessible no-argument
          // constructor; any exception thrown here is caught below.
          return (BaseAnnotation) @class.newInstance(BaseAnnotation.GetCallerId());
        }
        catch (java.lang.Exception ex)
        {
          BaseAnnotation.log.error( new java.lang.StringBuilder().append("Could not instantiate class ").append(@class.getName()).append("; falling back to using base annotation implementation class.").toString(), ex);
        }
      }
      return new BaseAnnotation();
    }

    // Base hook that accepts every annotation; subclasses can override it to return false, which
    // makes LoadAnnotation drop the entry.
    [ThrowsAttribute(new string[] { "java.io.IOException" })]
    internal virtual bool ValidateData(java.util.Map map, PDFObj obj, PDFTextStreamCallback pdftsc)
    {
      return true;
    }

    public virtual string getContents()
    {
      return this.contentsText;
    }

    public virtual int getPageNumber()
    {
      return this.pageNumber;
    }

    public virtual Rectangle getRect()
    {
      return  boundingRect;
    }

    public virtual string getName()
    {
      return this.annotationName;
    }

    public virtual string getModificationDate()
    {
      return this.modificationDate;
    }

    public virtual string getTypeCd()
    {
      return this.typeCode;
    }

    // Fills the subtype map with three entries; adding a subtype means adding a put here for a
    // BaseAnnotation subclass.
    [LineNumberTableAttribute(new byte[] { 159, 167, 111, 111, 143, 138, 170, 117, 117, 117 })]
    static BaseAnnotation()
    {
      BaseAnnotation.log = LoggingRegistry.getLog(ikvm.@internal.ClassLiteral<BaseAnnotation>.Value);
      BaseAnnotation.infoEnabled = BaseAnnotation.log.isInfoEnabled();
      BaseAnnotation.debugEnabled = BaseAnnotation.log.isDebugEnabled();
      BaseAnnotation.random = new java.util.Random();
      BaseAnnotation.annotationClasses = new java.util.HashMap();
      BaseAnnotation.annotationClasses.put( "/Text",  ikvm.@internal.ClassLiteral<TextAnnotation>.Value);
      BaseAnnotation.annotationClasses.put( "/FreeText",  ikvm.@internal.ClassLiteral<FreeTextAnnotation>.Value);
      BaseAnnotation.annotationClasses.put( "/Link",  ikvm.@internal.ClassLiteral<LinkAnnotation>.Value);
    }

    // Creates the identity on first use and returns the same instance afterwards.
    [SpecialName]
    private static ikvm.@internal.CallerID GetCallerId()
    {
      if ( callerId == null)
        BaseAnnotation.callerId =  new BaseAnnotation.CallerIdentity();
      return BaseAnnotation.callerId;
    }

    private sealed class CallerIdentity : ikvm.@internal.CallerID
    {
      internal CallerIdentity()
      {
      }
    }
  }
}
