/*
 * Text block for lines set at a rotation angle; it carries the angle, a translation point and a
 * rotator. Layers merge only with other layers of exactly the same angle. joinLines switches
 * rotation normalization on around the base join whenever the lines are not already normalized.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using java.util;
namespace com.fenbebex.pdf.layout
{
	[SourceFile("SourceFile")]
	public class RotationLayer : HorizontalTextBlock
	{
		[Modifiers(Modifiers.Final)]
		internal float theta;
		[Modifiers(Modifiers.Final)]
		internal OffsetPoint translationPoint;
		private VariableRotator rotator;
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void Initialize()
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159,
			158,
			105,
			104,
			103,
			104
		})]
		internal RotationLayer(Comparator comparator, float theta, OffsetPoint translationPoint, VariableRotator rotator) : base(comparator)
		{
			this.theta = theta;
			this.translationPoint = translationPoint;
			this.rotator = rotator;
		}
		public virtual float getTheta()
		{
			return this.theta;
		}
		/// <summary>
		/// Reads the normalized flag from the baseline of the first line's head; joinLines depends
		/// on this result.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(123)]
		public virtual bool isNormalized()
		{
			return this.getFirstLine().head().baseline.isNormalized();
		}
		/// <summary>
		/// Truncates theta to an int first. So 180.4 counts as 180 and is rejected, while 90.7
		/// counts as 90 and is accepted.
		/// </summary>
		public virtual bool isRotationAxisSane()
		{
			switch (ByteCodeHelper.f2i(this.theta))
			{
				case -90:
				case 180:
				case 270:
					return false;
				default:
					return true;
			}
		}
		/// <summary>
		/// The new layer shares this layer's translation point and rotator objects.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(23)]
		protected internal override BaseBlockImpl emptyInstance()
		{
			return new RotationLayer(this.orderingSpec, this.theta, this.translationPoint, this.rotator);
		}
		public virtual OffsetPoint getTranslationPoint()
		{
			return this.translationPoint;
		}
		public virtual VariableRotator getRotator()
		{
			return this.rotator;
		}
		internal override int GetMergeKind()
		{
			return 2;
		}
		/// <summary>
		/// Uses exact float equality, so angles of 90 and 90.0001 do not merge.
		/// </summary>
		[LineNumberTable(43)]
		internal override bool canMerge(BaseBlockImpl other)
		{
			return other is RotationLayer && ((RotationLayer)other).theta == this.theta;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			15,
			141,
			117,
			102,
			117
		})]
		public override void joinLines()
		{
			// Normalization is switched on only for lines that are not already normalized. It is
			// switched off again after base.joinLines so the layer returns to its rotated state.
			int num = (!this.isNormalized()) ? 1 : 0;
			if (num != 0)
			{
				BlockLayout.SetRotationNormalized(this, this, true, 1000, 1000);
			}
			base.joinLines();
			if (num != 0)
			{
				BlockLayout.SetRotationNormalized(this, this, false, 1000, 1000);
			}
		}
		[HideFromJava]
		static RotationLayer()
		{
			HorizontalTextBlock.InitializeStatics();
		}
	}
}
