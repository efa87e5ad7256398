/*
 * Handles a CustomerTypeChangeMessage that is passed in through a single Invoke call.
 */
namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public interface ICustomerTypeChangeMessageService
    {
        void Invoke(CustomerTypeChangeMessage customerTypeChangeMessage);
    }
}
