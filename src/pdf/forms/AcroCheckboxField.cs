/*
 * Models a checkbox field whose value is either its checked value or an unchecked state. The
 * constructor reads the field's appearance state names from AcroButtonField.GetAppearanceStates
 * and sorts them: DEFAULT_UNSELECTED_VALUE sets hasUnselectedState, and any other string becomes
 * checkedValue. Both setValue overloads and isChecked compare against getValue() and write through
 * StoreValue. They return true only when a value was stored. The static constructor runs
 * AcroButtonField.TouchStatics before it looks up the log.
 */
using System;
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
	/// <p>A checkbox form field, which is either checked (holding its checked value) or unchecked.</p>
	/// </summary>
	[SourceFile("SourceFile")]
	public class AcroCheckboxField : AcroButtonField{
		/// <summary>
		/// Class-wide logger, assigned once in the static constructor.
		/// </summary>
		[Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Static)]
		private static Log log;
		
		/// <summary>
		/// Cached result of log.isDebugEnabled(), taken when the class is first loaded, so the
		/// constructor skips building debug messages when it is false.
		/// </summary>
		[Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Static)]
		private static readonly bool debugEnabled;
		
		/// <summary>
		/// Value stored when checking. It stays null when no appearance name other than
		/// DEFAULT_UNSELECTED_VALUE exists.
		/// </summary>
		private string checkedValue;
		
		/// <summary>
		/// Decides whether unchecking stores DEFAULT_UNSELECTED_VALUE (true) or null (false).
		/// </summary>
		private bool hasUnselectedState;
		
		[LineNumberTable(new byte[] { 159, 179, 237, 58, 231, 72, 120, 103, 104, 191, 
			50, 109, 137, 140, 101 })]
		///<exception cref="java.io.IOException"></exception>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal AcroCheckboxField(PDFObj fieldObj, FormFieldBase parent, PDFTextStreamCallback pdfCallback, string fieldName)
		: base(fieldObj, parent, pdfCallback, fieldName){
			checkedValue = null;
			// If several names differ from DEFAULT_UNSELECTED_VALUE, each one overwrites
			// checkedValue, so the last one in iteration order wins.
			java.util.Iterator iterator = AcroButtonField.GetAppearanceStates(fieldObj, pdfCallback).iterator();
			while (iterator.hasNext())
			{
				object obj = iterator.next();
				if (!(obj is string))
				{
					// Non-string names are skipped; they are only logged.
					if (debugEnabled)
						{
							log.debug(new java.lang.StringBuilder().append("Non-string value found in appearance names list for form field ").append(fieldObj.getKeyedString()).append(" (").append(pdfCallback.getName()).append(").").toString());
						}
				}
				else if (java.lang.Object.instancehelper_equals(obj, DEFAULT_UNSELECTED_VALUE))
					{
						hasUnselectedState = true;
					}
					else
					{
						checkedValue = (string)obj;
					}
			}
		}
		
		public virtual string getCheckedValue(){
			return checkedValue;
		}
		
		[LineNumberTable(new byte[] { 159, 124, 131, 99, 127, 1, 108, 162, 122, 113, 
			103, 194 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool setValue(bool check){
			// Unchecking writes only when the current value is non-null and not already
			// unselected. Otherwise it falls through and returns false.
			if (!check){
				if (getValue() != null && !java.lang.Object.instancehelper_equals(getValue(), DEFAULT_UNSELECTED_VALUE)){
					string newValue = (!hasUnselectedState ? null : DEFAULT_UNSELECTED_VALUE);
					StoreValue(newValue);
					return true;
				}
			}
			else if (checkedValue != null && !java.lang.String.instancehelper_equals(java.lang.String.valueOf(getValue()), checkedValue))
				{
					StoreValue(checkedValue);
					return true;
				}
			return false;
		}
		
		[LineNumberTable(94)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool isChecked(){
			// Returns false whenever checkedValue is null, because then no value can count as
			// checked.
			return (checkedValue != null && java.lang.String.instancehelper_equals(java.lang.String.valueOf(getValue()), checkedValue) ? 1 : 0) != 0;
		}
		
		[LineNumberTable(new byte[] { 63, 154, 127, 13, 223, 68, 103 })]
		///<exception cref="java.lang.IllegalArgumentException"></exception>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool setValue(string str){
			// Both sides go through String.valueOf, so setting null while the value is null
			// returns false.
			if (java.lang.String.instancehelper_equals(java.lang.String.valueOf(str), java.lang.String.valueOf(getValue())))
				return false;
			// Accepted values are null, DEFAULT_UNSELECTED_VALUE or checkedValue. When
			// checkedValue is null, any string passes.
			if (str != null && !java.lang.String.instancehelper_equals(str, DEFAULT_UNSELECTED_VALUE) && checkedValue != null && !java.lang.String.instancehelper_equals(str, checkedValue))
				{
					throw new java.lang.IllegalArgumentException(new java.lang.StringBuilder().append("Invalid value string [").append(str).append("] for checkbox [").append(getFullName()).append("]; must either be null, ").append(DEFAULT_UNSELECTED_VALUE).append(", or ").append(checkedValue).toString());
				}
			else
				{
					StoreValue(str);
					return true;
				}
		}
		
		public override bool canChangeValue(){
			return true;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void InitializeCheckboxStatics(){
		}
		[LineNumberTable(new byte[] { 159, 135, 69, 111 })]
		static AcroCheckboxField(){
			// Touches the base class statics first, before this class's own statics are set.
			AcroButtonField.TouchStatics();
			log = LoggingRegistry.getLog(ClassLiteral<AcroCheckboxField>.Value);
			debugEnabled = log.isDebugEnabled();
		}
	}
}
