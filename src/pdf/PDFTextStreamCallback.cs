/*
 * Gives parsing components a narrow handle on one PDFTextStream. Apart from two obsolete string
 * methods, each method forwards to the stream or returns one of its fields, and the only state
 * held here is the stream reference. Object loading, page lookup and font mapping all go through
 * this class; for example, Destination turns a page reference into a page number with
 * getPageNumber and names the document in its log messages with getName. The shared-object methods
 * read and write the stream's objectCache, so anything stored through one callback is visible to
 * every other user of the same stream.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.io;
using java.lang;
using java.security;
using java.util;

namespace com.fenbebex.pdf
{
  [global::IKVM.Attributes.SourceFile("SourceFile")]
  public class PDFTextStreamCallback : Object
  {
    [global::IKVM.Attributes.Modifiers(Modifiers.Private | Modifiers.Final)]
    private PDFTextStream stream;

    [MethodImpl(MethodImplOptions.NoInlining)]
    [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.io.IOException"})]
    [global::IKVM.Attributes.LineNumberTable((ushort) 45)]
    public virtual List getDestinationInfo(string str)
    {
      // The stream looks up the name and its list is returned as is; any IOException propagates.
      return this.stream.GetDestination(str);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [global::IKVM.Attributes.LineNumberTable((ushort) 53)]
    public virtual string getName()
    {
      return this.stream.getName();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [global::IKVM.Attributes.LineNumberTable((ushort) 29)]
    [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.io.IOException"})]
    public virtual PDFObj getObj(PDFObjRef pdfor, bool withContent)
    {
      // withContent is passed through unchanged, and any IOException from the stream propagates to
      // the caller.
      return this.stream.LoadObject(pdfor, withContent);
    }

    [System.Obsolete]
    public virtual bool mungeStrings()
    {
      // Always false, whatever the stream's settings.
      return false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.io.IOException"})]
    [global::IKVM.Attributes.LineNumberTable((ushort) 49)]
    public virtual object resolveObject(object obj)
    {
      return this.stream.ResolveObject(obj);
    }

    [global::IKVM.Attributes.LineNumberTable((ushort) 134)]
    public virtual PDFTextStreamConfig getConfig()
    {
      return this.stream.config;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [global::IKVM.Attributes.LineNumberTable((ushort) 33)]
    [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.io.IOException"})]
    public virtual PDFObj getObjStream(PDFObjRef pdfor)
    {
      // Same as the two-argument overload with keepEncoded set to false.
      return this.stream.ReadObjectContent(pdfor, false);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [global::IKVM.Attributes.LineNumberTable((ushort) 57)]
    public virtual object getSharedObject(PDFObjRef pdfor)
    {
      // Entries are keyed by object reference, and putSharedObject below writes to the same cache.
      return this.stream.objectCache.get(pdfor);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [global::IKVM.Attributes.LineNumberTable(new byte[] {11, 115})]
    public virtual void putSharedObject(PDFObjRef pdfor, object obj)
    {
      this.stream.objectCache.put(pdfor, obj);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [global::IKVM.Attributes.LineNumberTable(new byte[] {159, 158, 104, 103})]
    public PDFTextStreamCallback(PDFTextStream pdfts)
    {
      // The stream is set here and never reassigned.
      this.stream = pdfts;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [global::IKVM.Attributes.LineNumberTable((ushort) 41)]
    public virtual int getPageNumber(PDFObjRef pdfor)
    {
      // Destination stores this result as its page number.
      return this.stream.GetPageIndex(pdfor);
    }

    [global::IKVM.Attributes.LineNumberTable((ushort) 114)]
    public virtual PDFObj getDocumentCatalog()
    {
      return this.stream.rootObject;
    }

    public virtual PDFTextStream getStream()
    {
      return this.stream;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [global::IKVM.Attributes.LineNumberTable((ushort) 25)]
    public virtual Set getAllObjRefs()
    {
      // The references returned are the keys of the stream's objectLocators map.
      return this.stream.objectLocators.keySet();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.io.IOException"})]
    [global::IKVM.Attributes.LineNumberTable((ushort) 37)]
    public virtual PDFObj getObjStream(PDFObjRef pdfor, bool keepEncoded)
    {
      return this.stream.ReadObjectContent(pdfor, keepEncoded);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.io.IOException"})]
    [global::IKVM.Attributes.LineNumberTable((ushort) 65)]
    public virtual long getStreamLength(PDFObjRef pdfor)
    {
      return this.stream.GetStreamLength(pdfor);
    }

    [global::IKVM.Attributes.LineNumberTable((ushort) 69)]
    public virtual bool takeShortcuts()
    {
      // Reports only the stream's isInitialized flag.
      return this.stream.isInitialized;
    }

    [System.Obsolete]
    public virtual string mungeString(string str)
    {
      // Returns its argument unchanged.
      return str;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [global::IKVM.Attributes.LineNumberTable(new byte[] {44, 127, 2, 97, 112})]
    public virtual MessageDigest getMD5Digester()
    {
      try
      {
        // An EncryptedPDFException is logged through the stream's logger and turned into a null
        // result, so callers must handle null.
        return this.stream.GetMd5Digest();
      }
      catch (EncryptedPDFException ex)
      {
        PDFTextStream.log.error("Could not retrieve MD5 implementation:", ex);
        return null;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.io.IOException"})]
    [global::IKVM.Attributes.LineNumberTable((ushort) 102)]
    public virtual long copyPDFDocumentTo(OutputStream os)
    {
      // Copies from the stream's underlying input and returns whatever copyTo reports.
      return this.stream.input.copyTo(os);
    }

    [global::IKVM.Attributes.LineNumberTable((ushort) 106)]
    public virtual string[] getFileID()
    {
      // The array itself is returned, not a copy, so the stream sees any changes a caller makes to
      // it.
      return this.stream.fileIds;
    }

    [global::IKVM.Attributes.LineNumberTable((ushort) 110)]
    public virtual long getFirstXrefOffset()
    {
      // Returns the stream's stored xrefOffset field without reading the file.
      return this.stream.xrefOffset;
    }

    [global::IKVM.Attributes.LineNumberTable((ushort) 118)]
    public virtual PDFObjRef getRootObjRef()
    {
      return this.stream.rootRef;
    }

    [global::IKVM.Attributes.LineNumberTable((ushort) 122)]
    public virtual Map getTrailerDict()
    {
      return this.stream.trailer;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [global::IKVM.Attributes.LineNumberTable((ushort) 126)]
    [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.io.IOException"})]
    public virtual AbstractPage findPageWithAnnotation(PDFObjRef pdfor)
    {
      // Hands the search for the page that holds this annotation to the stream.
      return this.stream.FindPageByAnnotation(pdfor);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [global::IKVM.Attributes.LineNumberTable((ushort) 130)]
    [global::IKVM.Attributes.ThrowsAttribute(new string[] {"java.io.IOException"})]
    public virtual FontMapping getFont(string str, object obj)
    {
      return this.stream.GetFont(str, obj);
    }
  }
}
