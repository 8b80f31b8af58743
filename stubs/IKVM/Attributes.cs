// Replaces IKVM's runtime (IKVM.Attributes): the metadata attributes the converter left on the code; they carry no behaviour here.
namespace IKVM.Attributes
{
	[System.Flags]
	public enum Modifiers : ushort
	{
		Public = 0x0001,
		Private = 0x0002,
		Protected = 0x0004,
		Static = 0x0008,
		Final = 0x0010,
		Super = 0x0020,
		Synchronized = 0x0020,
		Bridge = 0x0040,
		Abstract = 0x0400,
		Synthetic = 0x1000,
	}

	[System.AttributeUsage(System.AttributeTargets.All, AllowMultiple = true)]
	public sealed class ModifiersAttribute : System.Attribute
	{
		/// <summary>
		/// The argument is dropped, so the Modifiers property reads back as 0 unless it is set by
		/// name; IKVM's attribute keeps the value it is given.
		/// </summary>
		public ModifiersAttribute(Modifiers modifiers) { }
		public ModifiersAttribute() { }
		public Modifiers Modifiers { get; set; }
	}

	[System.AttributeUsage(System.AttributeTargets.All)]
	public sealed class LineNumberTableAttribute : System.Attribute
	{
		public LineNumberTableAttribute(ushort line) { }
		public LineNumberTableAttribute(params byte[] table) { }
	}

	[System.AttributeUsage(System.AttributeTargets.All)]
	public sealed class SourceFileAttribute : System.Attribute
	{
		public SourceFileAttribute(string file) { }
	}

	[System.AttributeUsage(System.AttributeTargets.All)]
	public sealed class ThrowsAttribute : System.Attribute
	{
		public ThrowsAttribute(params string[] classes) { }
		public ThrowsAttribute(params global::System.Type[] classes) { }
	}

	[System.AttributeUsage(System.AttributeTargets.All)]
	public sealed class InnerClassAttribute : System.Attribute
	{
		public InnerClassAttribute(string innerClassName, Modifiers modifiers) { }
	}

	[System.AttributeUsage(System.AttributeTargets.All)]
	public sealed class ImplementsAttribute : System.Attribute
	{
		public ImplementsAttribute(params string[] interfaces) { }
	}

	[System.AttributeUsage(System.AttributeTargets.All)]
	public sealed class NameSigAttribute : System.Attribute
	{
		public NameSigAttribute(string name, string sig) { }
	}

	[System.AttributeUsage(System.AttributeTargets.All)]
	public sealed class HideFromJavaAttribute : System.Attribute
	{
	}

	[System.AttributeUsage(System.AttributeTargets.All)]
	public sealed class HideFromReflectionAttribute : System.Attribute
	{
	}
}
