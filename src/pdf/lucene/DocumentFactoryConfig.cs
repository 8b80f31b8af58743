/*
 * Holds the settings used to turn PDF content into search-index fields. A map links attribute
 * names to field names, and the main text field's name is kept in that same map under the key
 * "mainTextFieldName". Separate store, index and tokenize flags cover the main text and the
 * attributes. By default everything is on except storing the main text.
 */
using System;



using java.util;
using IKVM.Attributes;

namespace com.fenbebex.pdf.lucene
{
    
	[SourceFile("SourceFile")]
	public class DocumentFactoryConfig : java.lang.Object
	{
		[LineNumberTable(new byte[]
			{ 159, 183, 232, 48, 107, 103, 103, 103, 103, 103,
		  103, 231, 74, 103})]
		public DocumentFactoryConfig(string mainTextFieldName) : base()
		{
			this.fieldNames = new HashMap();
			this.copyAllAttrs = true;
			this.indexText = true;
			this.storeText = false;
			this.tokenizeText = true;
			this.indexAttrs = true;
			this.storeAttrs = true;
			this.tokenizeAttrs = true;
			// The name goes through the setter, so a null argument still ends up as "text".
			this.setMainTextFieldName(mainTextFieldName);
		}
		
		[LineNumberTable(new byte[]
			{ 6, 107})]
		public DocumentFactoryConfig() : this("text")
		{
		}
		
		[LineNumberTable(new byte[]
			{ 16, 156})]
		public virtual void setMainTextFieldName(string name)
		{
			// A null name falls back to "text", so the main field always has a name.
			this.fieldNames.put("mainTextFieldName",  name != null ? name : "text");
		}
		
		[LineNumberTable(75)]
		public virtual string getMainTextFieldName()
		{
			return (string) this.fieldNames.get("mainTextFieldName");
		}
		
		[LineNumberTable(83)]
		public virtual string getFieldName(string attrName)
		{
			// An attribute with no mapping gives null.
			return (string) this.fieldNames.get(attrName);
		}
		
		[LineNumberTable(91)]
		public virtual Set pdfAttrNames()
		{
			// The returned set is the map's live key view. It includes the "mainTextFieldName" key
			// and shows names added later through setFieldName.
			return this.fieldNames.keySet();
		}
		
		[LineNumberTable(new byte[]
			{ 49, 110})]
		public virtual void setFieldName(string attrName, string fieldName)
		{
			this.fieldNames.put(attrName, fieldName);
		}
		
		public virtual bool copyAllPDFAttrs()
		{
			return this.copyAllAttrs;
		}
		
		public virtual void setCopyAllPDFAttrs(bool copyAll)
		{
			this.copyAllAttrs = copyAll;
		}
		
		public virtual void setTextSettings(bool store, bool index, bool tokenize)
		{
			// The arguments come in the order store, index, tokenize, which differs from the order
			// in which they are assigned here.
			this.indexText = index;
			this.storeText = store;
			this.tokenizeText = tokenize;
		}
		
		public virtual void setPDFAttrSettings(bool store, bool index, bool tokenize)
		{
			this.indexAttrs = index;
			this.storeAttrs = store;
			this.tokenizeAttrs = tokenize;
		}
		
		public virtual bool indexMainText()
		{
			return this.indexText;
		}
		
		public virtual bool storeMainText()
		{
			return this.storeText;
		}
		
		public virtual bool tokenizeMainText()
		{
			return this.tokenizeText;
		}
		
		public virtual bool indexPDFAttrs()
		{
			return this.indexAttrs;
		}
		
		public virtual bool storePDFAttrs()
		{
			return this.storeAttrs;
		}
		
		public virtual bool tokenizePDFAttrs()
		{
			return this.tokenizeAttrs;
		}
		
		public const string DEFAULT_MAIN_TEXT_FIELD_NAME = "text";
		
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private HashMap fieldNames;
		
		private bool copyAllAttrs;
		
		private bool indexText;
		
		private bool storeText;
		
		private bool tokenizeText;
		
		private bool indexAttrs;
		
		private bool storeAttrs;
		
		private bool tokenizeAttrs;
	}
}
