using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// InvoiceStatusService defines an service with create, update, delete and load operations.
    /// </summary>
    public class InvoiceStatusService : ObjectService<InvoiceStatus>, IInvoiceStatusService
    {
        /// <summary>
        /// Create, update, delete and load all come from ObjectService; this class only supplies
        /// the invoice status DAO.
        /// </summary>
        public InvoiceStatusService(IInvoiceStatusDao invoiceStatusDao) : base(invoiceStatusDao)
        {
        }
    }
}
