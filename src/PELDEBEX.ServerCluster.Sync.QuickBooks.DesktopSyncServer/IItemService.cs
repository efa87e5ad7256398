/*
 * Item contract over invoice-product agents and sync headers, adding a delete overload that takes
 * a list-delete type.
 */
using QBFC13Lib;
using System.Threading.Tasks;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public interface IItemService : IEntityService<QuickBooksInvoiceProductAgent, QuickBooksInvoiceProductSyncHeader>
    {
        Task Delete(string id, ENListDelType delType);
        Task<string> FindOrSaveEmptyItem();
    }
}
