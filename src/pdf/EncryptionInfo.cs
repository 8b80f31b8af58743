using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.lang;

namespace com.fenbebex.pdf
{
    /// <summary>Represents the encryption dictionary for a given document.</summary>
    /// <remarks>Represents the encryption dictionary for a given document.</remarks>
    [SourceFile("SourceFile")]
    public class EncryptionInfo : Object
    {
        /// <summary>
        /// Both filters are null until the public setters are called. Only the setters change them.
        /// </summary>
        private CryptFilter stringFilter;

        private CryptFilter streamFilter;

        private string filterName;

        /// <summary>Getter for streamFilter property</summary>
        public virtual CryptFilter getStreamFilter()
        {
            return streamFilter;
        }

        /// <summary>Getter for stringFilter property</summary>
        public virtual CryptFilter getStringFilter()
        {
            return stringFilter;
        }

        /// <summary>
        /// All fields keep their defaults here: the strings are null and the ints are 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(12)]
        public EncryptionInfo()
        {
        }

        /// <summary>Gets the name of the document's security handler in PDF syntax</summary>
        public virtual string getPdfName()
        {
            return this.pdfName;
        }

        /// <summary>
        /// This setter and the other capitalised setters are internal, so outside callers can
        /// change only the two crypt filters.
        /// </summary>
        internal virtual void SetPdfName(string name)
        {
            this.pdfName = name;
        }

        /// <summary>Retrieves the security handler filter name for the document.</summary>
        /// <remarks>Retrieves the security handler filter name for the document.</remarks>
        /// <returns>the name of the filter as a String</returns>
        public virtual string getFilterName()
        {
            return filterName;
        }

        internal virtual void SetFilterName(string name)
        {
            filterName = name;
        }

        /// <summary>Retrieves the document's security handler filter name in PDF syntax.</summary>
        /// <remarks>Retrieves the document's security handler filter name in PDF syntax.</remarks>
        /// <returns>the PDF name of the filter, with escapes preserved</returns>
        public virtual string getSubfilterName()
        {
            return this.subfilterName;
        }

        internal virtual void SetSubfilterName(string name)
        {
            this.subfilterName = name;
        }

        /// <summary>Retrieves the document's "V" value defining the manner of encryption</summary>
        /// <returns>the "V" value for the document as an int.</returns>
        public virtual int getV()
        {
            // Returns 0 if SetVersion was never called.
            return this.version;
        }

        internal virtual void SetVersion(int value)
        {
            this.version = value;
        }

        /// <summary>Retrieves the document's "Length" value defining the key length in effect for the document.</summary>
        /// <remarks>Retrieves the document's "Length" value defining the key length in effect for the document.</remarks>
        /// <returns>the document's key length in bits</returns>
        public virtual int getBitLength()
        {
            // Returns 0 if SetBitLength was never called. SetBitLength does not check the value
            // against any range.
            return this.bitLength;
        }

        internal virtual void SetBitLength(int value)
        {
            this.bitLength = value;
        }

        /// <summary>Setter for stringFilter property</summary>
        public virtual void setStringFilter(CryptFilter cf)
        {
            // There is no null check, so passing null clears the filter.
            stringFilter = cf;
        }

        /// <summary>Setter for streamFilter property</summary>
        public virtual void setStreamFilter(CryptFilter cf)
        {
            streamFilter = cf;
        }

        private string subfilterName;

        private int version;

        private int bitLength;

        private string pdfName;
    }
}
