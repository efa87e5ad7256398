/*
 * Contract for a disposable connector whose connection is opened asynchronously by awaiting
 * Connect.
 */
using System;
using System.Threading.Tasks;
namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public interface IQuickBooksConnector : IDisposable
    {
        Task Connect();
    }
}
