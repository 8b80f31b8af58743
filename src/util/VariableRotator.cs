/*
 * Holds a bounded array iterator and the page rotators. ResettableIterator walks items from start
 * up to end and can be rewound to start. VariableRotator turns points by any angle: it hands whole
 * multiples of 90 to a rotator from Rotator.getRotator and computes other angles itself, and one
 * instance is kept per thread through a ThreadLocal. The fixed and no-op rotations each map a
 * point in place, and each class keeps its own static deRotationMatrix.
 */
using System.Runtime.CompilerServices;
using com.fenbebex.pdf;
using com.fenbebex.pdf.layout;
using com.fenbebex.util;
using IKVM.Attributes;
using IKVM.Runtime;
using java.io;
using java.lang;
using java.lang.reflect;
using java.util;

namespace com.fenbebex.util
{
	[Implements(new string[] { "java.util.Iterator" })]
	[SourceFile("SourceFile")]
	public class ResettableIterator : Object, Iterator
	{
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private object[] items;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private int start;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private int end;

		private int cursor;

		// end is exclusive: with start 2 and end 5, next yields items[2], items[3] and items[4].
		public virtual bool hasNext()
		{
			return cursor < end;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			173,
			104,
			155
		})]
		public virtual object next()
		{
			object result;
			// Past end it throws NoSuchElementException instead of reading further, so end bounds
			// the walk even when items is longer.
			if (hasNext())
			{
				result = items[cursor++];
			}
			else
			{
				throw new NoSuchElementException();
			}
			return result;
		}

		// Rewinds to the original start, so the same range can be walked again without a new
		// iterator.
		public virtual void reset()
		{
			cursor = start;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			159,
			157,
			104,
			103,
			103,
			103,
			103
		})]
		public ResettableIterator(object[] items, int start, int end)
		{
			this.items = items;
			this.end = end;
			this.start = start;
			cursor = start;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(39)]
		public virtual void remove()
		{
			// Removal is not supported, and the array is never changed through this iterator.
			throw new UnsupportedOperationException();
		}
	}
}

namespace com.fenbebex.pdf
{
	/// <summary>
	/// Turns points by any angle. Whole multiples of 90 go to a fixed rotator that adds the
	/// pageWidth/pageHeight offsets. Other angles use a cached sine and cosine and ignore the
	/// offsets.
	/// </summary>
	[SourceFile("SourceFile")]
	public class VariableRotator : Rotator
	{
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static ThreadLocal threadLocalInstance;

		private float theta;

		private float sinTheta;

		private float cosTheta;

		private Rotator fixedRotator;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void InitStatics()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			172,
			107
		})]
		public VariableRotator() : base("VariableRotator instance")
		{
			// ApplyTheta is called directly because theta already holds 0, so setTheta(0) would
			// skip the work and leave fixedRotator unset.
			ApplyTheta(0f);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			159,
			190,
			159,
			36
		})]
		private void RotateFree(Point Point)
		{
			// Applies a rotation with the cached sine and cosine and writes the result back into
			// the same point. Because the angle was negated when cached, at theta 45 the point
			// (100, 0) becomes about (70.7, -70.7).
			Point.@set((float)(cosTheta * (float)Point.xpos()) + (float)(-sinTheta * (float)Point.ypos()), (float)(sinTheta * (float)Point.xpos()) + (float)(cosTheta * (float)Point.ypos()));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			17,
			168,
			185,
			118,
			129,
			231,
			72,
			171,
			109,
			109
		})]
		private void ApplyTheta(float f1)
		{
			theta = f1;
			// The angle is truncated to an int before the multiple-of-90 test. So 180 or -90
			// selects a rotator from Rotator.getRotator, while 45 takes the sine/cosine path.
			var  i = ByteCodeHelper.f2i(theta);

			int num = i % 90;
			if (num == 0)
			{
				fixedRotator = Rotator.getRotator(ByteCodeHelper.f2i(theta));
				return;
			}
			// A null fixedRotator is what sends rotate to RotateFree. The sine and cosine are
			// cached here so each rotate call reuses them.
			fixedRotator = null;
			double d2 = Math.toRadians((double)(-f1));
			sinTheta = (float)Math.sin(d2);
			cosTheta = (float)Math.cos(d2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), LineNumberTable(20)]
		public static VariableRotator getThreadLocalInstance()
		{
			// Returns the calling thread's value of the shared ThreadLocal, cast to
			// VariableRotator, so threads do not change each other's angle.
			return (VariableRotator)threadLocalInstance.get();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			176,
			104,
			137,
			142
		})]
		public override void rotate(Point Point, int pageWidth, int pageHeight)
		{
			// pageWidth and pageHeight matter only on the fixed path, because the free turn is
			// about the origin.
			if (fixedRotator == null)
			{
				RotateFree(Point);
				return;
			}
			fixedRotator.rotate(Point, pageWidth, pageHeight);
		}

		public override int getTheta()
		{
			// Truncates the stored angle toward zero, so 45.7 reports 45. getThetaF gives the
			// exact value.
			return ByteCodeHelper.f2i(theta);
		}

		public virtual float getThetaF()
		{
			return theta;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			11,
			146
		})]
		public override bool setTheta(float f1)
		{
			// Skips recomputing when the angle is unchanged. The result is true in every case.
			if (theta != f1)
			{
				ApplyTheta(f1);
			}
			return true;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), LineNumberTable(92)]
		public override Integer[] getDeRotationMatrix()
		{
			// There is no matrix for a free angle, so asking for one throws.
			throw new UnsupportedOperationException();
		}

		[LineNumberTable(13)]
		static VariableRotator()
		{
			// The ThreadLocal is created once, when the class is first initialised.
			threadLocalInstance = new RotatorLocal();
		}
	}

	/// <summary>
	/// rotate maps (x, y) to (pageWidth - x, pageHeight - y). With pageWidth 800 and pageHeight
	/// 600, (100, 50) becomes (700, 550).
	/// </summary>
	[Modifiers(Modifiers.Super)]
	[SourceFile("SourceFile")]
	[InnerClass(null, Modifiers.Private | Modifiers.Static)]
	internal sealed class Rotation180 : Rotator
	{
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static Integer[] deRotationMatrix;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void InitRotation180()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			65,
			107
		})]
		public Rotation180() : base("180 deg.")
		{
		}

		public override int getTheta()
		{
			return 180;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), LineNumberTable(new byte[]
		{
			73,
			122
		})]
		public override void rotate(Point Point, int pageWidth, int pageHeight)
		{
			Point.@set((float)(pageWidth - Point.xpos()), (float)(pageHeight - Point.ypos()));
		}

		public override Integer[] getDeRotationMatrix()
		{
			// Returns the same static array on every call, so a caller writing into it changes it
			// for all later callers.
			return deRotationMatrix;
		}

		[LineNumberTable(111)]
		static Rotation180()
		{
			deRotationMatrix = new Integer[]
			{
				new Integer(-1),
				new Integer(0),
				new Integer(0),
				new Integer(-1),
				new Integer(0),
				new Integer(0)
			};
		}
	}

	/// <summary>
	/// getTheta reports -90, not 270. rotate maps (x, y) to (pageHeight - y, x), so with
	/// pageHeight 600, (100, 50) becomes (550, 100).
	/// </summary>
	[Modifiers(Modifiers.Super)]
	[SourceFile("SourceFile")]
	[InnerClass(null, Modifiers.Private | Modifiers.Static)]
	internal sealed class Rotation270 : Rotator
	{
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static Integer[] deRotationMatrix;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void InitRotation270()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			68,
			107
		})]
		public Rotation270() : base("-90/270 deg.")
		{
		}

		public override int getTheta()
		{
			return -90;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160,
			76,
			118
		})]
		public override void rotate(Point Point, int pageWidth, int pageHeight)
		{
			Point.@set((float)(pageHeight - Point.ypos()), Point.xpos());
		}

		public override Integer[] getDeRotationMatrix()
		{
			return deRotationMatrix;
		}

		[LineNumberTable(178)]
		static Rotation270()
		{
			// Holds the same values as Rotation90's matrix with the two off-diagonal signs
			// exchanged.
			deRotationMatrix = new Integer[]
			{
				new Integer(0),
				new Integer(-1),
				new Integer(1),
				new Integer(0),
				new Integer(0),
				new Integer(0)
			};
		}
	}

	/// <summary>
	/// rotate maps (x, y) to (y, pageWidth - x), so with pageWidth 800, (100, 50) becomes (50,
	/// 700). This matches VariableRotator's free turn at 90 plus the pageWidth offset.
	/// </summary>
	[Modifiers(Modifiers.Super)]
	[SourceFile("SourceFile")]
	[InnerClass(null, Modifiers.Private | Modifiers.Static)]
	internal sealed class Rotation90 : Rotator
	{
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static Integer[] deRotationMatrix;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void InitRotation90()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			109,
			107
		})]
		public Rotation90() : base("90/-270 deg.")
		{
		}

		public override int getTheta()
		{
			return 90;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			117,
			118
		})]
		public override void rotate(Point Point, int pageWidth, int pageHeight)
		{
			Point.@set(Point.ypos(), (float)(pageWidth - Point.xpos()));
		}

		public override Integer[] getDeRotationMatrix()
		{
			return deRotationMatrix;
		}

		[LineNumberTable(155)]
		static Rotation90()
		{
			deRotationMatrix = new Integer[]
			{
				new Integer(0),
				new Integer(1),
				new Integer(-1),
				new Integer(0),
				new Integer(0),
				new Integer(0)
			};
		}
	}

	[Modifiers(Modifiers.Super)]
	[SourceFile("SourceFile")]
	[InnerClass(null, Modifiers.Private | Modifiers.Static)]
	internal sealed class NoOpRotation : Rotator
	{
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static Integer[] deRotationMatrix;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void InitNoOpRotation()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			88,
			107
		})]
		public NoOpRotation() : base("No-op (0 deg.)")
		{
		}

		public override int getTheta()
		{
			return 0;
		}

		/// <summary>
		/// Leaves the point unchanged and ignores the page size.
		/// </summary>
		public override void rotate(Point Point, int pageWidth, int pageHeight)
		{
		}

		public override Integer[] getDeRotationMatrix()
		{
			return deRotationMatrix;
		}

		[LineNumberTable(134)]
		static NoOpRotation()
		{
			deRotationMatrix = new Integer[]
			{
				new Integer(1),
				new Integer(0),
				new Integer(0),
				new Integer(1),
				new Integer(0),
				new Integer(0)
			};
		}
	}
}
