using RealModelCtrl = PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel
{
    /// <inheritdoc/>
    public class CtrlOpportunityLinkToBase : CtrlLinkTo<RealModelCtrl.Opportunity>
    {
        /// <inheritdoc/>
        public CtrlOpportunityLinkToBase()
        {
        }
    }
}
