/*
 * Represents a button form field and turns its stored value into an export value. The constructor
 * takes the option list that the base class read or inherited as the export values. When the value
 * is a slash followed by a number, that number is used as an index into the list; any other value
 * is logged and leaves the export value null. The button kind is worked out from the field flags
 * on each request, and GetAppearanceStates reads the names under the appearance dictionary's
 * normal entry.
 */
using System;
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
	[SourceFile("AcroButtonField.java")]
	public class AcroButtonField : FormFieldBase
	{
		[Modifiers(Modifiers.Final)]
		internal List exportValues;

		/// <summary>
		/// Stays null unless the value names a valid index into exportValues.
		/// </summary>
		internal string exportValue;

		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static Log log;

		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static bool debugEnabled;

		public const string DEFAULT_UNSELECTED_VALUE = "/Off";

		public const int BUTTON_TYPE_PUSHBUTTON = 1;

		public const int BUTTON_TYPE_CHECKBOX = 2;

		public const int BUTTON_TYPE_RADIO_GROUP = 4;

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		public static void TouchStatics()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			160, 92, 106, 98,
			106, 130
		})]
		internal static int ButtonTypeFromFlags(int fieldFlags)
		{
			int result;
			// The bit 16 test comes first, so a field with both bits set reports a radio group.
			// With neither bit set, including flags of 0, the field is a checkbox.
			if (AcroFormImpl.IsBitSet(fieldFlags, 16))
			{
				result = BUTTON_TYPE_RADIO_GROUP;
			}
			else
			{
				if (AcroFormImpl.IsBitSet(fieldFlags, 17))
				{
					result = BUTTON_TYPE_PUSHBUTTON;
				}
				else
				{
					result = BUTTON_TYPE_CHECKBOX;
				}
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(221)]
		public override object getValue()
		{
			return base.getValue();
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			61, 141, 140, 104,
			140, 103, 102, 103,
			186, 109, 110, 153,
			255, 65, 70, 226,
			61, 97, 191, 61,
			98, 255, 54, 69
		}), Throws(new string[]
		{
			"java.io.IOException"
		})]
		internal AcroButtonField(PDFObj fieldDictionary, FormFieldBase parentField, PDFTextStreamCallback streamCallback, string type) : base(fieldDictionary, parentField, streamCallback, type)
		{
			// Refers to the inherited option list itself, so both fields point at one list.
			this.exportValues = this.options;
			if (this.exportValues == null)
			{
				this.exportValue = null;
			}
			else
			{
				// The value comes from the base class, which falls back to the parent field's
				// value when this dictionary has none. A null value leaves exportValue null and
				// logs nothing.
				object value = this.getValue();
				if (value != null)
				{
					string text = java.lang.String.valueOf(value);
					// Only values of two or more characters that start with a slash are treated as
					// an index. For example, "/1" with options [A, B] gives "B", while "/" alone
					// or "Yes" goes to the info log below.
					if (java.lang.String.instancehelper_length(text) > 1 && java.lang.String.instancehelper_charAt(text, 0) == '/')
					{
						try
						{
							int num = Integer.parseInt(java.lang.String.instancehelper_substring(text, 1));
							// An index at or past the list size, such as "/5" with two options, is
							// logged at info level and leaves exportValue null.
							if (num < this.exportValues.size())
							{
								this.exportValue = java.lang.String.valueOf(this.exportValues.@get(num));
							}
							else
							{
								AcroButtonField.log.info(new StringBuilder().append("Out-of-range value for button field at ").append(fieldDictionary.getKeyedString()).append(": [").append(text)
									.append("] (")
									.append(streamCallback.getName())
									.append(')')
									.toString());
							}
						}
						catch (NumberFormatException)
						{
							// A non-numeric name such as "/Yes" is logged only if debug logging
							// was enabled at class load, and exportValue stays null.
							if (AcroButtonField.debugEnabled)
							{
								AcroButtonField.log.debug(new StringBuilder().append("Invalid value for button field at ").append(fieldDictionary.getKeyedString()).append(": [").append(text)
									.append("] (")
									.append(streamCallback.getName())
									.append(')')
									.toString());
							}
						}
					}
					else
					{
						AcroButtonField.log.info(new StringBuilder().append("Cannot determine export value for button field at ").append(fieldDictionary.getKeyedString()).append(": [").append(text)
							.append("] (")
							.append(streamCallback.getName())
							.append(')')
							.toString());
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			94, 114, 107, 119,
			107, 206
		}), Throws(new string[]
		{
			"java.io.IOException"
		})]
		internal static Set GetAppearanceStates(PDFObj fieldDictionary, PDFTextStreamCallback streamCallback)
		{
			// Both the /AP entry and its /N entry can be indirect references, so each is resolved
			// through the callback before its type is checked.
			object appearance = streamCallback.resolveObject(fieldDictionary.getDictEntry("/AP"));
			if (appearance != null && appearance is Map)
			{
				appearance = streamCallback.resolveObject(((Map)appearance).@get("/N"));
				if (appearance != null && appearance is Map)
				{
					return ((Map)appearance).keySet();
				}
			}
			// A missing entry, or one that is not a dictionary, yields a new empty set rather than
			// null.
			return new HashSet();
		}

		public virtual List getExportValues()
		{
			return this.exportValues;
		}

		public virtual string getExportValue()
		{
			return this.exportValue;
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(202)]
		public virtual int getButtonType()
		{
			// Recomputed from the flags on every call; ButtonTypeFromFlags sets the precedence
			// between the bits.
			return AcroButtonField.ButtonTypeFromFlags(this.flags);
		}

		/// <summary>
		/// This method and the overrides after it only forward to FormFieldBase and change no
		/// behaviour.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(78), Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
		public override string getUIName()
		{
			return base.getUIName();
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(78), Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
		public override bool canChangeValue()
		{
			return base.canChangeValue();
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(78), Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
		public override bool hasValueChanged()
		{
			return base.hasValueChanged();
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(78), Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic), Throws(new string[]
		{
			"java.lang.UnsupportedOperationException"
		})]
		public override bool setValue(string str)
		{
			return base.setValue(str);
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(78), Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
		public override object getType()
		{
			return base.getType();
		}

		[Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic), LineNumberTable(78), MethodImpl(MethodImplOptions.NoInlining)]
		public override string getName()
		{
			return base.getName();
		}

		[Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic), LineNumberTable(78), MethodImpl(MethodImplOptions.NoInlining)]
		public override string getMappingName()
		{
			return base.getMappingName();
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(78), Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
		public override string getLocalName()
		{
			return base.getLocalName();
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(78), Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
		public override string getFullName()
		{
			return base.getFullName();
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(78), Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
		public override object getDefaultValue()
		{
			return base.getDefaultValue();
		}

		[MethodImpl(MethodImplOptions.NoInlining), Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic), LineNumberTable(78)]
		public override bool isReadOnly()
		{
			return base.isReadOnly();
		}

		[LineNumberTable(new byte[]
		{
			29, 111
		})]
		static AcroButtonField()
		{
			AcroButtonField.log = LoggingRegistry.getLog(ClassLiteral<AcroButtonField>.Value);
			// The debug check is taken once here, so later changes to the log level do not affect
			// the constructor's debug message.
			AcroButtonField.debugEnabled = AcroButtonField.log.isDebugEnabled();
		}
	}
}
