using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>发票排版</summary>
    public class InvoiceLayoutService : ObjectService<InvoiceLayout>, IInvoiceLayoutService
    {
        #region Constructor
        /// <summary>InvoiceLayout 构造函数</summary>
        /// <param name="invoiceLayoutDao">InvoiceLayout InvoiceLayout仓库</param>
        public InvoiceLayoutService(IInvoiceLayoutDao invoiceLayoutDao)
            : base(invoiceLayoutDao)
        {
        }
        #endregion
    }
}
