using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>InvoiceLayoutHistory 操作类</summary>
    public class InvoiceLayoutHistoryService : ObjectHistoryService<InvoiceLayoutHistory>, IInvoiceLayoutHistoryService
    {
        #region Constructor
        /// <summary>InvoiceLayoutHistory 构造函数</summary>
        /// <param name="invoiceLayoutHistoryDao">InvoiceLayoutHistory InvoiceLayoutHistory仓库</param>
        public InvoiceLayoutHistoryService(IInvoiceLayoutHistoryDao invoiceLayoutHistoryDao)
            : base(invoiceLayoutHistoryDao)
        {
        }
        #endregion
    }
}
