/*
 * Holds a single-byte encoding: an array of character sequences indexed by code, plus a width
 * array of at least 256 slots, each starting at the default width. The sequence array handed to
 * the constructor is used in place until a write: setCharsForCode clones it once, and setEncoding
 * adopts the caller's array as already owned. Out-of-range codes are logged at debug level and
 * give null, -1 or no change.
 */
using System;
using com.fenbebex.pdf.fonts;

namespace com.fenbebex.pdf.fonts
{
	public class SingleByteEncoding : java.lang.Object, Encoding
	{
		private static com.fenbebex.util.logging.Log log;

		private static bool debugEnabled;

		private CharacterSeq[] charSeqs;

		private float[] charWidths;

		private float defaultCharWidth;

		private string fontName;

		private string fontInfo;

		private string name;

		private string localName;

		private bool encodingCopied;

		public static void InitSingleByteStatics()
		{
		}

		public SingleByteEncoding(CharacterSeq[] csarr, string name, string str2, string str3, string str4)
		{
			this.defaultCharWidth = 0.55f;
			this.encodingCopied = false;
			this.fontName = str3;
			this.fontInfo = str4;
			this.name = name;
			this.localName = str2;
			this.charSeqs = csarr;
			// At least 256 slots even when the sequence array is shorter, so widths can exist for
			// codes with no sequence.
			this.charWidths = new float[java.lang.Math.max(256, csarr.Length)];
			java.util.Arrays.fill(this.charWidths, this.defaultCharWidth);
		}

		/// <summary>
		/// Returns the live array, not a copy, so writes to it bypass the clone-before-write step.
		/// </summary>
		internal static CharacterSeq[] GetCharacterSeqs(SingleByteEncoding encoding)
		{
			return encoding.charSeqs;
		}

		/// <summary>
		/// Shallow clone, done at most once; the CharacterSeq objects themselves stay shared.
		/// </summary>
		public void cloneEncoding()
		{
			if (this.encodingCopied)
			{
				return;
			}
			this.charSeqs = (CharacterSeq[])this.charSeqs.Clone();
			this.encodingCopied = true;
		}

		public virtual bool isHorizontal()
		{
			return true;
		}

		public virtual string getName()
		{
			return this.name;
		}

		public virtual string getLocalName()
		{
			return this.localName;
		}

		public virtual float getDefaultCharWidth()
		{
			return this.defaultCharWidth;
		}

		/// <summary>
		/// Overwrites every slot, including widths already set, so call it before setCharWidth.
		/// </summary>
		public virtual void setDefaultCharWidth(float f)
		{
			this.defaultCharWidth = f;
			java.util.Arrays.fill(this.charWidths, f);
		}

		public virtual void setCharWidth(int i, float f)
		{
			if (i < 0 || i >= this.charWidths.Length)
			{
				if (SingleByteEncoding.debugEnabled)
				{
					SingleByteEncoding.log.debug(new java.lang.StringBuilder().append("Out-of-range character code ").append(i).append(" encountered while setting char width for font [").append(this.fontName).append("] (").append(this.fontInfo).append(')').toString());
				}
				return;
			}
			this.charWidths[i] = f;
		}

		public virtual float getCharWidth(int i)
		{
			if (i < 0 || i >= this.charWidths.Length)
			{
				if (SingleByteEncoding.debugEnabled)
				{
					SingleByteEncoding.log.debug(new java.lang.StringBuilder().append("Out-of-range character code ").append(i).append(" encountered while getting char width for font [").append(this.fontName).append("] (").append(this.fontInfo).append(')').toString());
				}
				// -1 marks an out-of-range code.
				return -1f;
			}
			return this.charWidths[i];
		}

		public virtual java.util.Iterator iterator()
		{
			return new CharacterSeqIterator(this);
		}

		/// <summary>
		/// Null slots in csarr are filled from the current array wherever both have that index.
		/// Then csarr, which is modified in place, becomes the owned array. Example: current [A, B,
		/// C] and csarr [null, X] give [A, X], and C is dropped. The width array keeps its length.
		/// </summary>
		public virtual void setEncoding(CharacterSeq[] csarr)
		{
			int num = 0;
			int num2 = this.charSeqs.Length;
			int num3 = csarr.Length;
			while (true)
			{
				if (num >= num2)
				{
					break;
				}
				if (num < num3 && csarr[num] == null)
				{
					csarr[num] = this.charSeqs[num];
				}
				num++;
			}
			this.charSeqs = csarr;
			this.encodingCopied = true;
		}

		/// <summary>
		/// Returns every index of the sequence array, including slots that hold null.
		/// </summary>
		public virtual int[] getValidCharCodes()
		{
			int[] array = new int[this.charSeqs.Length];
			int num = 0;
			int num2 = array.Length;
			while (true)
			{
				if (num >= num2)
				{
					break;
				}
				array[num] = num;
				num++;
			}
			return array;
		}

		public virtual CharacterSeq getCharsForCode(int i)
		{
			if (i < 0 || i >= this.charSeqs.Length)
			{
				if (SingleByteEncoding.debugEnabled)
				{
					SingleByteEncoding.log.debug(new java.lang.StringBuilder().append("Out-of-range character code ").append(i).append(" encountered for font [").append(this.fontName).append("] (").append(this.fontInfo).append(')').toString());
				}
				return null;
			}
			return this.charSeqs[i];
		}

		public virtual void setCharsForCode(int i, CharacterSeq cs)
		{
			// Cloning comes before the range check, so even an out-of-range call copies a shared
			// array.
			this.cloneEncoding();
			if (i < 0 || i >= this.charSeqs.Length)
			{
				if (SingleByteEncoding.debugEnabled)
				{
					SingleByteEncoding.log.debug(new java.lang.StringBuilder().append("Out-of-range character code ").append(i).append(" encountered for font [").append(this.fontName).append("] (").append(this.fontInfo).append(')').toString());
				}
				return;
			}
			this.charSeqs[i] = cs;
		}

		/// <summary>
		/// Writes one line per code and prints null for empty slots.
		/// </summary>
		public override string toString()
		{
			java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer("Single byte encoding:\n");
			int num = 0;
			int num2 = this.charSeqs.Length;
			while (true)
			{
				if (num >= num2)
				{
					break;
				}
				stringBuffer.append(num);
				stringBuffer.append(": ");
				stringBuffer.append(this.charSeqs[num] != null ? this.charSeqs[num].toString() : "null");
				stringBuffer.append('\n');
				num++;
			}
			stringBuffer.append("\n\n");
			return stringBuffer.toString();
		}

		/// <summary>
		/// debugEnabled is read once here, so the log checks above reflect the level at class load.
		/// </summary>
		static SingleByteEncoding()
		{
			SingleByteEncoding.log = com.fenbebex.util.logging.LoggingRegistry.getLog(ikvm.runtime.Util.getClassFromTypeHandle(typeof(SingleByteEncoding).TypeHandle));
			SingleByteEncoding.debugEnabled = SingleByteEncoding.log.isDebugEnabled();
		}
	}
}
