using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// InvoiceStatusHistoryService defines an service with <c>IObjectHistory</c> and <c>IPersist</c> operations.
    /// </summary>
    public class InvoiceStatusHistoryService : ObjectHistoryService<InvoiceStatusHistory>, IInvoiceStatusHistoryService
    {
        /// <summary>
        /// All persistence and history operations come from ObjectHistoryService; this class only
        /// binds the invoice status history DAO to it.
        /// </summary>
        public InvoiceStatusHistoryService(IInvoiceStatusHistoryDao invoiceStatusHistoryDao) : base(invoiceStatusHistoryDao)
        {
        }
    }
}
