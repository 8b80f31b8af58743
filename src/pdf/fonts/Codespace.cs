/*
 * Describes a range of character codes given as two hex strings of equal length. It keeps both
 * ends as integers, the number of bytes per code and the leading byte of each end.
 * CodespaceComparer orders such ranges by byte count and then by starting leading byte, and
 * WIDE_IDENTITY_CS is a shared two-byte range from 0000 to FFFF.
 */
using System;
using System.Runtime.CompilerServices;

using com.fenbebex.pdf.fonts;
using ikvm.lang;
using IKVM.Attributes;
using java.io;
using java.lang;
using java.text;
using java.util;

namespace com.fenbebex.pdf.fonts
{
	[SourceFile("Codespace.java")]
	public class Codespace : java.lang.Object
	{
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
		public static Codespace WIDE_IDENTITY_CS;

		[Modifiers(Modifiers.Protected | Modifiers.Final)]
		protected internal int codelength;

		[Modifiers(Modifiers.Protected | Modifiers.Final)]
		protected internal int endCd;

		[Modifiers(Modifiers.Protected | Modifiers.Final)]
		protected internal string endHex;

		[Modifiers(Modifiers.Protected | Modifiers.Final)]
		protected internal int endHiByte;

		[Modifiers(Modifiers.Protected | Modifiers.Final)]
		protected internal int startCd;

		[Modifiers(Modifiers.Protected | Modifiers.Final)]
		protected internal string startHex;

		[Modifiers(Modifiers.Protected | Modifiers.Final)]
		protected internal int startHiByte;

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		public static void TouchStatics()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			159, 161, 104, 159,
			46, 103, 135, 111,
			143, 142, 105, 108,
			142, 117, 149
		})]
		public Codespace(string startHex, string endHex)
		{
			// Both ends need the same number of hex digits: "00" with "FFFF" throws, while "00"
			// with "FF" passes.
			bool flag = java.lang.String.instancehelper_length(startHex) != java.lang.String.instancehelper_length(endHex);
			if (flag)
			{
				string text = new StringBuilder().append("Code length mismatch: [").append(startHex).append(", ").append(endHex)
					.append("]")
					.toString();
				throw new IllegalStateException(text);
			}
			this.startHex = startHex;
			this.endHex = endHex;
			// Each end is parsed as a long and narrowed to int, so an eight-digit end such as
			// "FFFFFFFF" becomes -1. An empty string throws NumberFormatException here.
			this.startCd = (int)Long.parseLong(startHex, 16);
			this.endCd = (int)Long.parseLong(endHex, 16);
			// Two hex digits make one byte, rounding down: "8140" gives 2, and a three-digit
			// string gives 1.
			this.codelength = java.lang.String.instancehelper_length(startHex) / 2;
			bool flag2 = this.codelength == 1;
			if (flag2)
			{
				this.startHiByte = this.startCd;
				this.endHiByte = this.endCd;
				return;
			}
			// For multi-byte codes the leading byte is the first two hex digits. For example,
			// "8140" to "9FFC" gives startHiByte 0x81 (129) and endHiByte 0x9F (159).
			this.startHiByte = Integer.parseInt(java.lang.String.instancehelper_substring(startHex, 0, 2), 16);
			this.endHiByte = Integer.parseInt(java.lang.String.instancehelper_substring(endHex, 0, 2), 16);
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			159, 158, 114
		})]
		public Codespace(Codespace c) : this(c.startHex, c.endHex)
		{
		}

		public virtual int getCodelength()
		{
			return this.codelength;
		}

		public virtual int getEndCd()
		{
			return this.endCd;
		}

		public virtual int getEndHiByte()
		{
			return this.endHiByte;
		}

		public virtual int getStartHiByte()
		{
			return this.startHiByte;
		}

		public virtual int getStartCd()
		{
			return this.startCd;
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(60)]
		public virtual bool codeMatchesCSLength(string str)
		{
			// True when half the string's digit count equals this range's byte count, so "81"
			// matches a one-byte range. The digits themselves are not checked against the range.
			return this.codelength == java.lang.String.instancehelper_length(str) / 2;
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(64)]
		public override string toString()
		{
			return new StringBuilder().append(base.toString()).append(" [").append(this.startHex).append(";").append(this.endHex)
				.append(']')
				.toString();
		}

		[LineNumberTable(4)]
		static Codespace()
		{
			Codespace.WIDE_IDENTITY_CS = new Codespace("0000", "FFFF");
		}
	}

	[SourceFile("Codespace.java")]
	[Implements(new string[]
	{
		"java.util.Comparator"
	})]
	[InnerClass(null, Modifiers.Static)]
	internal sealed class CodespaceComparer : java.lang.Object, Comparator
	{
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(271)]
		internal CodespaceComparer()
		{
		}

		[LineNumberTable(new byte[]
		{
			160, 159, 103, 103,
			110, 98, 110, 130,
			110, 98, 110, 130
		})]
		public int compare(object first, object second)
		{
			Codespace left = (Codespace)first;
			Codespace right = (Codespace)second;
			// Shorter codes sort first, so a one-byte range comes before any two-byte range
			// whatever its bytes.
			if (right.codelength > left.codelength)
			{
				return -1;
			}
			if (right.codelength < left.codelength)
			{
				return 1;
			}
			// At equal length the starting leading byte decides. Ranges that share both values
			// compare as 0 even when their ends differ.
			if (right.startHiByte > left.startHiByte)
			{
				return -1;
			}
			if (right.startHiByte < left.startHiByte)
			{
				return 1;
			}
			return 0;
		}

		[HideFromJava]
		bool Comparator.equals(object obj)
		{
			return java.lang.Object.instancehelper_equals(this, obj);
		}
	}
}
