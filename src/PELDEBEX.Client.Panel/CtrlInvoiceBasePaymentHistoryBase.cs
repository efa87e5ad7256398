/*
 * Bindable base for the payment-history grid, typed to invoice view models and entities.
 */
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel
{
    public class CtrlInvoiceBasePaymentHistoryBase : CtrlBindable<InvoiceBaseViewModel, InvoiceBase>
    {
        public CtrlInvoiceBasePaymentHistoryBase() { }
    }
}
