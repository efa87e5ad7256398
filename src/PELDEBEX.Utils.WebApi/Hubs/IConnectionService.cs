/*
 * Contract for listing the context of every hub connection it tracks.
 */
using System.Collections.Generic;

namespace PELDEBEX.Utils.WebApi.Hubs {
    public interface IConnectionService
    {
        IEnumerable<ConnectionContext> GetAllConnectionContexts();
    }
}
