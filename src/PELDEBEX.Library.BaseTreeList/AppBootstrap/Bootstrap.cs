/*
 * Initialize has an empty body, so calling it has no effect.
 */
using DevExpress.XtraTreeList;

namespace AppBootstrap
{
    class Bootstrap
    {
        internal static void Initialize() { }
    }
}
