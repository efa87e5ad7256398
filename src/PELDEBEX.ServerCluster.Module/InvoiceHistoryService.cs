using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>发票历史</summary>
    public class InvoiceHistoryService : EntityHistoryService<InvoiceHistory>, IInvoiceHistoryService
    {
        #region Constructor
        /// <summary>InvoiceHistory 构造函数</summary>
        public InvoiceHistoryService(IInvoiceHistoryDao invoiceHistoryDao)
            : base(invoiceHistoryDao)
        {
        }
        #endregion
    }
}
