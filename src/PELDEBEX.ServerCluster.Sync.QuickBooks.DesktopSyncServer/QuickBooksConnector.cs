/*
 * Implements the connector with no behavior: Connect returns an already completed task and Dispose
 * releases nothing.
 */
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public class QuickBooksConnector : IQuickBooksConnector
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Threading.Tasks.Task Connect()
	    {
            return System.Threading.Tasks.Task.CompletedTask;
	    }

        /// <inheritdoc />
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Dispose()
        {
        }
    }
}
