/*
 * Declares an internal helper class whose Initialize method and both constructors have empty
 * bodies.
 */
namespace PELDEBEX.Framework.Utils
{
    internal class XSchedulerHelper
    {
        private static bool initialized;
        internal static void Initialize()
        {
        }

        public XSchedulerHelper()
        {
        }

        static XSchedulerHelper()
        {
        }
    }

}
