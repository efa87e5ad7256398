using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// InvoiceTaxHistoryService defines an service with <c>IObjectHistory</c> and <c>IPersist</c> operations.
    /// </summary>
    public class InvoiceTaxHistoryService : ObjectHistoryService<InvoiceTaxHistory>, IInvoiceTaxHistoryService
    {
        /// <summary>
        /// Every history operation comes from ObjectHistoryService; this class only supplies the
        /// invoice tax history DAO.
        /// </summary>
        public InvoiceTaxHistoryService(IInvoiceTaxHistoryDao invoiceTaxHistoryDao) : base(invoiceTaxHistoryDao)
        {
        }
    }
}
