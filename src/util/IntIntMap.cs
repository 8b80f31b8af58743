/*
 * Maps int keys to int values on top of IntMap, storing each pair as an IntEntry. A missing key
 * returns a default fixed at construction, which is -1 unless one is given. The object-valued put
 * and get from IntMap throw, so values go in through the int overload, whose IntEntry is what
 * getInt's cast expects.
 */
using System;
using System.Runtime.CompilerServices;

using com.fenbebex.util;
using ikvm.lang;
using IKVM.Attributes;
using java.util;

namespace com.fenbebex.util
{
	[SourceFile("IntIntMap.java")]
	public class IntIntMap : IntMap
	{
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private int defaultValue;

		[HideFromJava]
		static IntIntMap()
		{
			IntMap.InitStatics();
		}

		[MethodImpl(MethodImplOptions.NoInlining), SpecialName]
		public static void InitializeStatics()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			159, 154, 104
		})]
		public IntIntMap(int i) : this(i, -1)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			3, 109
		})]
		public virtual int getInt(int i)
		{
			IntEntry entry = (IntEntry)this.getEntry(i);
			bool flag = entry == null;
			int result;
			if (flag)
			{
				// For example, with new IntIntMap(16, 0), getInt for a key never stored returns 0.
				result = this.defaultValue;
			}
			else
			{
				result = entry.Value;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			8, 109
		})]
		public virtual void put(int i1, int i2)
		{
			this.putEntry(new IntEntry(i1, i2));
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			159, 158, 105, 103
		})]
		public IntIntMap(int capacity, int defaultValue) : base(capacity)
		{
			this.defaultValue = defaultValue;
		}

		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(41), Obsolete]
		public override void put(int i, object obj)
		{
			throw new java.lang.UnsupportedOperationException("IntIntMap doesn't map ints to objects");
		}

		[MethodImpl(MethodImplOptions.NoInlining), Obsolete, LineNumberTable(49)]
		public override object @get(int i)
		{
			throw new java.lang.UnsupportedOperationException("IntIntMap doesn't map ints to objects");
		}
	}
}
