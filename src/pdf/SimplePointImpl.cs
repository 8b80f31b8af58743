/*
 * A mutable two-dimensional float point implementing Point. The no-argument constructor leaves
 * both coordinates at 0, and set or the single-coordinate setters overwrite them in place, so
 * callers can reuse one instance as a buffer.
 */
using System;
using IKVM.Attributes;
using com.fenbebex.pdf;
namespace com.fenbebex.pdf
{
	[SourceFile("SourceFile")]
	[Implements(new string[] {"com.fenbebex.pdf.Point"})]
	public class SimplePointImpl : java.lang.Object, Point
	{
		private float x;

		private float y;

		public SimplePointImpl()
		{
		}

		public virtual void set(float f1, float f2)
		{
			x = f1;
			y = f2;
		}

		public virtual float xpos()
		{
			return x;
		}

		public virtual float ypos()
		{
			return y;
		}

		public SimplePointImpl(float f1, float f2)
		{
			x = f1;
			y = f2;
		}

		public virtual void setxpos(float f)
		{
			x = f;
		}

		public virtual void setypos(float f)
		{
			y = f;
		}
	}
}
