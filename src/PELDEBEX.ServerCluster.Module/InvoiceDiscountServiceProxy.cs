using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
	/// <summary>
	/// InvoiceDiscount 动态代理类
	/// </summary>
	public class InvoiceDiscountServiceProxy : PropertyObjectServiceProxy<InvoiceDiscount, IInvoiceDiscountService, IObjectMessageService>, IInvoiceDiscountService
	{
		/// <summary>InvoiceDiscount 构造函数</summary>
		public InvoiceDiscountServiceProxy(IInvoiceDiscountService invoiceDiscountService, IObjectMessageService objectMessageService)
            : base(invoiceDiscountService, objectMessageService)
        {
        }
	}
}
