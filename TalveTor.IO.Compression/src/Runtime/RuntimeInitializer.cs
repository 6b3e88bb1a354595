/*
 * Internal class whose Initialize method and both constructors have empty bodies; NoInlining keeps
 * every call to them a real call rather than merged into its caller.
 */
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace TalveTor.IO.Compression.Runtime
{
    internal class RuntimeInitializer
    {
        private static bool initialized;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RuntimeInitializer()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static RuntimeInitializer()
        {
        }
    }
}
