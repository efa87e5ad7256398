/*
 * Proxy for the invoice-term service; the generic property-object proxy base supplies all the
 * behaviour from the wrapped term service and a message service.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class InvoiceTermServiceProxy : PropertyObjectServiceProxy<InvoiceTerm, 
        IInvoiceTermService, IObjectMessageService>, IInvoiceTermService
    {
        public InvoiceTermServiceProxy(
                                IInvoiceTermService objectService,
                                IObjectMessageService objectMessageService)
            : base(objectService, objectMessageService)
		{
		}
	}
}
