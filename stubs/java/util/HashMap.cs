// Replaces the Java class library (java.util.HashMap, IdentityHashMap, Properties) for the converted code, over a .NET dictionary.
namespace java.util
{
	public class HashMap : java.lang.Object, Map
	{
		private static readonly object NullKey = new object();

		private readonly System.Collections.Generic.Dictionary<object, object> table;

		public HashMap() : this(System.Collections.Generic.EqualityComparer<object>.Default) { }

		public HashMap(Map m) : this(System.Collections.Generic.EqualityComparer<object>.Default) { putAll(m); }

		internal HashMap(System.Collections.Generic.IEqualityComparer<object> comparer)
		{
			table = new System.Collections.Generic.Dictionary<object, object>(comparer);
		}

		private static object Mask(object key) { return key ?? NullKey; }

		private static object Unmask(object key) { return key == NullKey ? null : key; }

		public virtual int size() { return table.Count; }

		public virtual object get(object key)
		{
			object v;
			return table.TryGetValue(Mask(key), out v) ? v : null;
		}

		public virtual object put(object key, object value)
		{
			object old;
			table.TryGetValue(Mask(key), out old);
			table[Mask(key)] = value;
			return old;
		}

		public virtual object remove(object key)
		{
			object old;
			return table.Remove(Mask(key), out old) ? old : null;
		}

		public virtual bool containsKey(object key) { return table.ContainsKey(Mask(key)); }

		public virtual void putAll(Map m)
		{
			for (Iterator it = m.entrySet().iterator(); it.hasNext();)
			{
				Map.Entry e = (Map.Entry)it.next();
				put(e.getKey(), e.getValue());
			}
		}

		public virtual void clear() { table.Clear(); }

		public virtual Set keySet() { return new View(this, 0); }

		public virtual Collection values() { return new View(this, 1); }

		public virtual Set entrySet() { return new View(this, 2); }

		public override bool equals(object obj)
		{
			if (obj == this) return true;
			Map other = obj as Map;
			if (other == null || other.size() != size()) return false;
			foreach (System.Collections.Generic.KeyValuePair<object, object> kv in table)
			{
				object key = Unmask(kv.Key);
				if (!AbstractCollection.Eq(kv.Value, other.get(key)) || (kv.Value == null && !other.containsKey(key))) return false;
			}
			return true;
		}

		public override int hashCode()
		{
			int h = 0;
			foreach (System.Collections.Generic.KeyValuePair<object, object> kv in table)
				h += AbstractCollection.Hash(Unmask(kv.Key)) ^ AbstractCollection.Hash(kv.Value);
			return h;
		}

		public override string toString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder("{");
			foreach (System.Collections.Generic.KeyValuePair<object, object> kv in table)
			{
				if (sb.Length > 1) sb.Append(", ");
				object key = Unmask(kv.Key);
				sb.Append(key == this ? "(this Map)" : AbstractCollection.Str(key)).Append('=');
				sb.Append(kv.Value == this ? "(this Map)" : AbstractCollection.Str(kv.Value));
			}
			return sb.Append('}').ToString();
		}

		// keySet (kind 0), values (1) and entrySet (2): live views; iterators walk a snapshot of the keys
		// taken when they start, and their remove removes that key from the map.
		private sealed class View : AbstractCollection, Set
		{
			private readonly HashMap map;
			private readonly int kind;

			internal View(HashMap map, int kind) { this.map = map; this.kind = kind; }

			public override int size() { return map.size(); }

			public override bool contains(object o)
			{
				if (kind == 0) return map.containsKey(o);
				return base.contains(o);
			}

			public override bool remove(object o)
			{
				if (kind != 0) return base.remove(o);
				if (!map.containsKey(o)) return false;
				map.remove(o);
				return true;
			}

			public override void clear() { map.clear(); }

			/// <summary>
			/// Because iterators walk a key snapshot, changing the map meanwhile never throws
			/// ConcurrentModificationException as it does in Java; a key removed after the snapshot
			/// is still returned, with null as its value in the values and entry views.
			/// </summary>
			public override Iterator iterator()
			{
				object[] keys = new object[map.table.Count];
				map.table.Keys.CopyTo(keys, 0);
				return new Itr(this, keys);
			}

			private sealed class Itr : java.lang.Object, Iterator
			{
				private readonly View view;
				private readonly object[] keys;
				private int pos;
				private bool canRemove;

				internal Itr(View view, object[] keys) { this.view = view; this.keys = keys; }

				public bool hasNext() { return pos < keys.Length; }

				public object next()
				{
					if (pos >= keys.Length) throw new NoSuchElementException();
					canRemove = true;
					object key = Unmask(keys[pos++]);
					if (view.kind == 0) return key;
					object value = view.map.get(key);
					return view.kind == 1 ? value : new MapEntry(view.map, key, value);
				}

				public void remove()
				{
					if (!canRemove) throw new java.lang.IllegalStateException();
					canRemove = false;
					view.map.remove(Unmask(keys[pos - 1]));
				}
			}
		}

		private sealed class MapEntry : java.lang.Object, Map.Entry
		{
			private readonly HashMap map;
			private readonly object key;
			private object value;

			internal MapEntry(HashMap map, object key, object value) { this.map = map; this.key = key; this.value = value; }

			public object getKey() { return key; }

			/// <summary>
			/// Returns the value read when the iterator reached this entry; a later put for the
			/// same key is not seen here, whereas Java's HashMap entry reflects it.
			/// </summary>
			public object getValue() { return value; }

			public object setValue(object value)
			{
				object old = this.value;
				this.value = value;
				map.put(key, value);
				return old;
			}

			public override bool equals(object obj)
			{
				Map.Entry e = obj as Map.Entry;
				return e != null && AbstractCollection.Eq(key, e.getKey()) && AbstractCollection.Eq(value, e.getValue());
			}

			public override int hashCode() { return AbstractCollection.Hash(key) ^ AbstractCollection.Hash(value); }

			public override string toString() { return AbstractCollection.Str(key) + "=" + AbstractCollection.Str(value); }
		}
	}

	public class IdentityHashMap : HashMap
	{
		public IdentityHashMap() : base(System.Collections.Generic.ReferenceEqualityComparer.Instance) { }
	}

	/// <summary>
	/// Not synchronized, unlike Java's Properties, which extends Hashtable.
	/// </summary>
	public class Properties : HashMap
	{
		public Properties() { }

		protected Properties(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) { }

		// Like Hashtable, refuses null keys and values.
		public override object put(object key, object value)
		{
			if (key == null || value == null) throw new java.lang.NullPointerException();
			return base.put(key, value);
		}

		public virtual string getProperty(string key) { return get(key) as string; }

		public virtual string getProperty(string key, string defaultValue) { return getProperty(key) ?? defaultValue; }

		// Reads the key=value text format (ISO 8859-1, with \ escapes and continuation lines).
		public virtual void load(java.io.InputStream input)
		{
			System.Text.StringBuilder text = new System.Text.StringBuilder();
			for (int b; (b = input.read()) != -1;) text.Append((char)b);
			string[] lines = text.ToString().Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
			for (int i = 0; i < lines.Length; i++)
			{
				string line = lines[i].TrimStart(' ', '\t', '\f');
				if (line.Length == 0 || line[0] == '#' || line[0] == '!') continue;
				while (EndsWithContinuation(line) && i + 1 < lines.Length)
					line = line.Substring(0, line.Length - 1) + lines[++i].TrimStart(' ', '\t', '\f');
				if (EndsWithContinuation(line)) line = line.Substring(0, line.Length - 1);
				int k = 0;
				System.Text.StringBuilder key = new System.Text.StringBuilder();
				for (; k < line.Length; k++)
				{
					char c = line[k];
					if (c == '\\') { k = Unescape(line, k, key); continue; }
					if (c == '=' || c == ':' || c == ' ' || c == '\t' || c == '\f') break;
					key.Append(c);
				}
				while (k < line.Length && (line[k] == ' ' || line[k] == '\t' || line[k] == '\f')) k++;
				if (k < line.Length && (line[k] == '=' || line[k] == ':')) k++;
				while (k < line.Length && (line[k] == ' ' || line[k] == '\t' || line[k] == '\f')) k++;
				System.Text.StringBuilder value = new System.Text.StringBuilder();
				for (; k < line.Length; k++)
				{
					if (line[k] == '\\') k = Unescape(line, k, value);
					else value.Append(line[k]);
				}
				put(key.ToString(), value.ToString());
			}
		}

		private static bool EndsWithContinuation(string line)
		{
			int n = 0;
			for (int j = line.Length - 1; j >= 0 && line[j] == '\\'; j--) n++;
			return n % 2 == 1;
		}

		// Appends the escape starting at the backslash at k; returns the index of its last character.
		private static int Unescape(string s, int k, System.Text.StringBuilder sb)
		{
			if (k + 1 >= s.Length) return k;
			char c = s[++k];
			switch (c)
			{
				case 't': sb.Append('\t'); break;
				case 'n': sb.Append('\n'); break;
				case 'r': sb.Append('\r'); break;
				case 'f': sb.Append('\f'); break;
				case 'u':
					if (k + 4 < s.Length)
					{
						sb.Append((char)System.Convert.ToInt32(s.Substring(k + 1, 4), 16));
						return k + 4;
					}
					throw new java.lang.IllegalArgumentException("Malformed \\uxxxx encoding.");
				default: sb.Append(c); break;
			}
			return k;
		}
	}
}
