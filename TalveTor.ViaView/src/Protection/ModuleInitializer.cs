/*
 * Defines a class whose static constructor, instance constructor and Initialize method all have
 * empty bodies. Each one is marked NoInlining, which keeps the JIT from folding it into its
 * callers.
 */
using System.Runtime.CompilerServices;

namespace Protection
{
	internal class ModuleInitializer
	{
		private static bool initialized;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Initialize()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ModuleInitializer()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static ModuleInitializer()
		{
		}
	}
}
