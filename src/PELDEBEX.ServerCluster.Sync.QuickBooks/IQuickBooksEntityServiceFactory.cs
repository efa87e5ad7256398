/*
 * Hands out per-entity QuickBooks services for a SyncConfig: contact, invoice, invoice product,
 * invoice payment and job. Only the contact service is returned asynchronously, as a Task.
 */
using System.Threading.Tasks;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public interface IQuickBooksEntityServiceFactory
    {
        Task<IQuickBooksContactEntityService> GetContactService(SyncConfig config);

        IQuickBooksInvoiceEntityService GetInvoiceService(SyncConfig config);

        IQuickBooksInvoiceProductEntityService GetInvoiceProductEntityService(SyncConfig config);

        IQuickBooksInvoicePaymentEntityService GetInvoicePaymentEntityService(SyncConfig config);

        IQuickBooksJobEntityService GetJobEntityService(SyncConfig config);
    }
}
