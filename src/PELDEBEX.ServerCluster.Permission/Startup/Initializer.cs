/*
 * Holds a static Initialize method whose body is empty, so calling it does nothing.
 */
namespace Startup
{
    internal class Initializer
    {
        internal static void Initialize()
        {
        }
    }
}
