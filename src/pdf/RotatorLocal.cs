/*
 * Gives each thread its own VariableRotator, created by the synchronized initialValue the first
 * time that thread reads it.
 */
using System.Runtime.CompilerServices;
using java.lang;

namespace com.fenbebex.pdf
{
	internal sealed class RotatorLocal : ThreadLocal
	{
		public static void EnsureLoaded()
		{
		}

		internal RotatorLocal()
		{
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		protected override object initialValue()
		{
			return new VariableRotator();
		}
	}
}
