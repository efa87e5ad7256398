/*
 * Fixes the generic base panel to the gathering view model, list row and entity types.
 */
namespace PELDEBEX.Client.Panel
{
    using PELDEBEX.ServerCluster.Module;

    public class CtrlGatheringBasePanelBase : CtrlBasePanel<GatheringListViewModel, GatheringListView, Gathering>
    {
    }
}
