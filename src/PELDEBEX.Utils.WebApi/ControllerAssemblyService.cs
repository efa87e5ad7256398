/*
 * Holds a list of assembly names given at construction and returns that same list reference from
 * LoadAll, without loading anything.
 */
using System.Collections.Generic;

namespace PELDEBEX.Utils.WebApi
{
    public class ControllerAssemblyService : IControllerAssemblyService
    {
        private readonly IList<string> _controllerAssemblies;

        public ControllerAssemblyService(IList<string> controllerAssemblies)
        {
            _controllerAssemblies = controllerAssemblies;
        }

        public IList<string> LoadAll()
        {
            return _controllerAssemblies;
        }
    }
}
