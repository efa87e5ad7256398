using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>InvoicePaymentHistory 操作类</summary>
    public class InvoicePaymentHistoryService : ObjectHistoryService<InvoicePaymentHistory>, IInvoicePaymentHistoryService
    {
        #region Constructor
        /// <summary>InvoicePaymentHistory 构造函数</summary>
        /// <param name="invoicePaymentHistoryDao">InvoicePaymentHistory InvoicePaymentHistory仓库</param>
        public InvoicePaymentHistoryService(IInvoicePaymentHistoryDao invoicePaymentHistoryDao)
            : base(invoicePaymentHistoryDao)
        {
        }
        #endregion
    }
}
