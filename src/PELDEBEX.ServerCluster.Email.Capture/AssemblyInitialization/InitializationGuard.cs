/*
 * Declares an internal class whose static constructor, instance constructor and static Initialize
 * method have empty bodies, each marked NoInlining so the JIT keeps calls to it.
 */
using System.Runtime.CompilerServices;

namespace AssemblyInitialization
{
    internal class InitializationGuard
    {
        static bool initialized;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public InitializationGuard()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static InitializationGuard()
        {
        }
    }
}
