/*
 * Holds a multi-byte character encoding that is built up by setter calls: codes map to CIDs in
 * both directions and to character sequences, widths are keyed by CID, and optional vertical
 * metrics are keyed by code. setCIDForCode reads the current character collection and
 * setCharMetricsV finds codes through the CID map, so both depend on earlier calls. A base
 * encoding, once applied, is asked for characters first. The nested subclasses either return an
 * empty sequence for every code or treat each code as its own CID.
 */
using System;
using com.fenbebex.pdf.fonts;

namespace com.fenbebex.pdf.fonts
{
	public class MultiByteEncoding : java.lang.Object, com.fenbebex.pdf.fonts.Encoding
	{
		private static com.fenbebex.util.logging.Log log;

		private static bool debugEnabled;

		/// <summary>
		/// Maps a code to a CharacterSeq. getEncoding hands out this same map, so changes made
		/// through it show up in lookups.
		/// </summary>
		private com.fenbebex.util.IntMap codeToChars;

		protected internal CharacterCollection charCollection;

		/// <summary>
		/// Widths are keyed by CID, or by the raw code when getCharWidth finds no CID for it.
		/// setDefaultCharWidth empties this map.
		/// </summary>
		private com.fenbebex.util.IntFloatMap cidWidths;

		private com.fenbebex.util.IntIntMap cidToCode;

		private com.fenbebex.util.IntIntMap codeToCid;

		/// <summary>
		/// Created on the first setCharMetricsV call, so getCharMetricsV returns null before then.
		/// </summary>
		private com.fenbebex.util.IntMap verticalMetrics;

		private java.util.ArrayList codespaces;

		private MultiByteEncoding baseEncoding;

		private string name;

		private float defaultCharWidth;

		private bool horizontal;

		private float defaultOriginVectorV;

		private float defaultHeightV;

		private static java.util.Comparator codespaceComparer;

		public static void InitStatics()
		{
		}

		public MultiByteEncoding(string str)
		{
			this.charCollection = CharacterCollection.DUMMY;
			this.codespaces = new java.util.ArrayList(10);
			this.defaultCharWidth = 1f;
			this.horizontal = true;
			this.defaultOriginVectorV = 0.88f;
			this.defaultHeightV = -1f;
			this.codeToChars = new com.fenbebex.util.IntMap(128);
			this.cidWidths = new com.fenbebex.util.IntFloatMap(128);
			this.cidToCode = new com.fenbebex.util.IntIntMap(128);
			this.codeToCid = new com.fenbebex.util.IntIntMap(128);
			this.name = str;
		}

		public virtual bool isHorizontal()
		{
			return this.horizontal;
		}

		/// <summary>
		/// Maps the character code to the CID, and both directions are recorded. The
		/// characters come from the collection current at call time, so set the collection first;
		/// otherwise codes get the DUMMY collection's sequences.
		/// </summary>
		public virtual void setCIDForCode(int code, int cid)
		{
			this.cidToCode.put(cid, code);
			this.codeToCid.put(code, cid);
			this.setCharsForCode(code, this.charCollection.GetCharsForCID(cid));
		}

		public virtual void setCharsForCode(int i, CharacterSeq cs)
		{
			this.codeToChars.put(i, cs);
		}

		/// <summary>
		/// i is a CID; f1, f2 and f3 are the height and the horizontal and vertical origin
		/// components. The metrics are stored under the code mapped to that CID, so setCIDForCode
		/// must already have run for it; otherwise they are dropped with a debug message.
		/// </summary>
		public virtual void setCharMetricsV(int i, float f1, float f2, float f3)
		{
			if (this.verticalMetrics == null)
			{
				this.verticalMetrics = new com.fenbebex.util.IntMap(128);
			}
			int code = this.cidToCode.getInt(i);
			if (code == -1)
			{
				if (MultiByteEncoding.debugEnabled)
				{
					MultiByteEncoding.log.debug(new java.lang.StringBuilder().append("No char code mapped to cid ").append(i).append(", cannot set character metrics.").toString());
				}
				return;
			}
			this.verticalMetrics.put(code, new MultiByteEncoding.VCharMetrics(f1, f2, f3));
		}

		/// <summary>
		/// A null collection is ignored and the previous one, initially DUMMY, stays. Codes already
		/// set keep their old sequences.
		/// </summary>
		public virtual void setCharacterCollection(CharacterCollection cc)
		{
			if (cc != null)
			{
				this.charCollection = cc;
			}
		}

		public virtual void setDefaultCharMetricsV(float f1, float f2)
		{
			this.defaultOriginVectorV = f1;
			this.defaultHeightV = f2;
		}

		public virtual MultiByteEncoding.VCharMetrics getCharMetricsV(int i)
		{
			if (this.verticalMetrics != null)
			{
				return (MultiByteEncoding.VCharMetrics)this.verticalMetrics.get(i);
			}
			return null;
		}

		public virtual float getDefaultHeightV()
		{
			return this.defaultHeightV;
		}

		internal virtual MultiByteEncoding CreateCopy()
		{
			return new MultiByteEncoding(this);
		}

		public virtual com.fenbebex.util.IntMap getEncoding()
		{
			return this.codeToChars;
		}

		/// <summary>
		/// Linear scan that returns the first codespace whose hi-byte range contains i, or null.
		/// Example: with one codespace spanning 0x81..0x9F, i = 0x90 matches and 0xA0 gives null.
		/// </summary>
		public virtual Codespace getMatchingCodespace(int i)
		{
			int num = 0;
			int num2 = this.codespaces.size();
			while (true)
			{
				if (num >= num2)
				{
					break;
				}
				Codespace codespace = (Codespace)this.codespaces.get(num);
				if (i >= codespace.startHiByte && i <= codespace.endHiByte)
				{
					return codespace;
				}
				num++;
			}
			return null;
		}

		/// <summary>
		/// The copy shares codeToChars, both CID maps and the codespace list with p, so mapping or
		/// codespace changes made on either show in both. Widths start empty, and vertical metrics
		/// and their defaults are not carried over.
		/// </summary>
		internal MultiByteEncoding(MultiByteEncoding p)
		{
			this.charCollection = CharacterCollection.DUMMY;
			this.codespaces = new java.util.ArrayList(10);
			this.defaultCharWidth = 1f;
			this.horizontal = true;
			this.defaultOriginVectorV = 0.88f;
			this.defaultHeightV = -1f;
			this.defaultCharWidth = p.defaultCharWidth;
			this.horizontal = p.horizontal;
			this.name = p.name;
			this.charCollection = p.charCollection;
			this.codeToChars = p.codeToChars;
			this.cidToCode = p.cidToCode;
			this.codeToCid = p.codeToCid;
			this.baseEncoding = p.baseEncoding;
			this.codespaces = p.codespaces;
			this.cidWidths = new com.fenbebex.util.IntFloatMap(128);
		}

		protected internal virtual void addCodespace(Codespace c)
		{
			com.fenbebex.util.MiscUtilities.addSorted(this.codespaces, c, MultiByteEncoding.codespaceComparer);
		}

		public virtual float getCIDWidth(int i)
		{
			return this.cidWidths.getFloat(i);
		}

		/// <summary>
		/// Example: if both the base and this encoding map code 5, the base's sequence wins. A null
		/// from the base falls through to codeToChars.
		/// </summary>
		public virtual CharacterSeq getCharsForCode(int i)
		{
			if (this.baseEncoding != null)
			{
				CharacterSeq charsForCode = this.baseEncoding.getCharsForCode(i);
				if (charsForCode != null)
				{
					return charsForCode;
				}
			}
			return (CharacterSeq)this.codeToChars.get(i);
		}

		public virtual void setHorizontal(bool b)
		{
			this.horizontal = b;
		}

		public virtual string getName()
		{
			return this.name;
		}

		/// <summary>
		/// Takes the base's character collection, appends copies of its codespaces unsorted, then
		/// stores the base for getCharsForCode. Codes mapped earlier keep sequences from the old
		/// collection.
		/// </summary>
		public virtual void applyBaseEncoding(MultiByteEncoding mbe)
		{
			this.charCollection = mbe.charCollection;
			java.util.Iterator iterator = mbe.codespaces.iterator();
			while (iterator.hasNext())
			{
				java.util.ArrayList list = this.codespaces;
				Codespace.TouchStatics();
				list.add(new Codespace((Codespace)iterator.next()));
			}
			this.baseEncoding = mbe;
		}

		public virtual Codespace addCodespace(string str1, string str2)
		{
			Codespace codespace = new Codespace(str1, str2);
			this.addCodespace(codespace);
			return codespace;
		}

		/// <summary>
		/// Passes the first two characters to ASCIIHexInputStream.decode and matches the result as
		/// a hi byte. A string shorter than two characters throws IndexOutOfRangeException.
		/// </summary>
		public virtual Codespace getMatchingCodespace(string str)
		{
			if (this.codespaces != null)
			{
				return this.getMatchingCodespace(ASCIIHexInputStream.decode(str[0], str[1]));
			}
			return null;
		}

		/// <summary>
		/// Lists only this encoding's own codes, in key-iterator order. Codes served by the base
		/// encoding are not included.
		/// </summary>
		public virtual int[] getValidCharCodes()
		{
			int[] array = new int[this.codeToChars.size()];
			int num = 0;
			com.fenbebex.util.IntMap.IntMapKeyIterator intMapKeyIterator = this.codeToChars.keys();
			while (intMapKeyIterator.hasNext())
			{
				array[num] = intMapKeyIterator.nextKey();
				num++;
			}
			return array;
		}

		public virtual float getDefaultOriginVectorV()
		{
			return this.defaultOriginVectorV;
		}

		public virtual float getDefaultCharWidth()
		{
			return this.defaultCharWidth;
		}

		/// <summary>
		/// Clears every per-CID width, so call this before setCharWidth, not after.
		/// </summary>
		public virtual void setDefaultCharWidth(float f)
		{
			this.defaultCharWidth = f;
			if (this.cidWidths.size() > 0)
			{
				this.cidWidths.clear();
			}
		}

		public virtual void setCharWidth(int i, float f)
		{
			this.cidWidths.put(i, f);
		}

		/// <summary>
		/// Example: if code 0x41 maps to CID 34, the width stored for 34 is returned. An unmapped
		/// code 0x42 reads the width stored under 0x42 itself.
		/// </summary>
		public virtual float getCharWidth(int i)
		{
			int cid = this.codeToCid.getInt(i);
			return this.getCIDWidth(cid != -1 ? cid : i);
		}

		static MultiByteEncoding()
		{
			MultiByteEncoding.log = com.fenbebex.util.logging.LoggingRegistry.getLog(ikvm.runtime.Util.getClassFromTypeHandle(typeof(MultiByteEncoding).TypeHandle));
			MultiByteEncoding.debugEnabled = MultiByteEncoding.log.isDebugEnabled();
			MultiByteEncoding.codespaceComparer = new CodespaceComparer();
		}

		public class VCharMetrics : java.lang.Object
		{
			public readonly float vHeight;

			public readonly float vOriginVectorHoriz;

			public readonly float vOriginVectorVert;

			public VCharMetrics(float f1, float f2, float f3)
			{
				this.vHeight = f1;
				this.vOriginVectorHoriz = f2;
				this.vOriginVectorVert = f3;
			}
		}

		/// <summary>
		/// Covers the wide identity codespace, and every code maps to the shared empty sequence
		/// regardless of the maps or any base encoding.
		/// </summary>
		public class EmptyEncoding : MultiByteEncoding
		{
			public static void InitEmptyStatics()
			{
			}

			public EmptyEncoding(string str) : base(str)
			{
				this.addCodespace(Codespace.WIDE_IDENTITY_CS);
			}

			internal EmptyEncoding(MultiByteEncoding.EmptyEncoding p) : base(p)
			{
			}

			public override CharacterSeq getCharsForCode(int i)
			{
				return FontMapping.EMPTY_CHAR_SEQ;
			}

			internal override MultiByteEncoding CreateCopy()
			{
				return new MultiByteEncoding.EmptyEncoding(this);
			}

			static EmptyEncoding()
			{
				MultiByteEncoding.InitStatics();
			}
		}

		public class IdentityEncoding : MultiByteEncoding
		{
			public static void InitIdentityStatics()
			{
			}

			/// <summary>
			/// Identity-H (horizontal) or Identity-V: every two-byte code is read as the CID.
			/// </summary>
			public IdentityEncoding(bool horizontal) : base(horizontal ? "Identity-H" : "Identity-V")
			{
				this.setHorizontal(horizontal);
				this.addCodespace(Codespace.WIDE_IDENTITY_CS);
			}

			internal IdentityEncoding(MultiByteEncoding.IdentityEncoding p) : base(p)
			{
			}

			/// <summary>
			/// The code itself is the CID, so codeToChars and any base encoding are bypassed;
			/// getCharWidth below likewise skips the code-to-CID map.
			/// </summary>
			public override CharacterSeq getCharsForCode(int i)
			{
				return this.charCollection.GetCharsForCID(i);
			}

			public override float getCharWidth(int i)
			{
				return this.getCIDWidth(i);
			}

			internal override MultiByteEncoding CreateCopy()
			{
				return new MultiByteEncoding.IdentityEncoding(this);
			}

			static IdentityEncoding()
			{
				MultiByteEncoding.InitStatics();
			}
		}
	}
}
