using java.util;

namespace com.fenbebex.pdf
{
	/// <summary>
	/// A parsed indirect object: its dictionary (for dictionaries and streams), its content (any
	/// other value, or stream data handed to it), the page-tree children and the resources.
	/// </summary>
	public class PDFObj : PDFObjRef
	{
		private Map dictionary;

		private object content;

		private PDFObj parent;

		private ArrayList children;

		private Resources resources;

		public PDFObj(int id, int genNum)
			: base(id, genNum)
		{
		}

		public PDFObj(int id, int genNum, bool withDictionary)
			: base(id, genNum)
		{
			if (withDictionary)
			{
				dictionary = new HashMap();
			}
		}

		public static void InitializeStatics()
		{
		}

		public virtual object getDictEntry(object key)
		{
			return (dictionary == null) ? null : dictionary.get(key);
		}

		public virtual Map getDictionary()
		{
			return dictionary;
		}

		public virtual void setDictionary(Map dict)
		{
			dictionary = dict;
		}

		public virtual void setDictEntry(string key, object value)
		{
			if (dictionary == null)
			{
				dictionary = new HashMap();
			}
			dictionary.put(key, value);
		}

		public virtual object getContent()
		{
			return content;
		}

		public virtual void setContent(object value)
		{
			content = value;
		}

		/// <summary>
		/// True when the dictionary holds the key.
		/// </summary>
		public virtual bool HasDictEntry(string key)
		{
			return dictionary != null && dictionary.containsKey(key);
		}

		/// <summary>
		/// The entry for key here, else the nearest one up the parent chain (inheritable page
		/// attributes such as /Resources and /MediaBox).
		/// </summary>
		public virtual object GetInheritedDictEntry(object key)
		{
			for (PDFObj obj = this; obj != null; obj = obj.parent)
			{
				object value = obj.getDictEntry(key);
				if (value != null)
				{
					return value;
				}
			}
			return null;
		}

		public virtual void addChildObj(PDFObj child)
		{
			if (children == null)
			{
				children = new ArrayList();
			}
			children.add(child);
			child.parent = this;
		}

		public virtual void removeAllChildren()
		{
			if (children == null)
			{
				return;
			}
			for (int i = 0; i < children.size(); i++)
			{
				PDFObj child = (PDFObj)children.get(i);
				child.removeAllChildren();
				child.parent = null;
			}
			children.clear();
		}

		public virtual Resources getResources()
		{
			return resources;
		}

		public virtual void setResources(Resources res)
		{
			resources = res;
		}

		public virtual bool isFormXObject()
		{
			// /Type is optional on an XObject, so the /Subtype alone decides.
			return "/Form".Equals(getDictEntry("/Subtype"));
		}
	}
}
