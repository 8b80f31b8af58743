// Replaces the Java class library (java.awt.geom.Line2D) for the converted code: plain geometry, no rendering.
namespace java.awt.geom
{
	public abstract class Line2D : java.lang.Object
	{
		protected Line2D() { }

		protected Line2D(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) { }

		/// <summary>A line segment from (x1, y1) to (x2, y2) in single precision.</summary>
		public class Float : Line2D
		{
			public float x1;
			public float y1;
			public float x2;
			public float y2;

			/// <summary>A line from (0, 0) to (0, 0).</summary>
			public Float() { }

			public Float(float x1, float y1, float x2, float y2)
			{
				this.x1 = x1;
				this.y1 = y1;
				this.x2 = x2;
				this.y2 = y2;
			}

			protected Float(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
		}
	}
}
