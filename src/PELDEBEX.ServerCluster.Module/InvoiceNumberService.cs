using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>发票编号</summary>
    public class InvoiceNumberService : ObjectService<InvoiceNumber>, IInvoiceNumberService
    {
        #region Constructor
        /// <summary>InvoiceNumber 构造函数</summary>
        /// <param name="invoiceNumberDao">InvoiceNumber InvoiceNumber仓库</param>
        public InvoiceNumberService(IInvoiceNumberDao invoiceNumberDao)
            : base(invoiceNumberDao)
        {
        }
        #endregion
    }
}
