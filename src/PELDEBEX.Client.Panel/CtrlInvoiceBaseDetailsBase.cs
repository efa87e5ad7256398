/*
 * Typed bindable base for invoice detail controls, bound to invoice view models.
 */
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel
{
    public class CtrlInvoiceBaseDetailsBase : CtrlBindable<InvoiceBaseViewModel, InvoiceBase>
    {
        public CtrlInvoiceBaseDetailsBase() { }
    }
}
