/*
 * Models a choice field (combo box or list box) whose options come from the field dictionary's
 * /Opt array. The constructor builds three lookup maps from /Opt: export to display text, display
 * text to export, and export to position. Every setter goes through SetValueInternal, which skips
 * values equal to the current one and checks the new value against the export keys. It then calls
 * StoreValue. The flag bits read through AcroFormImpl.IsBitSet decide whether lists are accepted,
 * whether free text is accepted and which widget type is reported.
 */
using System;
using System.Collections;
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
	/// <p>A choice form field (combo box or list box) offering a set of options.</p>
	/// </summary>
	[SourceFile("SourceFile")]
	public class AcroChoiceField : FormFieldBase{
		/// <summary>
		/// Keyed by export value. Its key set is the list of valid choices that SetValueInternal
		/// checks against.
		/// </summary>
		[Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private java.util.HashMap displayByExport;
		
		/// <summary>
		/// Reverse of displayByExport. When two options share a display text, the later option's
		/// export value replaces the earlier one.
		/// </summary>
		[Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private java.util.HashMap exportByDisplay;
		
		/// <summary>
		/// Position of each option in /Opt, boxed as java.lang.Integer.
		/// </summary>
		[Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private java.util.HashMap indexByExport;
		/// <summary>
		/// Returned by getWidgetType when bit 18 of flags is set; CHOICE_TYPE_LIST is returned
		/// otherwise.
		/// </summary>
		public const int CHOICE_TYPE_COMBO = 1;
		public const int CHOICE_TYPE_LIST = 2;
		/// <summary>
		/// True when bit 22 of flags is set. Without it, SetValueInternal rejects lists and arrays.
		/// </summary>
		[LineNumberTable(217)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool allowsMultipleChoices(){
			return AcroFormImpl.IsBitSet(flags, 22);
		}
		
		/// <summary>
		/// Returns false without storing when the new value matches the current one. Two strings
		/// match by equals; two lists or arrays match when MiscUtilities.setsEqual says so. Setting
		/// null when the value is already null also returns false. Setting null when a value exists
		/// stores null.
		/// </summary>
		[LineNumberTable(new byte[] { 62, 103, 103, 98, 112, 107, 127, 1, 171, 136,
			115, 223, 29, 104, 155, 167, 127, 6, 103, 99, 112, 104, 159, 26, 113, 223,
			21, 106, 118, 223, 21, 176, 103 })]
		///<exception cref="java.lang.IllegalArgumentException"></exception>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool SetValueInternal(object value){
			object current = getValue();
			if (value == null && value == current)
				return false;
			if (value is string && current is string){
				if (java.lang.Object.instancehelper_equals(value, current))
					return false;
			}
			else if (value is java.util.List || value is object[]){
				if ((current is java.util.List || current is object[]) && com.fenbebex.util.MiscUtilities.setsEqual(value, current))
					return false;
			}
			// Checks run only on non-null values, after the no-change test, so an unchanged
			// invalid value returns false instead of throwing.
			if (value != null){
				if (value is java.util.List || value is object[]){
					if (!allowsMultipleChoices()){
						throw new java.lang.IllegalArgumentException(new java.lang.StringBuilder().append("Array or List argument provided to AcroChoiceField.setValue(); field [").append(getName()).append("] does not allow multiple values.").toString());
					}
					java.util.List choices;
					// An array is copied into an ArrayList, and value is replaced with that list,
					// so StoreValue receives a List rather than the array.
					if (value is object[]){
						java.util.ArrayList t = new java.util.ArrayList( java.util.Arrays.asList((object[]) value));
						choices = t;
						value = t;
					}
					else{
						choices = (java.util.List) value;
					}
					// Every element must be a non-null String that is an export key. The first bad
					// element throws, and nothing is stored.
					java.util.Iterator iterator = choices.iterator();
					while (iterator.hasNext())
					{
						object choice = iterator.next();
						if (choice == null)
						{
							throw new java.lang.IllegalArgumentException("Array or list provided to AcroChoiceField.setValue() contains null value.");
						}
						if (!(choice is string))
						{
							throw new java.lang.IllegalArgumentException(new java.lang.StringBuilder().append("Array or list provided to AcroChoiceField.setValue() contains non-String [").append(java.lang.Object.instancehelper_getClass(choice).getName()).append("].").toString());
						}
						if (!displayByExport.containsKey(choice))
						{
							throw new java.lang.IllegalArgumentException(new java.lang.StringBuilder().append("Array or List argument provided to AcroChoiceField.setValue() contains value not found in available options; field [").append(getName()).append("].").toString());
						}
					}
				}
				else if (value is string){
					// An editable field accepts any string. A non-editable one accepts only an
					// export key, so a display text such as "Apple" is rejected unless it is also
					// an export value.
					if (!isEditable() && !displayByExport.containsKey(value)){
						throw new java.lang.IllegalArgumentException(new java.lang.StringBuilder().append("String argument provided to AcroChoiceField.setValue() is not in available options; field [").append(getName()).append("] is not editable, does not allow custom values.").toString());
					}
				}
				else{
					// Any other type, such as an Integer, is rejected.
					throw new java.lang.IllegalArgumentException("Argument provided to AcroChoiceField.setValue() is not a String, list, or array.");
				}
			}
			StoreValue(value);
			return true;
		}
		
		/// <summary>
		/// Forwards to the base implementation. SetValueInternal uses this name in its exception
		/// messages.
		/// </summary>
		[ModifiersAttribute( (global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Bridge | global::IKVM.Attributes.Modifiers.Synthetic))]
		[MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(40)]
		public override string getName(){
			return base.getName();
		}
		
		/// <summary>
		/// Forwards to the base implementation. SetValueInternal reads the current value through
		/// it.
		/// </summary>
		[ModifiersAttribute( (global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Bridge | global::IKVM.Attributes.Modifiers.Synthetic))]
		[MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(40)]
		public override object getValue(){
			return base.getValue();
		}
		
		[LineNumberTable(193)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool isEditable(){
			// Bit 19 of flags decides whether values outside the options are accepted.
			return AcroFormImpl.IsBitSet(flags, 19);
		}
		
		/// <summary>
		/// Each /Opt entry is either a list (export at index 0, display at index 1) or a plain
		/// value used as both. For example, [[a Apple] b] gives displayByExport {a→Apple, b→b},
		/// exportByDisplay {Apple→a, b→b} and indexByExport {a→0, b→1}. A repeated export value
		/// keeps the index of its last occurrence.
		/// </summary>
		[LineNumberTable(new byte[] { 11, 237, 59, 107, 107, 235, 69, 113, 112, 110, 
			110, 124, 124, 122, 98, 122, 122, 249, 55, 233, 76 })]
		///<exception cref="java.io.IOException"></exception>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal AcroChoiceField(PDFObj fieldObj, FormFieldBase parent, PDFTextStreamCallback pdfCallback, string fieldName)
		: base(fieldObj, parent, pdfCallback, fieldName){
			displayByExport = new java.util.HashMap();
			exportByDisplay = new java.util.HashMap();
			indexByExport = new java.util.HashMap();
			// The /Opt entry is read directly and cast to a List.
			java.util.List list = (java.util.List) fieldObj.getDictEntry("/Opt");
			int num = 0;
			int num2 = list.size();
			while (num < num2)
			{
				if (list.get(num) is java.util.List)
				{
					java.util.List list2 = (java.util.List) list.get(num);
					displayByExport.put(list2.get(0), list2.get(1));
					exportByDisplay.put(list2.get(1), list2.get(0));
					indexByExport.put(list2.get(0), new java.lang.Integer(num));
				}
				else
				{
					displayByExport.put(list.get(num), list.get(num));
					exportByDisplay.put(list.get(num), list.get(num));
					indexByExport.put(list.get(num), new java.lang.Integer(num));
				}
				num++;
			}
		}
		
		[LineNumberTable(79)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual java.lang.Integer GetOptionIndex(string exportValue){
			// Returns null for a string that is not an export value.
			return (java.lang.Integer)indexByExport.get(exportValue);
		}
		
		[LineNumberTable(93)]
		///<exception cref="java.lang.IllegalArgumentException"></exception>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool setValue(string str){
			return SetValueInternal(str);
		}
		
		[LineNumberTable(108)]
		///<exception cref="java.lang.IllegalArgumentException"></exception>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool setValue(string[] strarr){
			// The array is converted to an ArrayList before it is stored. This throws unless
			// allowsMultipleChoices() is true.
			return SetValueInternal(strarr);
		}
		
		public override bool canChangeValue(){
			// This field type reports true regardless of its flags.
			return true;
		}
		
		[LineNumberTable(170)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string getDisplayValue(string str){
			// Maps an export value to its display text, or to null when it is not an option.
			return (string) displayByExport.get(str);
		}
		
		[LineNumberTable(174)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string getExportValue(string str){
			// Reverse lookup through exportByDisplay; returns null for unknown text.
			return (string) exportByDisplay.get(str);
		}
		
		[LineNumberTable(184)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual java.util.Map getOptions(){
			// Returns a new HashMap, so changes made by the caller do not reach displayByExport.
			return new java.util.HashMap( displayByExport);
		}
		
		[LineNumberTable(202)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int getWidgetType(){
			// Bit 18 of flags selects CHOICE_TYPE_COMBO; otherwise the field reports
			// CHOICE_TYPE_LIST.
			return AcroFormImpl.IsBitSet(flags, 18) ? CHOICE_TYPE_COMBO : CHOICE_TYPE_LIST;
		}
		
		[ModifiersAttribute( (global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Bridge | global::IKVM.Attributes.Modifiers.Synthetic))]
		[LineNumberTable(40)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string getUIName(){
			return base.getUIName();
		}
		
		[ModifiersAttribute( (global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Bridge | global::IKVM.Attributes.Modifiers.Synthetic))]
		[LineNumberTable(40)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool hasValueChanged(){
			return base.hasValueChanged();
		}
		
		[ModifiersAttribute( (global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Bridge | global::IKVM.Attributes.Modifiers.Synthetic))]
		[LineNumberTable(40)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override object getType(){
			return base.getType();
		}
		
		[ModifiersAttribute( (global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Bridge | global::IKVM.Attributes.Modifiers.Synthetic))]
		[LineNumberTable(40)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string getMappingName(){
			return base.getMappingName();
		}
		
		[ModifiersAttribute( (global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Bridge | global::IKVM.Attributes.Modifiers.Synthetic))]
		[LineNumberTable(40)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string getLocalName(){
			return base.getLocalName();
		}
		
		[ModifiersAttribute( (global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Bridge | global::IKVM.Attributes.Modifiers.Synthetic))]
		[LineNumberTable(40)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string getFullName(){
			return base.getFullName();
		}
		
		[ModifiersAttribute( (global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Bridge | global::IKVM.Attributes.Modifiers.Synthetic))]
		[LineNumberTable(40)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override object getDefaultValue(){
			return base.getDefaultValue();
		}
		
		[ModifiersAttribute( (global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Bridge | global::IKVM.Attributes.Modifiers.Synthetic))]
		[LineNumberTable(40)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool isReadOnly(){
			return base.isReadOnly();
		}
		
		/// <summary>
		/// Read-only view of the base class's callback.
		/// </summary>
		[HideFromReflection]
		protected internal PDFTextStreamCallback callback{
			[HideFromJavaAttribute]
			get{
				return base.callback;
			}
		}
	}
}
