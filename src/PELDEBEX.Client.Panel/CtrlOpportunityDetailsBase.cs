/*
 * Closes the generic bindable control over the opportunity view model and entity, adding nothing
 * else.
 */
using System.Windows.Forms;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel
{
    public class CtrlOpportunityDetailsBase : CtrlBindable<OpportunityViewModel, Opportunity>
    {
        public CtrlOpportunityDetailsBase()
        {
        }
    }
}
