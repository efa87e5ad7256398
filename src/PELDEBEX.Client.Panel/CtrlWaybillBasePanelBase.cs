/*
 * Binds the generic base panel to waybill types: view model, list view and entity.
 */
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel
{
    public class CtrlWaybillBasePanelBase : CtrlBasePanel<WaybillListViewModel, WaybillListView, Waybill>
    {
        #region Constructors

        public CtrlWaybillBasePanelBase()
        {

        }

        #endregion
    }
}
