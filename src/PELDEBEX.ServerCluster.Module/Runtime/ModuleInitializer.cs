/*
 * Internal class holding a static Initialize entry point whose body is empty.
 */
namespace PELDEBEX.ServerCluster.Module.Runtime
{
    internal class ModuleInitializer
    {
        static bool initialized;
        internal static void Initialize() { }

    }
}
