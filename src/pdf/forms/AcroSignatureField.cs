/*
 * Represents a signature form field that adds no behaviour of its own. The constructor passes its
 * arguments straight to FormFieldBase, and every public member forwards to the matching base
 * implementation. Unlike the checkbox and choice fields, it does not override canChangeValue to
 * return true or provide its own setValue checks. Both results therefore come from FormFieldBase.
 */
using System.IO;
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
	/// <p>A signature form field.</p>
	/// </summary>
	[SourceFile("SourceFile")]
	public class AcroSignatureField : FormFieldBase{
		/// <summary>
		/// Reads nothing beyond what the FormFieldBase constructor reads.
		/// </summary>
		[LineNumberTable(new byte[] { 159, 169, 107 })]
		///<exception cref="java.io.IOException"></exception>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal AcroSignatureField(PDFObj fieldObj, FormFieldBase parent, PDFTextStreamCallback pdfCallback, string fieldName)
		: base(fieldObj, parent, pdfCallback, fieldName){
		}
		
		/// <summary>
		/// Returns the base value unchanged; no parsing happens here.
		/// </summary>
		[ModifiersAttribute( (global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Bridge | global::IKVM.Attributes.Modifiers.Synthetic))]
		[MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(25)]
		public override object getValue(){
			return base.getValue();
		}
		
		[ModifiersAttribute( (global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Bridge | global::IKVM.Attributes.Modifiers.Synthetic))]
		[MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(25)]
		public override string getUIName(){
			return base.getUIName();
		}
		
		/// <summary>
		/// Leaves the answer to FormFieldBase, unlike the checkbox and choice fields, which return
		/// true.
		/// </summary>
		[ModifiersAttribute( (global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Bridge | global::IKVM.Attributes.Modifiers.Synthetic))]
		[MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(25)]
		public override bool canChangeValue(){
			return base.canChangeValue();
		}
		
		[ModifiersAttribute( (global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Bridge | global::IKVM.Attributes.Modifiers.Synthetic))]
		[MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(25)]
		public override bool hasValueChanged(){
			return base.hasValueChanged();
		}
		
		/// <summary>
		/// Adds no validation; whatever FormFieldBase.setValue does, including any exception it
		/// throws, passes straight through.
		/// </summary>
		[ModifiersAttribute( (global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Bridge | global::IKVM.Attributes.Modifiers.Synthetic))]
		///<exception cref="java.lang.UnsupportedOperationException"></exception>
		[MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(25)]
		public override bool setValue(string str){
			return base.setValue(str);
		}
		
		[ModifiersAttribute( (global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Bridge | global::IKVM.Attributes.Modifiers.Synthetic))]
		[MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(25)]
		public override object getType(){
			return base.getType();
		}
		
		/// <summary>
		/// Forwards to the base implementation.
		/// </summary>
		[ModifiersAttribute( (global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Bridge | global::IKVM.Attributes.Modifiers.Synthetic))]
		[MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(25)]
		public override string getName(){
			return base.getName();
		}
		
		[ModifiersAttribute( (global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Bridge | global::IKVM.Attributes.Modifiers.Synthetic))]
		[MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(25)]
		public override string getMappingName(){
			return base.getMappingName();
		}
		
		[ModifiersAttribute( (global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Bridge | global::IKVM.Attributes.Modifiers.Synthetic))]
		[MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(25)]
		public override string getLocalName(){
			return base.getLocalName();
		}
		
		[ModifiersAttribute( (global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Bridge | global::IKVM.Attributes.Modifiers.Synthetic))]
		[MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(25)]
		public override string getFullName(){
			return base.getFullName();
		}
		
		/// <summary>
		/// Forwards to the base implementation; the default value is not interpreted here.
		/// </summary>
		[ModifiersAttribute( (global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Bridge | global::IKVM.Attributes.Modifiers.Synthetic))]
		[MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(25)]
		public override object getDefaultValue(){
			return base.getDefaultValue();
		}
		
		[ModifiersAttribute( (global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Bridge | global::IKVM.Attributes.Modifiers.Synthetic))]
		[MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(25)]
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
