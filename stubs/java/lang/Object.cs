// Replaces the Java class library (java.lang.Object) for the converted code, over .NET's object model.
namespace java.lang
{
	public class Object
	{
		public virtual bool equals(object obj) { return ReferenceEquals(this, obj); }

		public virtual int hashCode() { return global::System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		public virtual string toString() { return getClass().getName() + "@" + global::System.Convert.ToString(hashCode(), 16); }

		public virtual void finalize() { }

		public Class getClass() { return Class.ForType(GetType()); }

		public override bool Equals(object obj) { return equals(obj); }

		public override int GetHashCode() { return hashCode(); }

		public override string ToString() { return toString(); }

		public static bool instancehelper_equals(object self, object other) { return self.Equals(other); }

		public static int instancehelper_hashCode(object self) { return self.GetHashCode(); }

		/// <summary>
		/// A null self gives the string "null" here, where Java's toString on a null reference
		/// throws NullPointerException.
		/// </summary>
		public static string instancehelper_toString(object self) { return String.valueOf(self); }

		public static Class instancehelper_getClass(object self) { return Class.ForType(self.GetType()); }
	}
}
