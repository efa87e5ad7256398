using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// InvoiceTemplateService defines an service with create, update, delete and load operations.
    /// </summary>
    public class InvoiceTemplateService : ObjectService<InvoiceTemplate>, IInvoiceTemplateService
    {
        /// <summary>
        /// Create, update, delete and load all come from ObjectService; this class only supplies
        /// the invoice template DAO.
        /// </summary>
        public InvoiceTemplateService(IInvoiceTemplateDao invoiceTemplateDao) : base(invoiceTemplateDao)
        {
        }
    }
}
