/*
 * Bindable control base for GatheringViewModel and Gathering; it adds no members beyond what
 * CtrlBindable supplies.
 */
using PELDEBEX.Client.Panel;
using PELDEBEX.Client.Specifications;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel
{
    /// <summary>
    /// The CtrlGatheringAttendeeBase class.
    /// </summary>
    public class CtrlGatheringAttendeeBase : CtrlBindable<GatheringViewModel, Gathering>
    {
        public CtrlGatheringAttendeeBase()
        {
        }
    }
}
