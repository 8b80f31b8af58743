/*
 * Reads a PDF interactive form from its form dictionary, keeps its fields both by full name and in
 * load order, and writes a changed copy of the document. The constructor walks the /Fields tree
 * through LoadField, registers fields through AddField, then may alter values and indexes the /XFA
 * packets. writeUpdatedDocument collects the fields whose value changed and stores each new value
 * in its field dictionary. It also refreshes checkbox and radio states, choice indices and text
 * appearance streams, then hands every touched object to MergeUtil for output. Text appearances
 * are drawn by AppearanceWriter with fonts from the form's /DR resources, and the XFA methods
 * return single packets or all XFA data joined.
 */
using ikvm.@internal;
using java.io;
using java.lang;
using java.util;
using java.util.regex;
using com.fenbebex.util.logging;

namespace com.fenbebex.pdf.forms
{
	internal sealed class AcroFormImpl : Object, Form, AcroForm
	{
		/// <summary>
		/// Drives MungeFieldValue's coin toss and the amounts it adds to numbers; one generator is
		/// shared by all instances.
		/// </summary>
		public static Random RandomSource;

		/// <summary>
		/// Scratch buffer reused by getXFAContents, which resets it on each call; toByteArray hands
		/// callers a copy, so a later call does not change an array already returned.
		/// </summary>
		internal ByteArrayOutputStream XfaBuffer;

		private static Log log;

		/// <summary>
		/// Read once in the static constructor, so a log level changed later does not turn the
		/// debug messages on or off.
		/// </summary>
		private static bool debugEnabled;

		private static object[] defaultMatrix;

		private static Pattern textBlockPattern;

		private static Pattern fontSelectPattern;

		private static Pattern rectPattern;

		/// <summary>
		/// Maps full field name to field; AddField keeps only the first field registered under a
		/// name.
		/// </summary>
		private HashMap fieldsByName;

		/// <summary>
		/// Holds the same fields in the order they were registered; FieldIterator and
		/// GetChangedFields walk this list.
		/// </summary>
		private ArrayList fields;

		/// <summary>
		/// Set in the constructor from bit 1 of /SigFlags.
		/// </summary>
		private bool hasSignatures;

		/// <summary>
		/// The form dictionary given to the constructor; /XFA, /DR, /DA, /Fields and /SigFlags are
		/// read from it.
		/// </summary>
		private Map formDictionary;

		/// <summary>
		/// Null until LoadFontResources first runs; after that it is the /Font dictionary of /DR,
		/// or an empty map when there is none.
		/// </summary>
		private Map fontResources;

		/// <summary>
		/// Source of every object lookup, font, page search and of the stream that is written out.
		/// </summary>
		private PDFTextStreamCallback callback;

		/// <summary>
		/// Maps an XFA packet name to its stream reference; stays null when /XFA is absent or is
		/// not an array.
		/// </summary>
		private Map xfaPackets;

		/// <summary>
		/// Has no body; calling it only forces the static constructor to run.
		/// </summary>
		public static void TriggerStaticInit()
		{
		}

		/// <summary>
		/// Bits are numbered from 1, as in PDF flag words, and addition binds tighter than shift,
		/// so the mask is 1 &lt;&lt; (bit - 1). Example: bit 1 gives mask 1 and bit 3 gives mask 4,
		/// and flags 5 passes both tests.
		/// </summary>
		public static bool IsBitSet(int flags, int bit)
		{
			int mask = 1 << bit - 1;
			return (flags & mask) == mask;
		}

		/// <summary>
		/// Hands the live map to the nested enumeration, not a copy.
		/// </summary>
		internal static HashMap GetFieldsByName(AcroFormImpl form)
		{
			return form.fieldsByName;
		}

		/// <summary>
		/// Hands the live list to the nested iterator, not a copy.
		/// </summary>
		internal static ArrayList GetFieldList(AcroFormImpl form)
		{
			return form.fields;
		}

		/// <summary>
		/// Builds one field from fieldRef and recurses through its /Kids with that field as parent.
		/// Returns true when this call registered something: the field itself, a radio group, or at
		/// least one descendant. A field with kids is registered only when none of its kids were,
		/// so a parent stands in for children that all failed or were duplicates.
		/// </summary>
		private bool LoadField(PDFObjRef fieldRef, FormFieldBase parent, PDFTextStreamCallback cb)
		{
            PDFObj pDFObj = cb.getObj(fieldRef, false);
            // An unresolvable reference is logged and reported as not loaded, which lets the
            // caller register the parent instead.
            if (pDFObj == null)
            {
                log.warn("Could not retrieve dictionary for field at [" + fieldRef + "] (" + cb.getName() + ')');
                return false;
            }
            Map dictionary = pDFObj.getDictionary();
            object fieldType = cb.resolveObject(dictionary.get("/FT"));
            // /FT is inheritable, so a kid without its own type takes the parent's.
            if (fieldType == null && parent != null)
            {
                fieldType = parent.getType();
            }
            FormFieldBase field;
            int num;
            // A missing type, or a type that is not a name string, yields a plain base field with
            // a null type.
            if (fieldType == null || !(fieldType is string))
            {
                field = new FormFieldBase(pDFObj, parent, cb, null);
            }
            else if (Object.instancehelper_equals(fieldType, AcroFormField.FIELD_TYPE_BUTTON))
            {
                // Flags are read with the parent passed in, so inherited /Ff counts. Type 2 makes
                // a checkbox, 4 a radio group, and any other value a push button.
                num = AcroButtonField.ButtonTypeFromFlags(FormFieldBase.ReadFieldFlags(pDFObj, parent, cb));
                if (num == 2)
                {
                    AcroCheckboxField.InitializeCheckboxStatics();
                    field = new AcroCheckboxField(pDFObj, parent, cb, (string)fieldType);
                }
                else
                {
                    if (num == 4)
                    {
                        AcroRadioButtonGroupField.InitializeRadioStatics();
                        // The group is registered whole and its /Kids are not walked here, so its
                        // widgets never become fields of their own; true is returned even when
                        // AddField refused a duplicate name.
                        this.AddField(new AcroRadioButtonGroupField(pDFObj, parent, cb, (string)fieldType));
                        return true;
                    }
                    AcroButtonField.TouchStatics();
                    field = new AcroButtonField(pDFObj, parent, cb, (string)fieldType);
                }
            }
            else if (Object.instancehelper_equals(fieldType, AcroFormField.FIELD_TYPE_TEXT))
            {
                field = new AcroTextField(pDFObj, parent, cb, (string)fieldType);
            }
            else if (Object.instancehelper_equals(fieldType, AcroFormField.FIELD_TYPE_CHOICE))
            {
                field = new AcroChoiceField(pDFObj, parent, cb, (string)fieldType);
            }
            else if (Object.instancehelper_equals(fieldType, AcroFormField.FIELD_TYPE_SIGNATURE))
            {
                field = new AcroSignatureField(pDFObj, parent, cb, (string)fieldType);
            }
            else
            {
                field = new FormFieldBase(pDFObj, parent, cb, (string)fieldType);
            }
            List list = (List)cb.resolveObject(dictionary.get("/Kids"));
            // Without kids, or with an empty /Kids array, the field is terminal and is registered
            // directly.
            if (list == null || list.size() == 0)
            {
                return this.AddField(field);
            }
            // Stays 1 until some kid registers, then acts as the flag that keeps the parent out.
            int addSelf = 1;
            int index = 0;
            int num2 = list.size();
            while (index < num2)
            {
                // Null entries and entries that are not references are skipped, with a message
                // only when debug logging is on.
                if (list.get(index) == null)
                {
                    if (debugEnabled)
                    {
                        log.debug("Null child form field reference encountered, skipping (" + cb.getName() + ')');
                    }
                }
                else if (list.get(index) is PDFObjRef)
                {
                    if (this.LoadField((PDFObjRef)list.get(index), field, cb))
                    {
                        addSelf = 0;
                    }
                }
                else if (debugEnabled)
                {
                    log.info("Invalid child form field reference encountered in [" + fieldRef.getKeyedString() + "], skipping [" + Object.instancehelper_getClass(list.get(index)).getName() + "] (" + cb.getName() + ')');
                }
                index++;
            }
            // Example: a parent "addr" whose kids "addr.street" and "addr.city" both load
            // registers the two kids and not itself; if both kid references fail to resolve,
            // "addr" is registered instead.
            return addSelf != 0 && this.AddField(field);
		}

		/// <summary>
		/// Called on every field when the callback asks for strings to be altered; each field is
		/// picked with probability one half. Strings pass through cb.mungeString, string entries of
		/// an array are replaced in place, and Float or Integer values get a random whole number
		/// from 0 to 9 added. Null values and other types are left alone.
		/// </summary>
		private static void MungeFieldValue(FormFieldBase field, PDFTextStreamCallback cb)
		{
            if ((double)RandomSource.nextFloat() < 0.5)
            {
                object value = field.getValue();
                if (value == null)
                {
                    return;
                }
                if (value is string)
                {
                    field.fieldValue = cb.mungeString((string)value);
                }
                else if (value is object[])
                {
                    // The array is edited in place, so fieldValue keeps pointing at the same array
                    // object.
                    object[] array = (object[])value;
                    int num = 0;
                    int num2 = array.Length;
                    while (num < num2)
                    {
                        if (array[num] is string)
                        {
                            array[num] = cb.mungeString((string)array[num]);
                        }
                        num++;
                    }
                }
                else if (value is Float)
                {
                    field.fieldValue = new Float(((Float)value).floatValue() + RandomSource.nextInt(10));
                }
                else if (value is Integer)
                {
                    field.fieldValue = new Integer(((Integer)value).intValue() + RandomSource.nextInt(10));
                }
            }
		}

		/// <summary>
		/// Returns the /XFA array of alternating packet names and stream references, following one
		/// indirect reference to reach it; null when /XFA is a single stream or absent.
		/// </summary>
		private List GetXfaList()
		{
			object dictEntry = this.formDictionary.get("/XFA");
			if (dictEntry is PDFObjRef)
			{
				dictEntry = this.callback.getObjStream((PDFObjRef)dictEntry).getContent();
			}
			if (dictEntry is List)
			{
				return (List)dictEntry;
			}
			return null;
		}

		/// <summary>
		/// Returns false without writing when no field changed. Otherwise each change is stored in
		/// its field's dictionary, every object touched is gathered in hashSet, and MergeUtil
		/// writes the document with those objects to output.
		/// </summary>
		private bool WriteDocument(OutputStream output, List changedFields)
		{
            if (changedFields == null || changedFields.size() == 0)
            {
                return false;
            }
            HashSet hashSet = new HashSet();
            // Once field values are rewritten, /XFA is removed from the form dictionary so the
            // output carries no XFA data beside them. An indirect /AcroForm object joins the
            // written set; a direct dictionary is edited inside the catalog.
            if (this.formDictionary.containsKey("/XFA"))
            {
                object dictEntry = this.callback.getDocumentCatalog().getDictEntry("/AcroForm");
                if (dictEntry is PDFObjRef)
                {
                    PDFObj obj2 = this.callback.getObj((PDFObjRef)dictEntry, false);
                    obj2.getDictionary().remove("/XFA");
                    hashSet.add(obj2);
                }
                else
                {
                    if (!(dictEntry is Map))
                    {
                        throw new IllegalStateException("/AcroForm value in catalog object of invalid type, even though we're in a form now: " + Object.instancehelper_getClass(dictEntry) + " (" + this.callback.getName() + ')');
                    }
                    ((Map)dictEntry).remove("/XFA");
                }
            }
            // Finds the highest object id in use so new appearance streams get ids above it.
            // Example: ids up to 57 seed the counter with 58.
            int num = 0;
            Iterator enumerator = this.callback.getAllObjRefs().iterator();
            while (enumerator.hasNext())
            {
                int num2 = ((PDFObjRef)enumerator.next()).getId();
                if (num2 > num)
                {
                    num = num2;
                }
            }
            com.fenbebex.util.Counter counter = new com.fenbebex.util.Counter(num + 1);
            // Fonts are loaded once, before any text appearance needs them.
            this.LoadFontResources(this.callback);
            Iterator enumerator2 = changedFields.iterator();
            while (enumerator2.hasNext())
            {
                FormFieldBase formField = (FormFieldBase)enumerator2.next();
                PDFObj pDFObj = formField.GetDictionary();
                object value = formField.getValue();
                if (value != null)
                {
                    // A null value removes /V rather than writing a null entry.
                    pDFObj.setDictEntry("/V", value);
                }
                else
                {
                    pDFObj.getDictionary().remove("/V");
                }
                hashSet.add(pDFObj);
                if (formField is AcroTextField)
                {
                    // The value is cast to string, so a text field is expected to hold a string or
                    // null.
                    this.UpdateTextAppearance((AcroTextField)formField, (string)value, counter, hashSet);
                }
                else if (formField is AcroCheckboxField)
                {
                    // For a checkbox the value name is written straight to /AS of the field
                    // dictionary.
                    pDFObj.setDictEntry("/AS", value);
                }
                else if (formField is AcroRadioButtonGroupField)
                {
                    List list = (List)this.callback.resolveObject(pDFObj.getDictEntry("/Kids"));
                    if (list == null || list.size() == 0)
                    {
                        // A group with no /Kids is its own widget, so its own /AS follows the value.
                        pDFObj.setDictEntry("/AS", value);
                    }
                    else
                    {
                        // Each kid widget shows the value when it has an appearance state of that
                        // name, otherwise /Off when it has that, otherwise loses /AS. Example:
                        // value /B with kids whose states are {/A, /Off} and {/B, /Off} sets /Off
                        // and /B.
                        Iterator enumerator3 = list.iterator();
                        while (enumerator3.hasNext())
                        {
                            PDFObj pDFObj2 = this.callback.getObj((PDFObjRef)enumerator3.next(), false);
                            Set set = AcroButtonField.GetAppearanceStates(pDFObj2, this.callback);
                            if (set.contains(value))
                            {
                                pDFObj2.setDictEntry("/AS", value);
                            }
                            else if (set.contains("/Off"))
                            {
                                pDFObj2.setDictEntry("/AS", "/Off");
                            }
                            else
                            {
                                pDFObj2.getDictionary().remove("/AS");
                            }
                            hashSet.add(pDFObj2);
                        }
                    }
                }
                else if (formField is AcroChoiceField && value != null)
                {
                    // /I holds the zero-based indices of the selected options, found from the
                    // value by GetOptionIndex.
                    ArrayList arrayList = new ArrayList();
                    AcroChoiceField choiceField = (AcroChoiceField)formField;
                    if (value is string)
                    {
                        Integer integer = choiceField.GetOptionIndex((string)value);
                        if (integer != null)
                        {
                            arrayList.add(integer);
                        }
                        else if (debugEnabled)
                        {
                            log.debug("No selection index available for value [" + value + "] for field [" + formField.getFullName() + "] (" + this.callback.getName() + ")");
                        }
                    }
                    else
                    {
                        // Several selections may come as a List or an array; each entry is cast to
                        // string.
                        List list2 = null;
                        if (value is List)
                        {
                            list2 = (List)value;
                        }
                        else if (value is object[])
                        {
                            list2 = Arrays.asList((object[])value);
                        }
                        if (list2 != null)
                        {
                            Iterator enumerator3 = list2.iterator();
                            while (enumerator3.hasNext())
                            {
                                string selectedValue = (string)enumerator3.next();
                                Integer integer = choiceField.GetOptionIndex(selectedValue);
                                if (integer != null)
                                {
                                    arrayList.add(integer);
                                }
                                else if (debugEnabled)
                                {
                                    log.debug("No selection index available for value [" + selectedValue + "] for field [" + formField.getFullName() + "] (" + this.callback.getName() + ")");
                                    arrayList.clear();
                                }
                            }
                        }
                    }
                    // Indices are sorted ascending before being stored; when no index was found,
                    // /I is left as it was.
                    if (arrayList.size() > 0)
                    {
                        Collections.sort(arrayList);
                        pDFObj.setDictEntry("/I", arrayList);
                    }
                }
            }
            // Only the one source stream and the set of touched objects are passed; MergeUtil does
            // the writing.
            MergeUtil.mergeDocuments(new PDFTextStream[]
            {
                this.callback.getStream()
            }, new Set[]
            {
                hashSet
            }, output);
            return true;
		}

		/// <summary>
		/// Runs its body only once per form: the empty map stored first makes later calls return at
		/// once even when /DR or its /Font entry is missing. /DR may be a direct dictionary or a
		/// reference, and a /Font entry replaces the empty map.
		/// </summary>
		private void LoadFontResources(PDFTextStreamCallback cb)
		{
            if (this.fontResources == null)
            {
                this.fontResources = new HashMap();
            }
            else
            {
                return;
            }
            object value = this.formDictionary.get("/DR");
            Map dictionary;
            if (value is Map)
            {
                dictionary = (Map)value;
            }
            else
            {
                if (!(value is PDFObjRef))
                {
                    return;
                }
                PDFObj obj = cb.getObj((PDFObjRef)value, false);
                if (obj == null)
                {
                    return;
                }
                dictionary = obj.getDictionary();
            }
            Map map = (Map)dictionary.get("/Font");
            if (map != null)
            {
                this.fontResources = map;
            }
		}

		/// <summary>
		/// Rebuilds the normal appearance stream of a text field so it shows text. Existing stream
		/// content is kept around a new BT…ET block; a field with no usable stream gets a new Form
		/// XObject sized from its /Rect. Font and size come from the old content and /DA, the box
		/// from the largest rectangle the old content draws, and the stream is added to
		/// updatedObjects.
		/// </summary>
		private void UpdateTextAppearance(AcroTextField field, string text, com.fenbebex.util.Counter idCounter, HashSet updatedObjects)
		{
            PDFObj pDFObj = field.GetDictionary();
            // The page is used only to rotate the field rectangle.
            AbstractPage page = this.callback.findPageWithAnnotation(pDFObj);
            PDFObj pDFObj2 = this.GetAppearanceObject(field);
            string value = null;
            if (pDFObj2 != null)
            {
                object content = pDFObj2.getContent();
                // Only ExposedByteArrayOutputStream content is read; anything else counts as no
                // appearance, so a new stream is built.
                if (content == null || !(content is com.fenbebex.io.ExposedByteArrayOutputStream))
                {
                    if (debugEnabled)
                    {
                        log.debug("No stream data in appearance object [" + pDFObj2.getKeyedString() + "] for field [" + field.getName() + "] (" + this.callback.getName() + ")");
                    }
				}
				else
				{
					value = ((com.fenbebex.io.ExposedByteArrayOutputStream)content).toString();
				}
			}
			if (value == null)
			{
				PDFObj.InitializeStatics();
				// The id comes from the shared counter so each new stream gets a fresh number.
				pDFObj2 = new PDFObj(idCounter.nextInt(), 0, true);
				pDFObj2.setDictEntry("/Type", "/XObject");
				pDFObj2.setDictEntry("/Subtype", "/Form");
				pDFObj2.setDictEntry("/FormType", new Integer(1));
				float[] array = new float[4];
			    object dictEntry = pDFObj.getDictEntry("/Rect");
				if (dictEntry != null && (dictEntry is List) && ((List)dictEntry).size() == 4)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        array[i] = ((Number)((List)dictEntry).get(i)).floatValue();
                    }
                    // Without a page the /Rect is used unrotated and no /Matrix is written.
                    if (page == null)
                    {
                        log.warn("Could not find page where text form field [" + field.getFullName() + "] lays; updating appearance may be compromised (" + this.callback.getName() + ")");
                    }
                    else
                    {
                        // The corners are rotated into the page's upright frame, and /Matrix holds
                        // the matching de-rotation.
                        SimplePointImpl lowerLeft = new SimplePointImpl(array[0], array[1]);
                        SimplePointImpl upperRight = new SimplePointImpl(array[2], array[3]);
                        page.getRotator().rotate(lowerLeft, page.getPageWidth(), page.getPageHeight());
                        page.getRotator().rotate(upperRight, page.getPageWidth(), page.getPageHeight());
                        array[0] = lowerLeft.xpos();
                        array[1] = lowerLeft.ypos();
                        array[2] = upperRight.xpos();
                        array[3] = upperRight.ypos();
                        pDFObj2.setDictEntry("/Matrix", page.getRotator().getDeRotationMatrix());
                    }
                }
                else
                {
                    log.warn("Could not update appearance stream for text field [" + field.getFullName() + "]; invalid annotation /Rect in field object (" + this.callback.getName() + ")");
                    return;
                }
                // The box starts at the origin, and abs keeps width and height positive whatever
                // corner order /Rect uses. Example: /Rect [100 700 300 720] on an unrotated page
                // gives [0 0 200 20].
                object[] bbox = new object[]
                {
                    new Float(0f),
                    new Float(0f),
                    new Float(Math.abs(array[2] - array[0])),
                    new Float(Math.abs(array[3] - array[1]))
                };
                List list = Arrays.asList(bbox);
                pDFObj2.setDictEntry("/BBox", list);
                HashMap hashMap = new HashMap();
                PDFObjRef.InitializeStatics();
                hashMap.put("/N", new PDFObjRef(pDFObj2.getId(), pDFObj2.getGenNum()));
                // The new /AP replaces any old one and holds only /N.
                pDFObj.setDictEntry("/AP", hashMap);
                // Empty old content, so the later steps treat the new stream as blank.
                value = "";
            }
			// A field without /DA falls back to the form-wide default.
			object appearanceString = pDFObj.getDictEntry("/DA");
			if (appearanceString == null)
			{
				appearanceString = this.formDictionary.get("/DA");
			}
			string value2 = "";
			if (appearanceString != null && appearanceString is string)
			{
				value2 = (string)appearanceString;
			}
			// The old stream is placed before /DA so its font choice is seen first in the scan.
			string combined = value + " " + value2;
			Matcher matcher = fontSelectPattern.matcher(CharSequence.Cast(combined));
			float num = 0f;
			string value3 = null;
			// The last font with a positive size wins; a size of 0 gives its name only while no
			// positive size has been seen. Example: old content "/Helv 10 Tf" with /DA "/Cour 0
			// Tf" yields /Helv at 10.
			while (matcher.find())
			{
				float num2 = Float.parseFloat(matcher.group(2));
				if (num2 > 0f)
				{
					num = num2;
					value3 = matcher.group(1);
				}
				else
				{
					if (num == 0f)
					{
						value3 = matcher.group(1);
					}
				}
			}
			FontMapping fontMapping = null;
			// A copy of the font dictionary becomes the stream's resources so the font it selects
			// can be found.
			if (value3 != null && this.fontResources.size() > 0)
			{
				HashMap map = new HashMap();
				map.put("/Font", new HashMap(this.fontResources));
				pDFObj2.setDictEntry("/Resources", map);
				object fontEntry = this.fontResources.get(value3);
				if (fontEntry != null)
				{
					fontMapping = this.callback.getFont(value3, fontEntry);
				}
				if (fontMapping == null && debugEnabled)
				{
					log.debug("Could not use specified font name " + value3 + " for appearance for text field [" + field.getFullName() + "]; no mapping for it in form font resources. Falling back to default font.");
				}
			}
			// Also reached when no font name was found or the form has no fonts; Helvetica is used
			// then.
			if (fontMapping == null)
			{
				log.warn("Could not find any default or existing font to use for text field [" + field.getFullName() + "]; its new appearance may be compromised (" + this.callback.getName() + ")");
				fontMapping = FontMapping.buildStandardFont("/Helvetica", this.callback.getName());
			}
			object dictEntry2 = pDFObj2.getDictEntry("/BBox");
			float[] array2 = new float[4];
			if (dictEntry2 != null && dictEntry2 is List && ((List)dictEntry2).size() == 4)
            {
                for (int i2 = 0; i2 < 4; i2++)
                {
                    array2[i2] = ((Number)((List)dictEntry2).get(i2)).floatValue();
                }
            }
            else
            {
                log.warn("Could not update appearance of text field [" + field.getName() + "]; invalid BBox in appearance object (" + this.callback.getName() + ")");
                return;
            }
            // The old content may draw a larger rectangle than the box; the result is passed to
            // AppearanceWriter, which reads it as [x y width height].
            array2 = FindLargestRect(value, array2);
			if (num == 0f)
			{
				// Size 0 means automatic: multiline fields use 11, single-line fields take 80% of
				// the height cut to a whole number. Example: height 20 gives 16.
				num = (!field.isMultiline()) ? (int)(array2[3] * 0.8f) : 11f;
			}
			object dictEntry3 = pDFObj.getDictEntry("/Q");
			// /Q is 0 for left, 1 centred, 2 right; a missing or non-numeric entry gives left.
			int num3 = 0;
			if (dictEntry3 != null && dictEntry3 is Number)
			{
				num3 = ((Number)dictEntry3).intValue();
			}
			StringBuffer stringBuffer = new StringBuffer(String.instancehelper_length(value) * 2);
			(new AppearanceWriter(text, array2, num, field.isMultiline(), num3, fontMapping)).WriteTo(stringBuffer);
			// Text from the first standalone BT or ET to the end of the last one is replaced by
			// the new block, and with no match the old content goes in front of it. Example: "q …
			// Q BT … ET EMC" keeps the q … Q and EMC parts. A BT or ET at the very start or end of
			// the content has no whitespace on that side and is not matched.
			matcher = textBlockPattern.matcher(CharSequence.Cast(value));
			int num4 = -1;
			int num5 = -1;
			while (matcher.find())
			{
				if (num4 == -1)
				{
					num4 = matcher.start();
				}
				num5 = matcher.end();
			}
			if (num4 > -1)
			{
				stringBuffer.insert(0, String.instancehelper_substring(value, 0, num4));
				stringBuffer.append(String.instancehelper_substring(value, num5));
			}
			else
			{
				stringBuffer.insert(0, value);
			}
			// The content is now stored as plain bytes, so an old /Filter would misdescribe it;
			// /Length is set to the character count of the new content.
			pDFObj2.getDictionary().remove("/Filter");
			pDFObj2.setDictEntry("/Length", new Integer(stringBuffer.length()));
			pDFObj2.setContent(String.instancehelper_getBytes(stringBuffer.toString()));
			updatedObjects.add(pDFObj2);
		}

		/// <summary>
		/// Returns the stream behind /AP /N, or null when /AP or /N is missing; /AP may be a direct
		/// dictionary or resolve to an object.
		/// </summary>
		private PDFObj GetAppearanceObject(AcroTextField field)
		{
			object obj = this.callback.resolveObject(field.GetDictionary().getDictEntry("/AP"));
			Map dictionary;
			if (obj is Map)
			{
				dictionary = (Map)obj;
			}
			else
			{
				if (!(obj is PDFObj))
				{
					if (debugEnabled)
					{
						log.debug("No /AP entry in text field [" + field.getName() + "] (" + this.callback.getName() + ")");
					}
					return null;
				}
				dictionary = ((PDFObj)obj).getDictionary();
			}
			PDFObjRef pDFObjRef = (PDFObjRef)dictionary.get("/N");
			if (pDFObjRef == null)
			{
				if (debugEnabled)
				{
					log.debug("No /N reference in text field [" + field.getName() + "] (" + this.callback.getName() + ")");
				}
				return null;
			}
			return this.callback.getObjStream(pDFObjRef);
		}

		/// <summary>
		/// Returns bbox unless the content draws a rectangle of larger area; each "x y w h re"
		/// match counts. The area of bbox uses entries 2 and 3, which for a box from the origin are
		/// its width and height. Only unsigned numbers match. Example: bbox [0 0 200 20] has area
		/// 4000, so "1 1 198 18 re" keeps it and "0 0 210 22 re" replaces it.
		/// </summary>
		private static float[] FindLargestRect(string content, float[] bbox)
		{
			float[] array = bbox;
			float num = (float)(array[2] * array[3]);
			float[] array2 = new float[4];
			Matcher matcher = rectPattern.matcher(CharSequence.Cast(content));
			while (matcher.find())
			{
				for (int i = 0; i < 4; i++)
				{
					array2[i] = Float.parseFloat(matcher.group(i + 1));
				}
				if ((float)(array2[2] * array2[3]) > num)
				{
					num = (float)(array2[2] * array2[3]);
					// Cloned because array2 is refilled on the next match.
					array = (float[])array2.Clone();
				}
			}
			return array;
		}

		/// <summary>
		/// Follows a reference to its stream content; never returns null, giving an empty array for
		/// null data or data of another type.
		/// </summary>
		private byte[] GetXfaBytes(object data)
		{
			if (data is PDFObjRef)
			{
				data = this.callback.getObjStream((PDFObjRef)data).getContent();
			}
			if (data is ByteArrayOutputStream)
			{
				return ((ByteArrayOutputStream)data).toByteArray();
			}
			if (debugEnabled)
			{
				log.debug("Unrecognized class of XFA byte data. Skipping " + data);
			}
			return new byte[0];
		}

		/// <summary>
		/// The first field per full name wins; a duplicate is dropped and false returned, which
		/// LoadField uses to decide whether a parent stands in.
		/// </summary>
		private bool AddField(FormFieldBase field)
		{
            if (this.fieldsByName.containsKey(field.getFullName()))
            {
                return false;
            }
            this.fieldsByName.put(field.getFullName(), field);
            this.fields.add(field);
            return true;
		}

		/// <summary>
		/// Lists, in load order, the fields whose hasValueChanged is true; the list is empty, never
		/// null, when nothing changed.
		/// </summary>
		private List GetChangedFields()
		{
            LinkedList linkedList = new LinkedList();
            int num = 0;
            int num2 = this.fields.size();
            while (num < num2)
            {
                if (((AcroFormField)this.fields.get(num)).hasValueChanged())
                {
                    linkedList.add(this.fields.get(num));
                }
                num++;
            }
            return linkedList;
		}

		/// <summary>
		/// Iterates the live field list in load order.
		/// </summary>
		public Iterator iterator()
		{
			return new FieldIterator(this);
		}

		/// <summary>
		/// The order matters: fields must be loaded before the alteration pass iterates them, and
		/// XFA packets are indexed last. A missing /Fields array raises IOException.
		/// </summary>
		public AcroFormImpl(Map formDict, PDFTextStreamCallback cb)
		{
			this.fieldsByName = new HashMap();
			this.fields = new ArrayList();
			this.XfaBuffer = new ByteArrayOutputStream();
			this.formDictionary = formDict;
			this.callback = cb;
			Integer sigFlags = (Integer)cb.resolveObject(formDict.get("/SigFlags"));
			// Bit 1 of /SigFlags marks that the document holds signatures.
			this.hasSignatures = sigFlags != null && IsBitSet(sigFlags.intValue(), 1);
			List rootFields = (List)cb.resolveObject(formDict.get("/Fields"));
			if (rootFields == null)
			{
				throw new IOException("Could not retrieve array of root field references (" + cb.getName() + ')');
			}
			int index = 0;
			int count = rootFields.size();
			while (index < count)
			{
				if (rootFields.get(index) == null)
				{
					if (debugEnabled)
					{
						log.debug("Null root form field reference encountered, skipping (" + cb.getName() + ')');
					}
				}
				else if (rootFields.get(index) is PDFObjRef)
				{
					// The result is ignored; a root that fails just adds no field.
					this.LoadField((PDFObjRef)rootFields.get(index), null, cb);
				}
				else if (debugEnabled)
				{
					log.debug("Invalid child form field reference encountered, skipping [" + Object.instancehelper_getClass(rootFields.get(index)).getName() + "] (" + cb.getName() + ')');
				}
				index++;
			}
			if (cb.mungeStrings())
			{
				Iterator fieldIterator = this.iterator();
				while (fieldIterator.hasNext())
				{
					MungeFieldValue((FormFieldBase)fieldIterator.next(), cb);
				}
			}
			// Skips the first name/value pair and stops before the last, so only pairs in between
			// are indexed. Example: [a r1 b r2 c r3 d r4] records b and c. Pairs whose name is not
			// a string or whose value is not a reference are skipped.
			List xfaList = this.GetXfaList();
			if (xfaList != null)
			{
				this.xfaPackets = new HashMap();
				ListIterator listIterator = xfaList.listIterator();
				if (listIterator.hasNext())
				{
					listIterator.next();
				}
				if (listIterator.hasNext())
				{
					listIterator.next();
				}
				while (listIterator.hasNext())
				{
					object packetName = listIterator.next();
					if (listIterator.hasNext())
					{
						object packetRef = listIterator.next();
						if (!listIterator.hasNext())
						{
							// Breaking when nothing follows the value is what leaves out the last
							// pair.
							break;
						}
						if (packetName is string && packetRef is PDFObjRef)
						{
							this.xfaPackets.put(packetName, packetRef);
						}
						else if (debugEnabled)
						{
							log.debug("Invalid XFA List classes, skipping " + packetName + " in (" + cb.getName() + ")");
						}
					}
					else if (debugEnabled)
					{
						log.debug("Encountered key with no value in XFA List, skipping " + packetName + " in (" + cb.getName() + ")");
					}
				}
			}
		}

		/// <summary>
		/// Checks for changes before opening the file, so no file is created or truncated when
		/// nothing changed. The stream is flushed and closed even when writing throws.
		/// </summary>
		public bool writeUpdatedDocument(File file)
		{
            List list = this.GetChangedFields();
            if (list == null || list.size() == 0)
            {
                return false;
            }
            BufferedOutputStream bufferedOutputStream = new BufferedOutputStream(new FileOutputStream(file));
            bool result;
            try
            {
                result = this.WriteDocument(bufferedOutputStream, list);
            }
            finally
            {
                if (bufferedOutputStream != null)
                {
                    bufferedOutputStream.flush();
                    bufferedOutputStream.close();
                }
            }
            return result;
		}

		/// <summary>
		/// Leaves output open, and returns false without writing when nothing changed.
		/// </summary>
		public bool writeUpdatedDocument(OutputStream output)
		{
			return this.WriteDocument(output, this.GetChangedFields());
		}

		/// <summary>
		/// An empty set when there is no XFA array; otherwise the live key set, in HashMap order.
		/// </summary>
		public Set getXFAPacketNames()
		{
			if (this.xfaPackets == null)
			{
				return Collections.emptySet();
			}
			return this.xfaPackets.keySet();
		}

		/// <summary>
		/// Null for an unknown name or when /XFA is not an array; only names indexed by the
		/// constructor are found.
		/// </summary>
		public byte[] getXFAPacketContents(string packetName)
		{
			if (this.xfaPackets == null || !this.xfaPackets.containsKey(packetName))
			{
				return null;
			}
			return this.GetXfaBytes(this.xfaPackets.get(packetName));
		}

		/// <summary>
		/// Without packets the whole /XFA value goes through GetXfaBytes, giving an empty array
		/// when it is absent. With packets every value of the array, including the first and last
		/// pairs the constructor skipped, is appended in order. Only ExposedByteArrayOutputStream
		/// content is taken; other types are skipped.
		/// </summary>
		public byte[] getXFAContents()
		{
			if (this.xfaPackets == null)
			{
				return this.GetXfaBytes(this.formDictionary.get("/XFA"));
			}
			List list = this.GetXfaList();
			this.XfaBuffer.reset();
			ListIterator listIterator = list.listIterator();
			while (listIterator.hasNext())
			{
				listIterator.next();
				if (!listIterator.hasNext())
				{
					break;
				}
				object obj = listIterator.next();
				if (obj is PDFObjRef)
				{
					obj = this.callback.getObjStream((PDFObjRef)obj).getContent();
				}
				if (obj is com.fenbebex.io.ExposedByteArrayOutputStream)
				{
					com.fenbebex.io.ExposedByteArrayOutputStream xmlData = (com.fenbebex.io.ExposedByteArrayOutputStream)obj;
					this.XfaBuffer.write(xmlData.getBytes(), 0, xmlData.size());
				}
				else
				{
					if (debugEnabled)
					{
						log.debug("Encountered unrecognized class of XML Data. Skipping XML contents of " + obj);
					}
				}
			}
			return this.XfaBuffer.toByteArray();
		}

		/// <summary>
		/// Looks up by full name; null when no field has that name.
		/// </summary>
		public FormField getField(string name)
		{
			return (FormField)this.fieldsByName.get(name);
		}

		/// <summary>
		/// Names come in HashMap order, not load order.
		/// </summary>
		public Enumeration getFieldNames()
		{
			return new FieldNameEnumeration(this);
		}

		static AcroFormImpl()
		{
            RandomSource = new Random();
            log = LoggingRegistry.getLog(ClassLiteral<AcroFormImpl>.Value);
            debugEnabled = log.isDebugEnabled();
            defaultMatrix = new object[]
            {
                new Integer(1),
                new Integer(0),
                new Integer(0),
                new Integer(1),
                new Integer(0),
                new Integer(0)
            };
            // Matches a BT or ET operator standing alone between whitespace.
            textBlockPattern = Pattern.compile("[\\s\\n\\r]+(?:BT|ET)[\\s\\n\\r]+");
            // Captures the font resource name and the size before a Tf operator.
            fontSelectPattern = Pattern.compile("(/[^\\s\\n\\r]+)[\\s\\n\\r]+(\\d*\\.\\d+|\\d+)[\\s\\n\\r]+Tf");
            // Captures four unsigned numbers before an re operator.
            rectPattern = Pattern.compile("(\\d*\\.\\d+|\\d+)[\\s\\n\\r]+(\\d*\\.\\d+|\\d+)[\\s\\n\\r]+(\\d*\\.\\d+|\\d+)[\\s\\n\\r]+(\\d*\\.\\d+|\\d+)[\\s\\n\\r]+re");
		}

		/// <summary>
		/// Walks the registered fields in load order. remove() is not supported.
		/// </summary>
		private sealed class FieldIterator : Object, Iterator
		{
			/// <summary>
			/// The form's live list, so fields added after creation are also seen.
			/// </summary>
			private readonly ArrayList fieldList;

			private int index;

			internal FieldIterator(AcroFormImpl form)
			{
				this.fieldList = GetFieldList(form);
			}

			public bool hasNext()
			{
				return this.index < this.fieldList.size();
			}

			/// <summary>
			/// Throws NoSuchElementException past the end, as Iterator requires.
			/// </summary>
			public object next()
			{
				if (this.index >= this.fieldList.size())
				{
					throw new NoSuchElementException();
				}
				return this.fieldList.get(this.index++);
			}
		}

		/// <summary>
		/// Hands out the full names the fields are registered under.
		/// </summary>
		private sealed class FieldNameEnumeration : Object, Enumeration
		{
			private readonly Iterator names;

			internal FieldNameEnumeration(AcroFormImpl form)
			{
				// Walks the live key set of the name map.
				this.names = GetFieldsByName(form).keySet().iterator();
			}

			public bool hasMoreElements()
			{
				return this.names.hasNext();
			}

			public object nextElement()
			{
				return this.names.next();
			}
		}

		/// <summary>
		/// Writes the BT…ET block of a text field's appearance. The box is [x y width height];
		/// text starts 2 points inside it and each line is placed left, centred or right by the
		/// quadding (/Q 0, 1, 2). A single line is centred vertically; multiline text is wrapped at
		/// spaces and runs down from the top, one font size per line. Characters are written as
		/// the codes the font maps to them, and measured with the font's widths.
		/// </summary>
		private sealed class AppearanceWriter : Object
		{
			private const float Padding = 2f;

			private readonly string text;

			private readonly float[] box;

			private readonly float fontSize;

			private readonly bool multiline;

			private readonly int quadding;

			private readonly FontMapping font;

			private HashMap codesByChar;

			internal AppearanceWriter(string text, float[] box, float fontSize, bool multiline, int quadding, FontMapping font)
			{
				// Null text is written as an empty line.
				this.text = text == null ? "" : text;
				this.box = box;
				this.fontSize = fontSize;
				this.multiline = multiline;
				this.quadding = quadding;
				this.font = font;
			}

			internal void WriteTo(StringBuffer output)
			{
				// Room left after padding on both sides. Example: width 100 leaves 96.
				float available = this.box[2] - 2f * Padding;
				ArrayList lines = new ArrayList();
				if (this.multiline)
				{
					this.WrapLines(available, lines);
				}
				else
				{
					// Single-line fields show line breaks as spaces; \r\n becomes one space.
					lines.add(this.text.Replace("\r\n", " ").Replace('\r', ' ').Replace('\n', ' '));
				}
				output.append("\nBT\n").append(this.GetFontName()).append(' ').append(Format(this.fontSize)).append(" Tf\n");
				float y;
				if (this.multiline)
				{
					// The first baseline sits one font size below the top padding and each line
					// one size lower. Example: box [0 0 200 100] at size 11 gives baselines 87,
					// 76, 65. Lines are written even when they fall below the box.
					y = this.box[1] + this.box[3] - Padding - this.fontSize;
				}
				else
				{
					// Centres a line one size high and lifts the baseline by the descent. Example:
					// box [0 0 100 20], size 12, descent 0.2 gives y = (20 - 12) / 2 + 2.4 = 6.4.
					y = this.box[1] + (this.box[3] - this.fontSize) / 2f + this.GetDescent();
				}
				for (int i = 0; i < lines.size(); i++)
				{
					string line = (string)lines.get(i);
					float x = this.box[0] + Padding;
					if (this.quadding == 1)
					{
						x += (available - this.Measure(line)) / 2f;
					}
					else if (this.quadding == 2)
					{
						x += available - this.Measure(line);
					}
					// An unscaled text matrix that places the line at (x, y).
					output.append("1 0 0 1 ").append(Format(x)).append(' ').append(Format(y)).append(" Tm\n(");
					this.AppendCodes(line, output);
					output.append(") Tj\n");
					y -= this.fontSize;
				}
				output.append("ET\n");
			}

			/// <summary>
			/// Each line break starts a new line; a line longer than the room breaks at the last
			/// space that fits. A single word wider than the room keeps a line of its own.
			/// </summary>
			private void WrapLines(float available, ArrayList lines)
			{
				// \r\n and lone \r become \n before splitting, and an empty paragraph still yields
				// one empty line.
				string[] paragraphs = this.text.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
				foreach (string paragraph in paragraphs)
				{
					string line = null;
					foreach (string word in paragraph.Split(' '))
					{
						string candidate = line == null ? word : line + " " + word;
						// The first word of a line is taken whatever its width. Example: "aa bb
						// cc" with room for "aa bb" only gives "aa bb" and "cc". Consecutive
						// spaces give empty words, which keep their spaces.
						if (line != null && this.Measure(candidate) > available)
						{
							lines.add(line);
							candidate = word;
						}
						line = candidate;
					}
					lines.add(line);
				}
			}

			/// <summary>
			/// The font's resource name, which leads its id ("/Helv @ obj(7,0)"); a PDF name holds
			/// no space.
			/// </summary>
			private string GetFontName()
			{
				string id = this.font.getPdfFontId();
				int space = id.IndexOf(' ');
				return space < 0 ? id : id.Substring(0, space);
			}

			/// <summary>
			/// How far the baseline sits above the bottom of the glyphs, in points.
			/// </summary>
			private float GetDescent()
			{
				// abs makes a negative descent count the same as a positive one.
				return Math.abs(this.font.getDescent()) * this.fontSize;
			}

			/// <summary>
			/// Sums the font's widths, taken as fractions of the size, and scales by fontSize; -1
			/// means no width, so the default width is used. Example: widths 0.5 and 0.25 at size
			/// 12 give 9.
			/// </summary>
			private float Measure(string line)
			{
				float width = 0f;
				for (int i = 0; i < line.Length; i++)
				{
					int code = this.GetCode(line[i]);
					float charWidth = this.font.getCharWidth(code);
					if (charWidth == -1f)
					{
						charWidth = this.font.getDefaultCharWidth();
					}
					width += charWidth;
				}
				return width * this.fontSize;
			}

			/// <summary>
			/// Codes are looked up in the font's own code-to-text mapping; a character it lacks is
			/// written as itself when it fits in a byte, else as '?'.
			/// </summary>
			private int GetCode(char c)
			{
				if (this.codesByChar == null)
				{
					this.codesByChar = new HashMap();
					// The reverse map is built once from codes 0 to 255; only single-character
					// sequences count, and the lowest code wins when several map to one character.
					for (int code = 0; code < 256; code++)
					{
						CharacterSeq seq = this.font.getCharacterSeqForCode(code);
						if (seq != null && seq.seqLength == 1 && !this.codesByChar.containsKey(Character.valueOf(seq.sequence[0])))
						{
							this.codesByChar.put(Character.valueOf(seq.sequence[0]), new Integer(code));
						}
					}
				}
				Integer found = (Integer)this.codesByChar.get(Character.valueOf(c));
				if (found != null)
				{
					return found.intValue();
				}
				return c < 256 ? c : '?';
			}

			/// <summary>
			/// Writes a PDF literal string body: ( ) and \ get a backslash, and codes outside
			/// 32–126 become three octal digits. Example: code 233 becomes \351. GetCode never
			/// returns more than 255, so three digits always suffice.
			/// </summary>
			private void AppendCodes(string line, StringBuffer output)
			{
				for (int i = 0; i < line.Length; i++)
				{
					int code = this.GetCode(line[i]);
					if (code == '(' || code == ')' || code == '\\')
					{
						output.append('\\').append((char)code);
					}
					else if (code < 32 || code > 126)
					{
						output.append('\\').append((char)('0' + (code >> 6 & 3))).append((char)('0' + (code >> 3 & 7))).append((char)('0' + (code & 7)));
					}
					else
					{
						output.append((char)code);
					}
				}
			}

			/// <summary>
			/// Invariant culture keeps '.' as the decimal mark in any locale; at most three
			/// decimals are kept and trailing zeros dropped, so 12 gives "12" and 6.4 gives "6.4".
			/// </summary>
			private static string Format(float value)
			{
				return ((double)value).ToString("0.###", System.Globalization.CultureInfo.InvariantCulture);
			}
		}
	}
}
