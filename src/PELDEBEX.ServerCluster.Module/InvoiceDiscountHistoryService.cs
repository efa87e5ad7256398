using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>InvoiceDiscountHistory 操作类</summary>
    public class InvoiceDiscountHistoryService : ObjectHistoryService<InvoiceDiscountHistory>, IInvoiceDiscountHistoryService
    {
        #region Constructor
        /// <summary>InvoiceDiscountHistory 构造函数</summary>
        /// <param name="invoiceDiscountHistoryDao">InvoiceDiscountHistory InvoiceDiscountHistory仓库</param>
        public InvoiceDiscountHistoryService(IInvoiceDiscountHistoryDao invoiceDiscountHistoryDao)
            : base(invoiceDiscountHistoryDao)
        {
        }
        #endregion
    }
}
