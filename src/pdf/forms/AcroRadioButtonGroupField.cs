using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Security;
using IKVM.Attributes;
using ikvm.@internal;
using ikvm.lang;
using com.fenbebex.pdf;
using com.fenbebex.util;
using com.fenbebex.util.logging;

namespace com.fenbebex.pdf.forms{
	/// <summary>
	/// <p>A group of radio buttons; its value is one of the appearance states of the group's buttons.</p>
	/// </summary>
	[SourceFile("SourceFile")]
	public class AcroRadioButtonGroupField : AcroButtonField{
		private java.util.HashSet possibleValues;
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void InitializeRadioStatics(){
		}
		[LineNumberTable(new byte[] { 159, 167, 237, 61, 235, 69, 119, 111, 115, 115,
			98 })]
		///<exception cref="java.io.IOException"></exception>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal AcroRadioButtonGroupField(PDFObj fieldObj, FormFieldBase parent, PDFTextStreamCallback pdfCallback, string fieldName)
		: base(fieldObj, parent, pdfCallback, fieldName){
			possibleValues = new java.util.HashSet();
			// Each /Kids entry is cast to PDFObjRef and resolved. possibleValues is the union of
			// every kid's appearance state names, so a name shared by several buttons is held
			// once. A group with no /Kids is its own widget and offers its own states.
			java.util.List kids=(java.util.List) pdfCallback.resolveObject(fieldObj.getDictEntry("/Kids"));
			if (kids == null)
				possibleValues.addAll( AcroButtonField.GetAppearanceStates(fieldObj, pdfCallback));
			java.util.Iterator iterator=kids == null ? null : kids.iterator();
			while (iterator != null && iterator.hasNext()){
				PDFObj pDFObj = pdfCallback.getObj((PDFObjRef) iterator.next(), false);
				possibleValues.addAll( AcroButtonField.GetAppearanceStates(pDFObj, pdfCallback));
			}
		}
		
		public virtual java.util.Set getPossibleValues(){
			// Returns the live set, not a copy. Changes made through it alter what setValue
			// accepts.
			return possibleValues;
		}
		
		[LineNumberTable(new byte[] { 2, 113, 191, 37, 154, 103 })]
		///<exception cref="java.lang.IllegalArgumentException"></exception>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool setValue(string str){
			// null skips this check and is always allowed. Any other value must be a known
			// appearance state, or IllegalArgumentException is thrown before anything is stored.
			if (str != null && !possibleValues.contains(str)){
				throw new java.lang.IllegalArgumentException(new java.lang.StringBuilder().append("Value [").append(str).append("] is not a possible value for the AcroRadioButtonGroupField named [").append(getName()).append("]").toString());
			}
			// Comparing through String.valueOf makes null against null count as no change.
			if (java.lang.String.instancehelper_equals(java.lang.String.valueOf(getValue()), java.lang.String.valueOf(str)))
				return false;
			StoreValue(str);
			return true;
		}
		
		public override bool canChangeValue(){
			return true;
		}
		
		[HideFromJavaAttribute]
		static AcroRadioButtonGroupField(){
			AcroButtonField.TouchStatics();
		}
	}
}
