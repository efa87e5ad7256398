/*
 * Closes the generic base panel over the invoice view-model, list view and entity types.
 */
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel {
    public class CtrlInvoiceBaseBasePanelBase : CtrlBasePanel<InvoiceBaseListViewModel, InvoiceBaseListView, InvoiceBase> {

        public CtrlInvoiceBaseBasePanelBase()
            : base() {
        }
    }
}
