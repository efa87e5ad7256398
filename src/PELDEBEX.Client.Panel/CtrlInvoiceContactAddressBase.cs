/*
 * Specializes CtrlBindable for the invoice view model and invoice types, adding nothing but an
 * empty parameterless constructor.
 */
namespace PELDEBEX.Client.Panel
{
    public class CtrlInvoiceContactAddressBase : CtrlBindable<PELDEBEX.ServerCluster.Module.InvoiceBaseViewModel, PELDEBEX.ServerCluster.Module.InvoiceBase>
    {
        /// <summary>
        /// Create new instance
        /// </summary>
        public CtrlInvoiceContactAddressBase()
        {
        }
    }
}
