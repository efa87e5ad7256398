/*
 * Holds an empty static Initialize method and a static initialized flag.
 */
namespace PELDEBEX.Utils.Win32.Runtime
{
    internal class ModuleInitializer
    {
        private static bool initialized;

        internal static void Initialize()
        {
        }
    }
}
