/*
 * Iterates the rectangles of a RectList from index 0. It reads the count and backing array through
 * RectList's static accessors on every call instead of caching them.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using com.fenbebex.pdf.layout;
using java.lang;
using java.util;
using Console = System.Console;

namespace com.fenbebex.pdf.layout
{
	[Modifiers(Modifiers.Super)]
	[InnerClass(null, default(Modifiers))]
	[Implements(new string[]
	{
		"java.util.Iterator"
	})]
	[SourceFile("SourceFile")]
	internal sealed class RectArrayIterator : java.lang.Object, Iterator
	{
		[LineNumberTable(new byte[]
		{
			44,
			111
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal RectArrayIterator(RectList source)
		{

			this.Source = source;
			this.index = 0;
		}

		[LineNumberTable(98)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool hasNext()
		{
			// The count is fetched on each call, so items added to the list during iteration are
			// still visited.
			return index < RectList.CountOf(Source);
		}

		[LineNumberTable(102)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public object next() {
			// The array is also fetched on each call, so a backing array replaced during iteration
			// is picked up.
			RectImpl[] items = RectList.ItemsOf(Source);
			int current = index;
			index = current + 1;
			return items[current];
		}

		[LineNumberTable(106)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void remove()
		{
			// Removal through this iterator is not supported.
			throw new UnsupportedOperationException();
		}

		[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
		internal RectList Source;

		private int index;
	}
}
