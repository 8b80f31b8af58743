/*
 * Represents a PDF form text field. The constructor reads the rich text value and the maximum
 * length from the field dictionary, or from an ancestor, through the callback's object resolution.
 * The flag queries test bits of the inherited flags. setValue stores a new string only when it
 * differs from the current value.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using com.fenbebex.pdf;

namespace com.fenbebex.pdf.forms
{
	[SourceFile("SourceFile")]
	public class AcroTextField : FormFieldBase
	{
		private string richTextValue;
		private int maxLength;
		
		[LineNumberTable(new byte[] { 159, 173, 141, 124, 119, 114 }), MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.io.IOException" })]
		internal AcroTextField(PDFObj fieldDict, FormFieldBase parent, PDFTextStreamCallback fieldCallback, string fieldName) : base(fieldDict, parent, fieldCallback, fieldName)
		{
			this.richTextValue = (string)fieldCallback.resolveObject(this.GetInheritedEntry("/RV"));
			java.lang.Integer maxLen = (java.lang.Integer)fieldCallback.resolveObject(this.GetInheritedEntry("/MaxLen"));
			// A missing /MaxLen becomes -1, so an entry of 20 yields 20 and no entry yields -1.
			this.maxLength = maxLen != null ? maxLen.intValue() : -1;
		}
		
		[LineNumberTable(83)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool isMultiline()
		{
			return AcroFormImpl.IsBitSet(flags, 13);
		}
		
		[LineNumberTable(new byte[] { 159, 186, 99, 117, 127, 3, 130 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[] { "java.lang.IllegalArgumentException" })]
		public override bool setValue(string value)
		{
			if (value != null)
			{
				// String.valueOf turns a null current value into the text "null" before the
				// comparison; the false result means nothing was stored.
				if (java.lang.String.instancehelper_equals(java.lang.String.valueOf(getValue()), value))
				{
					return false;
				}
				// When the callback asks for munging, the transformed string is stored instead of
				// the caller's.
				StoreValue(!callback.mungeStrings() ? value : callback.mungeString(value));
				return true;
			}
			throw new java.lang.IllegalArgumentException("AcroTextField.setValue() cannot accept a null argument.");
		}
		
		public override bool canChangeValue()
		{
			return true;
		}
		
		public virtual int getMaxLength()
		{
			return maxLength;
		}
		
		public virtual string getRichTextValue()
		{
			return richTextValue;
		}
		
		[LineNumberTable(90)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool isPasswordEntry()
		{
			return AcroFormImpl.IsBitSet(flags, 14);
		}
		
		[LineNumberTable(97)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool isFileSelection()
		{
			return AcroFormImpl.IsBitSet(flags, 21);
		}
		
		[LineNumberTable(113)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool hasRichTextValue()
		{
			// This reads only the flag bit and is independent of whether richTextValue was found.
			return AcroFormImpl.IsBitSet(flags, 26);
		}
	}
}
