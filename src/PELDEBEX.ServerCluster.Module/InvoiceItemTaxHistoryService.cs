using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>InvoiceItemTaxHistory 操作类</summary>
    public class InvoiceItemTaxHistoryService : ObjectHistoryService<InvoiceItemTaxHistory>, IInvoiceItemTaxHistoryService
    {
        #region Constructor
        /// <summary>InvoiceItemTaxHistory 构造函数</summary>
        /// <param name="invoiceItemTaxHistoryDao">InvoiceItemTaxHistory InvoiceItemTaxHistory仓库</param>
        public InvoiceItemTaxHistoryService(IInvoiceItemTaxHistoryDao invoiceItemTaxHistoryDao)
            : base(invoiceItemTaxHistoryDao)
        {
        }
        #endregion
    }
}
