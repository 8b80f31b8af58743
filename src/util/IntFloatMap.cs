/*
 * Stores float weights under int keys on top of IntMap, wrapping each pair in a WeightedEntry. A
 * read for a missing key returns -1. The object-valued put and get inherited from IntMap throw
 * UnsupportedOperationException.
 */
using System;
using System.Runtime.CompilerServices;

using com.fenbebex.util;
using ikvm.lang;
using IKVM.Attributes;
using java.util;

namespace com.fenbebex.util
{
	[SourceFile("IntFloatMap.java")]
	public class IntFloatMap : IntMap
	{
		[HideFromJava]
		static IntFloatMap()
		{
			// Runs IntMap.InitStatics when this class is first initialized.
			IntMap.InitStatics();
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		public static void InitializeStatics()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			159, 152, 103
		})]
		public IntFloatMap(int i) : base(i)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			159, 188, 109
		})]
		public virtual float getFloat(int i)
		{
			WeightedEntry entry = (WeightedEntry)this.getEntry(i);
			bool flag = entry == null;
			float result;
			if (flag)
			{
				// A missing key yields -1, which cannot be told apart from a stored weight of -1.
				result = -1f;
			}
			else
			{
				result = entry.Weight;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			1, 110
		})]
		public virtual void put(int i, float f)
		{
			// Storing through putEntry as a WeightedEntry matches the cast that getFloat applies
			// when it reads.
			this.putEntry(new WeightedEntry(i, f));
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(34)]
		[Obsolete]
		public override void put(int i, object obj)
		{
			throw new java.lang.UnsupportedOperationException("IntFloatMap doesn't map ints to objects");
		}

		[MethodImpl(MethodImplOptions.NoInlining), Obsolete, LineNumberTable(42)]
		public override object @get(int i)
		{
			throw new java.lang.UnsupportedOperationException("IntFloatMap doesn't map ints to objects");
		}
	}
}
