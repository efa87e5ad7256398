/*
 * Bindable control base for GatheringViewModel and Gathering, parent of CtrlGatheringDetails; it
 * adds nothing to CtrlBindable.
 */
using PELDEBEX.Client.Panel;
using PELDEBEX.Client.Specifications;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel
{
    /// <summary>
    /// The CtrlGatheringDetailsBase class.
    /// </summary>
    public class CtrlGatheringDetailsBase : CtrlBindable<GatheringViewModel, Gathering>
    {
        public CtrlGatheringDetailsBase()
        {
        }
    }
}
