// Replaces the Java class library (java.lang.reflect.Constructor, InvocationTargetException) for the converted code, over .NET reflection.
namespace java.lang.reflect
{
	/// <summary>A public constructor of a class; made by Class.getConstructor from the .NET constructor it found.</summary>
	public sealed class Constructor : java.lang.Object
	{
		private readonly global::System.Reflection.ConstructorInfo info;

		public Constructor(global::System.Reflection.ConstructorInfo info) { this.info = info; }

		/// <summary>Runs the constructor; an exception it throws comes back wrapped in InvocationTargetException.</summary>
		public object newInstance(object[] args, ikvm.@internal.CallerID caller)
		{
			if (info.DeclaringType.IsAbstract) throw new InstantiationException(Class.ForType(info.DeclaringType).getName());
			try
			{
				return info.Invoke(args);
			}
			catch (global::System.Reflection.TargetInvocationException ex)
			{
				throw new InvocationTargetException(ex.InnerException);
			}
			catch (global::System.ArgumentException ex)
			{
				throw new IllegalArgumentException(ex.Message);
			}
			catch (global::System.Reflection.TargetParameterCountException ex)
			{
				throw new IllegalArgumentException(ex.Message);
			}
		}
	}

	public class InvocationTargetException : ReflectiveOperationException
	{
		public InvocationTargetException(global::System.Exception target) : base(null, target) { }
	}
}
