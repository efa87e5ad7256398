/*
 * Ties the invoice form to its view model through ShowEntity, adding nothing.
 */
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel
{
	public class ShowInvoiceBase : ShowEntity<PELDEBEX.Client.Panel.FrmInvoiceBase, PELDEBEX.ServerCluster.Module.InvoiceBaseViewModel>
    {
    }
}
