using com.fenbebex.util.logging;
using IKVM.Attributes;
using ikvm.@internal;
using java.lang;

namespace com.fenbebex.pdf
{
	/// <summary>
	/// Turns page points into the page's displayed orientation. The fixed quarter-turn rotations
	/// are shared instances, handed out by getRotator.
	/// </summary>
	[SourceFile("SourceFile")]
	public abstract class Rotator : Object
	{
		private static Log log;

		private static Rotator noOpRotation;

		private static Rotator rotation90;

		private static Rotator rotation180;

		private static Rotator rotation270;

		private string name;

		public Rotator(string name)
		{
			this.name = name;
		}

		public abstract int getTheta();

		/// <summary>
		/// Turns the point in place. pageWidth and pageHeight are the unrotated page's.
		/// </summary>
		public abstract void rotate(Point p, int pageWidth, int pageHeight);

		public abstract Integer[] getDeRotationMatrix();

		/// <summary>
		/// Only a variable rotator can change its angle; the fixed ones refuse.
		/// </summary>
		public virtual bool setTheta(float f)
		{
			return false;
		}

		/// <summary>
		/// The fixed rotator for a whole multiple of 90 degrees (clockwise, as the /Rotate entry
		/// of a page counts them). 270 and -90 are the same turn. Any other angle gets no rotation.
		/// </summary>
		public static Rotator getRotator(int theta)
		{
			switch (((theta % 360) + 360) % 360)
			{
				case 90:
					return rotation90;
				case 180:
					return rotation180;
				case 270:
					return rotation270;
				case 0:
					return noOpRotation;
				default:
					log.warn(new StringBuilder().append("Page rotation of ").append(theta).append(" degrees is not a multiple of 90, ignoring it").toString());
					return noOpRotation;
			}
		}

		/// <summary>
		/// The rotator for a page from its /Rotate entry, which a page inherits from its page
		/// tree ancestors. A missing or non-numeric entry means no rotation.
		/// </summary>
		public static Rotator getRotator(PDFObj pageNode, PDFTextStream pdfts)
		{
			object value = pageNode.GetInheritedDictEntry("/Rotate");
			if (value != null && pdfts != null)
			{
				value = pdfts.ResolveObject(value);
			}
			if (value is Number)
			{
				return getRotator(((Number)value).intValue());
			}
			return noOpRotation;
		}

		public override string toString()
		{
			return name;
		}

		static Rotator()
		{
			log = LoggingRegistry.getLog(ClassLiteral<Rotator>.Value);
			noOpRotation = new NoOpRotation();
			rotation90 = new Rotation90();
			rotation180 = new Rotation180();
			rotation270 = new Rotation270();
		}
	}
}
