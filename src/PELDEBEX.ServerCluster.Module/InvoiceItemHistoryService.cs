using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>InvoiceItemHistory 操作类</summary>
    public class InvoiceItemHistoryService : ObjectHistoryService<InvoiceItemHistory>, IInvoiceItemHistoryService
    {
        #region Constructor
        /// <summary>InvoiceItemHistory 构造函数</summary>
        /// <param name="invoiceItemHistoryDao">InvoiceItemHistory InvoiceItemHistory仓库</param>
        public InvoiceItemHistoryService(IInvoiceItemHistoryDao invoiceItemHistoryDao)
            : base(invoiceItemHistoryDao)
        {
        }
        #endregion
    }
}
