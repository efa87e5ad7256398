/*
 * Adds raw receive-payment lookup by id to the payment-agent entity contract, with headers typed
 * as object.
 */
using QBFC13Lib;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public interface IInvoicePaymentService : IEntityService<QuickBooksPaymentAgent, object>
    {
        IReceivePaymentRet GetPaymentRet(string id);
    }
}
