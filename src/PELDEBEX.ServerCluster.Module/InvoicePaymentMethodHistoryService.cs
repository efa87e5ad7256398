using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>InvoicePaymentMethodHistory 操作类</summary>
    public class InvoicePaymentMethodHistoryService : ObjectHistoryService<InvoicePaymentMethodHistory>, IInvoicePaymentMethodHistoryService
    {
        #region Constructor
        /// <summary>InvoicePaymentMethodHistory 构造函数</summary>
        /// <param name="invoicePaymentMethodHistoryDao">InvoicePaymentMethodHistory InvoicePaymentMethodHistory仓库</param>
        public InvoicePaymentMethodHistoryService(IInvoicePaymentMethodHistoryDao invoicePaymentMethodHistoryDao)
            : base(invoicePaymentMethodHistoryDao)
        {
        }
        #endregion
    }
}
