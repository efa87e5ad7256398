/*
 * Startup hook the launcher calls once after visual-style setup, before the main form starts.
 */
using System.Windows.Forms;

namespace Initialization
{
    internal class StartupHooks
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
        }
    }
}
