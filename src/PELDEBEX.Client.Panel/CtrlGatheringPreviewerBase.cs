/*
 * Closes the generic previewer base over gathering list views and gathering entities, adding
 * nothing else.
 */
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.DataEntity;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Client.Access.Cache;
using PELDEBEX.Client.Global;
using PELDEBEX.ServerCluster.Object.Interface;
using PELDEBEX.Client.Access.Proxy;

namespace PELDEBEX.Client.Panel {
    public class CtrlGatheringPreviewerBase : CtrlBasePreviewer<GatheringListView, Gathering> {
        /// <summary>
        /// The body is empty, so the base class's parameterless constructor, which runs implicitly
        /// first, does all construction.
        /// </summary>
        public CtrlGatheringPreviewerBase() {
        }
    }
}
