/*
 * Converts contacts between JalneLixCustomer and QuickBooksCustomer, and also classifies an Intuit
 * Customer as a CustomerType.
 */
using Intuit.Ipp.Data;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public interface IQuickBooksContactConverter : ISyncEntityConvertService<string, JalneLixCustomer, QuickBooksCustomer>
    {
        CustomerType GetQuickBooksCustomerType(Customer customer);
    }
}
