/*
 * Base for the rules that decide whether a text unit joins a HorizontalLine and whether a line
 * joins a HorizontalTextBlock; subclasses supply the unit test.
 */
using System;
using cli = global::System;
using global::System.Globalization;
using global::System.Reflection;
using global::System.Runtime.CompilerServices;
using global::IKVM.Runtime;
using global::ikvm.runtime;
using global::java.util;
using global::com.fenbebex.util;
using global::com.fenbebex.pdf;
namespace com.fenbebex.pdf.layout
{
	[global::IKVM.Attributes.SourceFile("SourceFile")]
	[global::IKVM.Attributes.InnerClass(null, global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Abstract)]
	internal abstract class LineAttachRule : java.lang.Object
	{
		public abstract bool AttachesUnit(TextUnitImpl tu, HorizontalLine hl);
		
		/// <summary>
		/// The default is true only when the block's getChildCnt is 0; overrides that call this
		/// version keep that condition and add their own.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(3324)]
		public virtual bool AcceptsLine(HorizontalLine hl, HorizontalTextBlock htb)
		{
			return (htb.getChildCnt() != 0 ? 0 : 1) != 0;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(3315)]
		internal LineAttachRule()
		{
		}
	}
}
