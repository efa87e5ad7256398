/*
 * Pairs invoice company storage with change notices. Get forwards straight to the wrapped service.
 * SaveOrUpdate first writes through that service and only then calls the message service's
 * OnChanged with the same company, so a write that throws sends no notice.
 */
namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>InvoiceCompany 动态代理类</summary>
    public class InvoiceCompanyServiceProxy : IInvoiceCompanyService
    {
        #region Private Members
		private readonly IInvoiceCompanyService m_invoiceCompanyService;
        /// <summary>
        /// Notified after each SaveOrUpdate that returns without throwing.
        /// </summary>
        private readonly IInvoiceCompanyMessageService m_invoiceCompanyMessageService;
        #endregion

        #region Constructor
        /// <summary>InvoiceCompany 构造函数</summary>
        /// <param name="invoiceCompanyService">invoiceCompany 操作对象</param>
        /// <param name="invoiceCompanyMessageService">invoiceCompany 消息服务对象</param>
        public InvoiceCompanyServiceProxy(IInvoiceCompanyService invoiceCompanyService, IInvoiceCompanyMessageService invoiceCompanyMessageService)
        {
            m_invoiceCompanyService = invoiceCompanyService;
            m_invoiceCompanyMessageService = invoiceCompanyMessageService;
        }
        #endregion

        /// <summary>获取发票公司信息</summary>
        /// <returns>InvoiceCompany 对象</returns>
        public InvoiceCompany Get()
        {
            // Reads are not announced; only SaveOrUpdate triggers a message.
            return m_invoiceCompanyService.Get();
        }

        /// <summary>保存或更新发票公司信息</summary>
        /// <param name="invoiceCompany">InvoiceCompany 发票公司</param>
        public void SaveOrUpdate(InvoiceCompany invoiceCompany)
        {
            //数据操作
            m_invoiceCompanyService.SaveOrUpdate(invoiceCompany);
            //消息通知
            m_invoiceCompanyMessageService.OnChanged(invoiceCompany);
        }
    }
}
