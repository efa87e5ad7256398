/*
 * Produces a QuickBooksSyncParam from an ISyncService for each of four sync kinds: contact,
 * invoice, invoice product and project.
 */
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public interface IQuickBooksSyncParamProvider
    {
        QuickBooksSyncParam GetQuickBooksContactSyncParam(ISyncService syncService);

        QuickBooksSyncParam GetQuickBooksInvoiceSyncParam(ISyncService syncService);

        QuickBooksSyncParam GetQuickBooksInvoiceProductSyncParam(ISyncService syncService);

        QuickBooksSyncParam GetQuickBooksProjectSyncParam(ISyncService syncService);
    }
}
