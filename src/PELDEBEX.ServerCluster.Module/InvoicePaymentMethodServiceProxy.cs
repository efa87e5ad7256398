using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
	/// <summary>InvoicePaymentMethod 动态代理类</summary>
	public class InvoicePaymentMethodServiceProxy : PropertyObjectServiceProxy<InvoicePaymentMethod, IInvoicePaymentMethodService, IObjectMessageService>, IInvoicePaymentMethodService
	{
		/// <summary>InvoicePaymentMethod 构造函数</summary>
		public InvoicePaymentMethodServiceProxy(IInvoicePaymentMethodService invoicePaymentMethodService, IObjectMessageService invoicePaymentMethodMessageService)
            : base(invoicePaymentMethodService, invoicePaymentMethodMessageService)
        {
        }
	}
}
