/*
 * Contract with a single method, LoadAll, that returns a list of strings.
 */
using System.Collections.Generic;

namespace PELDEBEX.Utils.WebApi {
    public interface IControllerAssemblyService
    {
        IList<string> LoadAll();
    }
}
