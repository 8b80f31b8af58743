/*
 * Base class for cursors over a GLine array. Subclasses implement Seek to move the shared index to
 * the next line that passes their own test; callers then read it with Current or consume it with
 * Next. The array length is captured once as count, which bounds HasMore.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using com.fenbebex.pdf.layout;
using Console = System.Console;

namespace com.fenbebex.pdf.layout
{
	[SourceFile("SourceFile")]
	[InnerClass(null, Modifiers.Private | Modifiers.Abstract)]
	internal abstract class LineScanner : java.lang.Object
	{
		[LineNumberTable(new byte[]
		{
			160,
			218,
			111,
			103,
			104,
			103
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public LineScanner(RectMerger owner, GLine[] lines, int index)
		{

			this.owner = owner;
			// The start index is not validated; a value at or beyond count makes HasMore false
			// from the start.
			this.index = index;
			count = lines.Length;
			this.lines = lines;
		}

		[LineNumberTable(new byte[]
		{
			160,
			215,
			105
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public LineScanner(RectMerger owner, GLine[] lines) : this(owner, lines, 0)
		{
		}

		public abstract bool Seek();

		[LineNumberTable(341)]
		public GLine Current()
		{
			// Does no bounds check; call it only after HasMore or a successful Seek, otherwise the
			// array access throws IndexOutOfRangeException.
			return lines[index];
		}

		public int Position()
		{
			return index;
		}

		[LineNumberTable(349)]
		public GLine Next() {
			// Returns the line at the old index and advances past it, so Next after a successful
			// Seek consumes the match.
			int current = index;
			index = current + 1;
			return lines[current];
		}

		public bool HasMore()
		{
			return index < count;
		}

		[Modifiers(Modifiers.Protected | Modifiers.Final)]
		protected internal GLine[] lines;

		[Modifiers(Modifiers.Synthetic | Modifiers.Final)]
		internal RectMerger owner;

		protected internal int index;

		[Modifiers(Modifiers.Protected | Modifiers.Final)]
		protected internal int count;
	}
}
