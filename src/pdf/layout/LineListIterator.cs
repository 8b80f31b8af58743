/*
 * Iterates a LineList over the half-open index range from StartIndex up to but not including
 * EndIndex, returning elements through LineList.get. The iterator is read-only: remove always
 * throws.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.awt;
using java.awt.geom;
using java.lang;
using java.util;
using Console = System.Console;

namespace com.fenbebex.pdf.layout
{
	[Modifiers(Modifiers.Super)]
	[SourceFile("SourceFile")]
	[Implements(new string[]
	{
		"java.util.Iterator"
	})]
	[InnerClass(null, default(Modifiers))]
	internal sealed class LineListIterator : java.lang.Object, Iterator
	{
		[LineNumberTable(new byte[]
		{
			159,
			174,
			125
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal LineListIterator(LineList lines, int startIndex, int endIndex)
		{

			this.Lines = lines;
			this.StartIndex = startIndex;
			this.EndIndex = endIndex;
			this.position = this.StartIndex;
		}

		public bool hasNext()
		{
			// With StartIndex 2 and EndIndex 5 the iterator yields indices 2, 3 and 4; if EndIndex
			// is not greater than StartIndex it yields nothing.
			return position < this.EndIndex;
		}

		[LineNumberTable(40)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public object next() {
			// next relies on the caller checking hasNext first; it advances position and passes
			// the old value straight to get.
			int current = position;
			position = current + 1;
			return Lines.get(current);
		}

		[LineNumberTable(44)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void remove()
		{
			throw new UnsupportedOperationException();
		}

		[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
		internal int StartIndex;

		[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
		internal int EndIndex;

		[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
		internal LineList Lines;

		private int position;
	}
}
