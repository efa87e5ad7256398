/*
 * Defines DefaultModule, a BaseClass subclass that adds only a parameterless constructor.
 */
namespace PELDEBEX.Client.Framework
{
    public class DefaultModule : BaseClass
    {
        public DefaultModule()
        {
        }
    }
}
