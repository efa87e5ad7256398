/*
 * Exposes a thread id alongside a SynchronizationContext for marshalling calls.
 */
using System.Threading;

namespace PELDEBEX.Client.Framework
{
    public interface ISyncContext
    {
        int ThreadId { get; }
        SynchronizationContext SyncContext { get; }
    }

}
