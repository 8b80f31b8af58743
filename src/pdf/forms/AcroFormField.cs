using System.Runtime.CompilerServices;
using System.Security;
using IKVM.Attributes;
using ikvm.@internal;
using ikvm.lang;
using com.fenbebex.pdf;
using com.fenbebex.util;
using com.fenbebex.util.logging;

namespace com.fenbebex.pdf.forms{
	/// <summary>
	/// <p>Provides information about a PDF form field.  At present, all implementing entities
	/// (AcroButtonField, AcroChoiceField, etc...) are very dumb beasts, and you should really try
	/// to cast them to something more logically related to what you're trying to accomplish.</p>
	/// </summary>
	/// <version>PDFTextStream 2.6.0</version>
	[Implements(new string[]{"com.fenbebex.pdf.forms.FormField"})]
	[SourceFile("SourceFile")]
	public interface AcroFormField : FormField{
		
		// getType returns an untyped object, so compare the result against the FIELD_TYPE_*
		// constants declared on this interface.
		object getType();
	
		string getLocalName();
	
		string getFullName();
	
		string getUIName();
	
		string getMappingName();
	
		object getValue();
	
		object getDefaultValue();
	
		// For the checkbox, choice and radio fields, a setValue call that returns true has changed
		// the stored value. A call that returns false stored nothing.
		bool hasValueChanged();
		
		// The checkbox, choice and radio fields always return true here. The signature field keeps
		// the FormFieldBase answer.
		bool canChangeValue();
	
		///<exception cref="java.lang.UnsupportedOperationException"></exception>
		/// <exception cref="java.lang.IllegalArgumentException"></exception>
		bool setValue(string str);
	
		bool isReadOnly();
		// Holds a copy of each type constant for callers outside Java. The static constructor
		// reads the interface fields, so both refer to the same objects.
		[global::IKVM.Attributes.HideFromJavaAttribute]
		public static class __Fields{
			public static readonly object FIELD_TYPE_BUTTON;
			public static readonly object FIELD_TYPE_TEXT;
			public static readonly object FIELD_TYPE_CHOICE;
			public static readonly object FIELD_TYPE_SIGNATURE;
			public static readonly object FIELD_TYPE_OTHER;
			static __Fields(){
				FIELD_TYPE_BUTTON = AcroFormField.FIELD_TYPE_BUTTON;
				FIELD_TYPE_TEXT = AcroFormField.FIELD_TYPE_TEXT;
				FIELD_TYPE_CHOICE = AcroFormField.FIELD_TYPE_CHOICE;
				FIELD_TYPE_SIGNATURE = AcroFormField.FIELD_TYPE_SIGNATURE;
				FIELD_TYPE_OTHER = AcroFormField.FIELD_TYPE_OTHER;
			}
		}
		
		public static readonly object FIELD_TYPE_BUTTON = "/Btn";
		
		public static readonly object FIELD_TYPE_CHOICE = "/Ch";
		
		public static readonly object FIELD_TYPE_OTHER = "/Other";
		
		public static readonly object FIELD_TYPE_SIGNATURE = "/Sig";
		
		public static readonly object FIELD_TYPE_TEXT = "/Tx";
	}
}
