/*
 * Declares a class with no fields and no behavior beyond its empty public constructor.
 */
using global::System;
using global::System.Diagnostics;

using global::IKVM.Attributes;

namespace com.fenbebex.pdf
{
	[SourceFile("SourceFile")]
	public class Color : java.lang.Object
	{
		[LineNumberTable(3)]
		public Color()
		{
		}
	}
}
