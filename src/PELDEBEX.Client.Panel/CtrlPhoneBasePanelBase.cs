/*
 * Fixes the generic base panel to the phone view model, list view and item types, so phone panels
 * can derive from it.
 */
using DevExpress.XtraGrid.Columns;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Properties;
using PELDEBEX.ServerCluster.Extension;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel;

public class CtrlPhoneBasePanelBase : CtrlBasePanel<PhoneListViewModel, PhoneListView, Phone>
{
    /// <summary>
    /// Being protected, only derived panels can construct it, and it adds no setup of its own.
    /// </summary>
    protected CtrlPhoneBasePanelBase()
    {
    }
}
