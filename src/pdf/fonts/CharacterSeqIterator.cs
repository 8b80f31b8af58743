/*
 * Iterates the non-null CharacterSeq entries of one SingleByteEncoding in array order. hasNext
 * moves index past null slots and parks the next entry in current, and next returns that entry and
 * clears it, so each call to next must follow a call to hasNext.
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
	[SourceFile("SingleByteEncoding.java")]
	[Modifiers(Modifiers.Super)]
	[InnerClass(null, 0)]
	[Implements(new string[]
	{
		"java.util.Iterator"
	})]
	internal sealed class CharacterSeqIterator : java.lang.Object, Iterator
	{
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal SingleByteEncoding encoding;

		private int index;

		private CharacterSeq current;

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			29, 111
		})]
		internal CharacterSeqIterator(SingleByteEncoding e)
		{
			this.encoding = e;
			this.index = 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			34, 124, 191, 8
		})]
		public bool hasNext()
		{
			// Null slots are skipped. While current is still held, the loop does not run, so
			// repeated hasNext calls without next stay on the same entry.
			while (this.current == null && this.index < SingleByteEncoding.GetCharacterSeqs(this.encoding).Length)
			{
				CharacterSeq[] sequences = SingleByteEncoding.GetCharacterSeqs(this.encoding);
				this.current = sequences[this.index++];
			}
			return this.current != null;
		}

		public object next()
		{
			// Without a prior hasNext, current is null and null is returned.
			CharacterSeq result = this.current;
			this.current = null;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(98)]
		public void remove()
		{
			throw new UnsupportedOperationException("Cannot remove items from a SingleByteEncoding.");
		}
	}
}
