/*
 * Holds the objects packed inside one compressed PDF object stream. The constructor reads the
 * object count from the stream dictionary's /N entry and rejects a missing or negative value.
 * ParseObjects must then be given the decoded stream data: it reads one header pair per object,
 * then the objects in the same order, filling both an ordered list and a map keyed by object
 * number. GetObject reads both collections.
 */
namespace com.fenbebex.pdf
{
	internal sealed class ObjectStream : java.lang.Object
	{
		public ObjectStream(PDFObj streamObject, string description)
		{
			this.objectsById = new java.util.HashMap();
			java.lang.Number count = (java.lang.Number)streamObject.getDictEntry("/N");
			if (count == null)
			{
				throw new java.io.IOException(new java.lang.StringBuilder().append("No object count specified for object stream [").append(streamObject.getKeyedString()).append("] (").append(description).append(')').toString());
			}
			this.objectCount = count.intValue();
			if (this.objectCount < 0)
			{
				throw new java.io.IOException(new java.lang.StringBuilder().append("Invalid object count [").append(this.objectCount).append("] for object stream [").append(streamObject.getKeyedString()).append("] (").append(description).append(')').toString());
			}
			this.objects = new java.util.ArrayList();
			this.description = description;
			this.streamObject = streamObject;
		}

		public void ParseObjects(com.fenbebex.io.BackupInputStream input, com.fenbebex.pdf.parser.ObjectParser parser)
		{
			// Decryption is switched off because the objects are read from stream data that has
			// already been decoded.
			parser.SetInput(input, null, true);
			parser.SetDecryptFilter(null);
			java.util.ArrayList objectNumbers = new java.util.ArrayList();
			for (int i = 0; i < this.objectCount; i++)
			{
				object value = parser.ReadTokenValue();
				if (value is java.lang.Number)
				{
					objectNumbers.add((java.lang.Number)value);
				}
				else
				{
					string message = new java.lang.StringBuilder().append("Invalid value type [").append(value).append("] in object stream [").append(this.streamObject.getKeyedString()).append("] (").append(this.description).append(')').toString();
					throw new java.text.ParseException(message, 0);
				}
				// The second number of each header pair (the byte offset, in the PDF format) is
				// discarded, because the objects are read one after another in header order.
				parser.ReadTokenValue();
			}
			try
			{
				for (int j = 0; j < this.objectCount; j++)
				{
					object content = parser.ReadNextObject();
					PDFObj.InitializeStatics();
					java.lang.Number objectNumber = (java.lang.Number)objectNumbers.get(j);
					// Generation 0 is used because objects stored in an object stream always have
					// generation 0 in the PDF format.
					PDFObj obj = new PDFObj(objectNumber.intValue(), 0);
					if (content is java.util.Map)
					{
						obj.setDictionary((java.util.Map)content);
					}
					else
					{
						obj.setContent(content);
					}
					this.objects.add(obj);
					this.objectsById.put(objectNumber, obj);
				}
			}
			catch (java.text.ParseException ex)
			{
				// A parse failure ends reading early but keeps the objects already added, so the
				// list can hold fewer than objectCount entries.
				if (ObjectStream.debugEnabled)
				{
					ObjectStream.Logger.debug(new java.lang.StringBuilder().append("Could not fully retrieve object stream [").append(this.streamObject.getKeyedString()).append("] (").append(this.description).append(')').toString(), ex);
				}
			}
		}

		public PDFObj GetObject(int objectId, int index)
		{
			// The index is used as a quick guess. For example, GetObject(12, 3) returns list entry
			// 3 if its id is 12. Otherwise it looks up 12 in the map, which gives null if that
			// object was never parsed.
			if (index >= 0 && index < this.objectCount && index < this.objects.size())
			{
				PDFObj obj = (PDFObj)this.objects.get(index);
				if (obj.getId() == objectId)
				{
					return obj;
				}
			}
			return (PDFObj)this.objectsById.get(new java.lang.Integer(objectId));
		}

		public override string toString()
		{
			return new java.lang.StringBuilder().append("ObjectStream[").append(this.objectCount).append(", ").append(this.streamObject).append(']').toString();
		}

		static ObjectStream()
		{
			ObjectStream.Logger = com.fenbebex.util.logging.LoggingRegistry.getLog(ikvm.@internal.ClassLiteral<ObjectStream>.Value);
			// Checked once, so later parse failures skip building the log message when debug
			// output is off.
			ObjectStream.debugEnabled = ObjectStream.Logger.isDebugEnabled();
		}

		public static void Initialize()
		{
		}

		internal static readonly com.fenbebex.util.logging.Log Logger;

		private static readonly bool debugEnabled;

		private readonly string description;

		private PDFObj streamObject;

		private readonly int objectCount;

		private readonly java.util.ArrayList objects;

		private readonly java.util.HashMap objectsById;
	}

}
