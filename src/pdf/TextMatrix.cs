/*
 * Stores a 2D affine transform as six floats in the layout [Tma Tmb 0; Tmc Tmd 0; Xpos Ypos 1],
 * with points as row vectors multiplied on the left. Composition goes through the private
 * multiply, which writes a product into a target matrix; reverseMultiply and setFromProductOf call
 * it, and translate and setXYFromProductOf inline parts of the same formula. Instances are
 * mutable, and reset, set and set_xy overwrite fields in place.
 */
namespace com.fenbebex.pdf
{
	using global::System.Diagnostics;

	using StringBuilder = global::java.lang.StringBuilder;

	using Log = com.fenbebex.util.logging.Log;
	using LoggingRegistry = com.fenbebex.util.logging.LoggingRegistry;

	using global::IKVM.Attributes;

	using Modifiers = global::IKVM.Attributes.Modifiers;

	[SourceFile("SourceFile")]
	public class TextMatrix : global::java.lang.Object
	{
		internal float Tma;
		internal float Tmb;
		internal float Tmc;
		internal float Tmd;
		internal float Xpos;
		internal float Ypos;
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static Log log;
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static bool debugEnabled;

		[LineNumberTable(new byte[] {
			159, 181, 104, 117
		})]
		public TextMatrix(float tma, float tmb, float tmc, float tmd, float xpos, float ypos)
		{
			set(tma, tmb, tmc, tmd, xpos, ypos);
		}

		/// <summary>
		/// Computes m1 × m2. All six results are evaluated as arguments before set writes any
		/// field, so _outMatrix may also be one of the inputs, as in reverseMultiply. Example:
		/// scale 2 (2,0,0,2,0,0) times translation (1,0,0,1,5,7) gives (2,0,0,2,5,7).
		/// </summary>
		[LineNumberTable(new byte[] {
			56, 255, 89, 71
		})]
		private void multiply(TextMatrix _outMatrix, float m1a, float m1b, float m1c, float m1d, float m1e, float m1f, float m2a, float m2b, float m2c, float m2d, float m2e, float m2f)
		{
			_outMatrix.set(m1a * m2a + m1b * m2c, m1a * m2b + m1b * m2d, m1c * m2a + m1d * m2c, m1c * m2b + m1d * m2d, m1e * m2a + m1f * m2c + m2e, m1e * m2b + m1f * m2d + m2f);
		}

		/// <summary>
		/// Restores the identity matrix with zero translation.
		/// </summary>
		public virtual void reset()
		{
			set(1f, 0f, 0f, 1f, 0f, 0f);
		}

		public void set(float tma, float tmb, float tmc, float tmd, float xpos, float ypos)
		{
			this.Tma = tma;
			this.Tmb = tmb;
			this.Tmc = tmc;
			this.Tmd = tmd;
			this.Xpos = xpos;
			this.Ypos = ypos;
		}

		public virtual void set_xy(float x, float y)
		{
			Xpos = x;
			Ypos = y;
		}

		[LineNumberTable(new byte[] {
			159, 177, 104, 102
		})]
		public TextMatrix()
		{
			reset();
		}

		[LineNumberTable(new byte[] {
			159, 189, 127, 11
		})]
		public TextMatrix(TextMatrix tm)
			: this(tm.Tma, tm.Tmb, tm.Tmc, tm.Tmd, tm.Xpos, tm.Ypos)
		{
		}

		[LineNumberTable(new byte[] {
			33, 127, 11
		})]
		public void set(TextMatrix tm)
		{
			set(tm.Tma, tm.Tmb, tm.Tmc, tm.Tmd, tm.Xpos, tm.Ypos);
		}

		/// <summary>
		/// Sets this to tm × this, so tm acts on points before the current transform.
		/// </summary>
		[LineNumberTable(new byte[] {
			42, 127, 48
		})]
		public virtual void reverseMultiply(TextMatrix tm)
		{
			multiply(this, tm.Tma, tm.Tmb, tm.Tmc, tm.Tmd, tm.Xpos, tm.Ypos, Tma, Tmb, Tmc, Tmd, Xpos, Ypos);
		}

		/// <summary>
		/// Same pre-multiplication as the TextMatrix overload, with the left factor given as six
		/// values.
		/// </summary>
		[LineNumberTable(new byte[] {
			51, 127, 27
		})]
		public virtual void reverseMultiply(float _ma, float _mb, float _mc, float _md, float _me, float _mf)
		{
			multiply(this, _ma, _mb, _mc, _md, _me, _mf, Tma, Tmb, Tmc, Tmd, Xpos, Ypos);
		}

		[LineNumberTable(new byte[] {
			69, 127, 48
		})]
		public virtual void setFromProductOf(TextMatrix tm1, TextMatrix tm2)
		{
			multiply(this, tm1.Tma, tm1.Tmb, tm1.Tmc, tm1.Tmd, tm1.Xpos, tm1.Ypos, tm2.Tma, tm2.Tmb, tm2.Tmc, tm2.Tmd, tm2.Xpos, tm2.Ypos);
		}

		/// <summary>
		/// Replaces only the translation with the point (tm1.Xpos, tm1.Ypos) mapped through tm2;
		/// the 2x2 part of this stays unchanged.
		/// </summary>
		[LineNumberTable(new byte[] {
			76, 159, 51
		})]
		public virtual void setXYFromProductOf(TextMatrix tm1, TextMatrix tm2)
		{
			set_xy(tm1.Xpos * tm2.Tma + tm1.Ypos * tm2.Tmc + tm2.Xpos, tm1.Xpos * tm2.Tmb + tm1.Ypos * tm2.Tmd + tm2.Ypos);
		}

		/// <summary>
		/// Pre-multiplies by a pure translation, moving the origin by (tx, ty) in this matrix's own
		/// axes. Example: with Tma = Tmd = 2 and Xpos = 10, translate(1, 0) sets Xpos to 12.
		/// </summary>
		public virtual void translate(float tx, float ty)
		{
			float x = tx * Tma + ty * Tmc + Xpos;
			Ypos = tx * Tmb + ty * Tmd + Ypos;
			Xpos = x;
		}

		public virtual float getTma()
		{
			return Tma;
		}

		public virtual float getTmb()
		{
			return Tmb;
		}

		public virtual float getTmc()
		{
			return Tmc;
		}

		public virtual float getTmd()
		{
			return Tmd;
		}

		public virtual float getXpos()
		{
			return Xpos;
		}

		public virtual float getYpos()
		{
			return Ypos;
		}

		[LineNumberTable(162)]
		public override string toString()
		{
			return new StringBuilder().append(base.toString()).append(" [").append(Tma).append(',').append(Tmb).append(',').append(Tmc).append(',').append(Tmd).append(',').append(Xpos).append(',').append(Ypos).append(']').toString();
		}

		public static void InitStatics()
		{
		}

		[LineNumberTable(new byte[] {
			159, 164, 111
		})]
		static TextMatrix()
		{
			// The log and its debug flag are looked up once, at class initialization.
			log = LoggingRegistry.getLog(global::ikvm.@internal.ClassLiteral<TextMatrix>.Value);
			debugEnabled = log.isDebugEnabled();
		}
	}
}
