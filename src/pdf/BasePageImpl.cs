/*
 * Static float helpers for page layout. isEqual and isApproxEqual compare values with a relative
 * or an absolute tolerance. writeWhitespace turns a horizontal gap into a number of space
 * characters, using getWhitespaceCnt, and writes them to an OutputHandler. getMarginSpaceCnt is a
 * virtual hook that returns zero in this class.
 */
using System.Runtime.CompilerServices;
using com.fenbebex.pdf.layout;
using com.fenbebex.util.logging;
using IKVM.Attributes;
using java.lang;

namespace com.fenbebex.pdf
{
	[SourceFile("SourceFile")]
	public abstract class BasePageImpl : AbstractPage
	{
		private static Log log = LoggingRegistry.getLog(typeof(BasePageImpl));

		private static bool debugEnabled;

		protected internal static void InitializeStatics()
		{
		}

		[LineNumberTable(new byte[] {44, 248, 70, 159, 8}), MethodImpl(MethodImplOptions.NoInlining)]
		public static int getWhitespaceCnt(float width, float dist, float spaceWidth, int maxSpaceCnt)
		{
			// The result is zero unless the gap is at least dist and both dist and spaceWidth are
			// positive. Otherwise the count is clamped to 1..maxSpaceCnt. Example: width 12, dist
			// 4, spaceWidth 4 gives floor(12 / 3.4) = 3, and with maxSpaceCnt 5 the result is 3.
			if (width >= dist && (float)dist > 0f && (float)spaceWidth > 0f)
			{
				return Math.max(1, Math.min((int)Math.floor((float)width / (spaceWidth * 0.85f)), maxSpaceCnt));
			}
			return 0;
		}

		[LineNumberTable(14), MethodImpl(MethodImplOptions.NoInlining)]
		public BasePageImpl()
		{
		}

		/// <summary>
		/// Uses a relative tolerance: the smaller value, grown by the fraction f3, must reach the
		/// larger. Example: 10 and 10.4 with f3 0.05 gives 10.5 &gt;= 10.4, so the result is true.
		/// </summary>
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
		public static bool isEqual(float f1, float f2, float f3)
		{
			if (f1 == f2)
			{
				return true;
			}
			if (f1 < f2)
			{
				return (float)(f1 + f1 * f3) >= (float)f2;
			}
			return (float)(f2 + f2 * f3) >= (float)f1;
		}

		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), LineNumberTable(35), MethodImpl(MethodImplOptions.NoInlining)]
		public static bool isApproxEqual(float f1, float f2, float f3)
		{
			// Uses an absolute tolerance with a strict comparison, so a difference exactly equal
			// to f3 is not counted as equal.
			return (float)Math.abs(f1 - f2) < (float)f3;
		}

		public virtual float getMarginSpaceCnt(float lineWidth, HorizontalLine hl)
		{
			return 0f;
		}

		[LineNumberTable(68), MethodImpl(MethodImplOptions.NoInlining)]
		public static float findVerticalDistance(HorizontalLine hl1, HorizontalLine hl2)
		{
			return HorizontalLine.findVerticalDistance(hl1, hl2);
		}

		[LineNumberTable(new byte[] {34, 105, 109, 108, 162}), MethodImpl(MethodImplOptions.NoInlining)]
		public static int writeWhitespace(float width, float spaceWidth, float avgCharWidth, int maxSpaceCnt, OutputHandler oh)
		{
			int num = 0;
			if ((float)width > 0f)
			{
				// spaceWidth fills getWhitespaceCnt's dist slot and avgCharWidth fills its
				// per-space width, so the count is floor(width / (avgCharWidth * 0.85)), and only
				// when width >= spaceWidth.
				num = getWhitespaceCnt((float)width, (float)spaceWidth, (float)avgCharWidth, maxSpaceCnt);
				if (num > 0)
				{
					oh.spaces(num);
				}
			}
			return num;
		}

		[LineNumberTable(new byte[] {159, 157, 111})]
		static BasePageImpl()
		{
			// The debug flag is read once, when the class is first initialised.
			debugEnabled = log.isDebugEnabled();
		}
	}
}
