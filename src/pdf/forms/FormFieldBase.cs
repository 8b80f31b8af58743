/*
 * Holds the shared state of an interactive form field read from its field dictionary, with each
 * entry resolved through the stream callback. The constructor reads flags, names, value, default
 * value and option list in a fixed order. When an entry is absent it falls back to the parent
 * field's values, which are already built, so a parent must be constructed before its children.
 * Type queries check the runtime subclass, setValue refuses every update here, and StoreValue
 * keeps the cached value and the dictionary's /V entry in step.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;

using com.fenbebex.pdf;
using com.fenbebex.pdf.forms;
using com.fenbebex.util.logging;
using ikvm.@internal;
using ikvm.lang;
using IKVM.Attributes;
using java.io;
using java.lang;
using java.text;
using java.util;

namespace com.fenbebex.pdf.forms
{
	[SourceFile("AcroFormField.java")]
	[Implements(new string[]
	{
		"com.fenbebex.pdf.forms.AcroFormField"
	})]
	public class FormFieldBase : java.lang.Object, FormField, AcroFormField
	{
		[Modifiers(Modifiers.Final)]
		internal int flags;

		internal object fieldValue;

		internal bool valueChanged;

		[Modifiers(Modifiers.Protected | Modifiers.Final)]
		protected internal PDFTextStreamCallback callback;

		// The resolved /Opt list, or the parent's list object when /Opt is absent, so subclasses
		// may share one list.
		internal List options;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private FormFieldBase parent;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private PDFObj dictionary;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private string fieldType;

		private string localName;

		private string fullName;

		private string uiName;

		private string mappingName;

		private object defaultValue;

		[MethodImpl(MethodImplOptions.NoInlining), Throws(new string[]
		{
			"java.io.IOException"
		}), LineNumberTable(new byte[]
		{
			31, 119, 99, 140,
			169
		})]
		internal static int ReadFieldFlags(PDFObj fieldDictionary, FormFieldBase parentField, PDFTextStreamCallback streamCallback)
		{
			// A /Ff entry that is present must resolve to a Number. Its int value replaces the
			// parent's flags outright instead of merging with them.
			Number number = (Number)streamCallback.resolveObject(fieldDictionary.getDictEntry("/Ff"));
			int result;
			if (number != null)
			{
				result = number.intValue();
			}
			else
			{
				// A root field without /Ff gets 0. A child takes its parent's already-resolved
				// flags, so inheritance reaches down any depth.
				result = 0;
				if (parentField != null)
				{
					result = parentField.GetFlags();
				}
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			52, 99, 98, 99,
			137
		})]
		private static string BuildFullName(FormFieldBase parentField, string name)
		{
			string result;
			if (parentField == null)
			{
				result = name;
			}
			else
			{
				if (name == null)
				{
					// A nameless child shares its parent's full name, and a named child is joined
					// to it with a dot: "form" and "addr" give "form.addr".
					result = parentField.getFullName();
				}
				else
				{
					result = new StringBuilder().append(parentField.getFullName()).append('.').append(name).toString();
				}
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			46, 109, 120
		})]
		internal virtual object GetInheritedEntry(string key)
		{
			// Looks in this dictionary first and then up the parent chain. It returns the raw
			// entry without resolving it, or null when no ancestor has the key.
			object entry = this.dictionary.getDictEntry(key);
			object result;
			if (entry == null && this.parent != null)
			{
				result = this.parent.GetInheritedEntry(key);
			}
			else
			{
				result = entry;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			123, 104, 110, 110,
			102, 104, 102, 104,
			102, 104, 134
		})]
		internal virtual string GetTypeName()
		{
			string result;
			// Button subtypes are checked only inside the button branch. Any other class falls
			// back to "Other (" plus the type string passed to the constructor.
			if (this is AcroButtonField)
			{
				if (this is AcroCheckboxField)
				{
					result = "Checkbox";
				}
				else
				{
					if (this is AcroRadioButtonGroupField)
					{
						result = "Radio Group";
					}
					else
					{
						result = "Button";
					}
				}
			}
			else
			{
				if (this is AcroTextField)
				{
					result = "Text";
				}
				else
				{
					if (this is AcroChoiceField)
					{
						result = "Choice";
					}
					else
					{
						if (this is AcroSignatureField)
						{
							result = "Signature";
						}
						else
						{
							result = new StringBuilder().append("Other (").append(this.fieldType).append(")").toString();
						}
					}
				}
			}
			return result;
		}

		internal virtual int GetFlags()
		{
			return this.flags;
		}

		public virtual object getDefaultValue()
		{
			return this.defaultValue;
		}

		public virtual string getFullName()
		{
			return this.fullName;
		}

		public virtual string getLocalName()
		{
			return this.localName;
		}

		public virtual object getValue()
		{
			return this.fieldValue;
		}

		[MethodImpl(MethodImplOptions.NoInlining), Throws(new string[]
		{
			"java.io.IOException"
		}), LineNumberTable(new byte[]
		{
			159, 186, 232, 52,
			231, 77, 103, 103,
			103, 136, 142, 156,
			242, 70, 151, 124,
			156, 119, 119, 149,
			108, 183, 119, 151,
			124, 119
		})]
		internal FormFieldBase(PDFObj fieldDictionary, FormFieldBase parentField, PDFTextStreamCallback streamCallback, string type)
		{
			this.valueChanged = false;
			this.callback = streamCallback;
			this.dictionary = fieldDictionary;
			this.parent = parentField;
			this.fieldType = type;
			this.flags = FormFieldBase.ReadFieldFlags(fieldDictionary, parentField, streamCallback);
			this.localName = (string)streamCallback.resolveObject(fieldDictionary.getDictEntry("/T"));
			// The full name is built before localName falls back to the parent's. A nameless child
			// under "form.addr" therefore gets "form.addr" rather than "form.addr.addr".
			this.fullName = FormFieldBase.BuildFullName(parentField, this.localName);
			if (this.localName == null && parentField != null)
			{
				this.localName = parentField.getLocalName();
			}
			// Unlike the other entries, /TU and /TM are not inherited and stay null when absent.
			this.uiName = (string)streamCallback.resolveObject(fieldDictionary.getDictEntry("/TU"));
			this.mappingName = (string)streamCallback.resolveObject(fieldDictionary.getDictEntry("/TM"));
			this.fieldValue = streamCallback.resolveObject(fieldDictionary.getDictEntry("/V"));
			if (this.fieldValue == null && parentField != null)
			{
				this.fieldValue = parentField.getValue();
			}
			if (this.fieldValue != null && this.fieldValue is List)
			{
				List valueList = (List)this.fieldValue;
				// A List value is stored as an array, so getValue does not return a List right
				// after construction. A value taken from the parent has already been converted the
				// same way.
				this.fieldValue = valueList.toArray(new object[valueList.size()]);
			}
			this.defaultValue = streamCallback.resolveObject(fieldDictionary.getDictEntry("/DV"));
			if (this.defaultValue == null && parentField != null)
			{
				this.defaultValue = parentField.getDefaultValue();
			}
			this.options = (List)streamCallback.resolveObject(fieldDictionary.getDictEntry("/Opt"));
			if (this.options == null && parentField != null)
			{
				this.options = parentField.options;
			}
		}

		internal virtual PDFObj GetDictionary()
		{
			return this.dictionary;
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(124)]
		public virtual bool isReadOnly()
		{
			return AcroFormImpl.IsBitSet(this.flags, 1);
		}

		public virtual string getMappingName()
		{
			return this.mappingName;
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(155)]
		public virtual string getName()
		{
			// Returns the local name, which may have been inherited from the parent.
			return this.getLocalName();
		}

		[LineNumberTable(new byte[]
		{
			109, 104, 102, 104,
			102, 104, 102, 104,
			134
		})]
		public virtual object getType()
		{
			object result;
			if (this is AcroButtonField)
			{
				result = AcroFormField.FIELD_TYPE_BUTTON;
			}
			else
			{
				if (this is AcroTextField)
				{
					result = AcroFormField.FIELD_TYPE_TEXT;
				}
				else
				{
					if (this is AcroChoiceField)
					{
						result = AcroFormField.FIELD_TYPE_CHOICE;
					}
					else
					{
						if (this is AcroSignatureField)
						{
							result = AcroFormField.FIELD_TYPE_SIGNATURE;
						}
						else
						{
							result = AcroFormField.FIELD_TYPE_OTHER;
						}
					}
				}
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(189), Throws(new string[]
		{
			"java.lang.UnsupportedOperationException"
		})]
		public virtual bool setValue(string value)
		{
			// Always throws, naming the kind from GetTypeName, such as "Text" or "Other (...)";
			// canChangeValue returns false to match.
			throw new UnsupportedOperationException(new StringBuilder().append("PDFTextStream does not support updating ").append(this.GetTypeName()).append(" form fields.").toString());
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			160, 79, 124, 103
		})]
		internal virtual void StoreValue(object value)
		{
			// Updates the cached value, writes the same object to the dictionary's /V entry and
			// sets the flag that hasValueChanged reports.
			this.fieldValue = value;
			this.dictionary.setDictEntry("/V", value);
			this.valueChanged = true;
		}

		public virtual bool hasValueChanged()
		{
			return this.valueChanged;
		}

		public virtual bool canChangeValue()
		{
			return false;
		}

		public virtual string getUIName()
		{
			return this.uiName;
		}
	}
}
