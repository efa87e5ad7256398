/*
 * Contract for asynchronously sending a typed payload, tagged with a message type string, to one
 * hub connection or many by connection id, with optional cancellation.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace PELDEBEX.Utils.WebApi.Hubs {
    public interface IConnectionMessageService
    {
        Task SendMessage<T>(IEnumerable<string> connectionIds, string messageType, T data, CancellationToken cancellationToken = default(CancellationToken));

        Task SendMessage<T>(string connectionId, string messageType, T data, CancellationToken cancellationToken = default(CancellationToken));
    }
}
