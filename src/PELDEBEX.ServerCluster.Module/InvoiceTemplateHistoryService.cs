using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// InvoiceTemplateHistoryService defines an service with <c>IObjectHistory</c> and <c>IPersist</c> operations.
    /// </summary>
    public class InvoiceTemplateHistoryService : ObjectHistoryService<InvoiceTemplateHistory>, IInvoiceTemplateHistoryService
    {
        /// <summary>
        /// Every history operation comes from ObjectHistoryService; this class only supplies the
        /// invoice template history DAO.
        /// </summary>
        public InvoiceTemplateHistoryService(IInvoiceTemplateHistoryDao invoiceTemplateHistoryDao) : base(invoiceTemplateHistoryDao)
        {
        }
    }
}
