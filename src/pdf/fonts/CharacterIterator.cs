/*
 * Walks a string and yields character codes one at a time. The base iterator returns each char cut
 * to its low 8 bits and reports a code length of 1. The multi-byte subclass looks up each char's
 * codespace in a MultiByteEncoding and joins as many following chars as that codespace needs into
 * one code. setString resets the cursor and must be called before iterating.
 */
using System.Runtime.CompilerServices;
using com.fenbebex.pdf;
using com.fenbebex.pdf.fonts;
using IKVM.Attributes;
using IKVM.Runtime;
using java;
using java.beans;
using java.lang;

namespace com.fenbebex.pdf.fonts
{
	[SourceFile("SourceFile")]
	public class CharacterIterator : Object
	{
		protected internal int cursor;

		protected internal int length;

		protected internal string str;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(9)]
		public CharacterIterator()
		{
		}

		public virtual int getCodeLength()
		{
			return 1;
		}

		public virtual bool hasNext()
		{
			return cursor < length;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), LineNumberTable(27)]
		public virtual int nextChar()
		{
			// Keeps only the low byte, so a char of 0x141 yields 0x41.
			return String.instancehelper_charAt(str, cursor++) & 255;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			159,
			160,
			103,
			103,
			108
		})]
		public virtual void setString(string str)
		{
			this.str = str;
			cursor = 0;
			length = String.instancehelper_length(str);
		}
	}
	[SourceFile("SourceFile")]
	public class MultiByteCharacterIterator : CharacterIterator
	{
		private MultiByteEncoding encoding;

		private Codespace codespace;

		private int codeLength;

		private int code;

		private char currentChar;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(11)]
		public MultiByteCharacterIterator()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			164,
			103,
			103
		})]
		public virtual void setString(string str, MultiByteEncoding mbe)
		{
			// nextChar in this class reads the encoding stored here, so this overload must be used
			// before iterating.
			setString(str);
			encoding = mbe;
		}

		public override int getCodeLength()
		{
			return codeLength;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			159,
			169,
			159,
			5,
			127,
			32,
			135,
			127,
			21,
			116,
			223,
			59
		})]
		public override int nextChar()
		{
			currentChar = String.instancehelper_charAt(str, cursor++);
			codespace = encoding.getMatchingCodespace(currentChar);
			// A char with no matching codespace, a one-byte codespace or no following chars is
			// returned as is.
			if (codespace == null)
			{
				return currentChar;
			}
			codeLength = codespace.getCodelength();
			if (codeLength == 1 || !hasNext())
			{
				return currentChar;
			}
			// Each char supplies one big-endian byte of the code. For a two-byte codespace with
			// chars 0x81 and 0x40, the code is 0x81*256 + 0x40 = 33088. If the string ends early,
			// the loop stops and the partial value is returned.
			code = currentChar * ByteCodeHelper.d2i(Math.pow(256.0, --codeLength));
			while (codeLength > 0 && hasNext())
			{
				code = ByteCodeHelper.d2i(code + String.instancehelper_charAt(str, cursor++) * Math.pow(256.0, --codeLength));
			}
			return code;
		}
	}
}
