/*
 * Closes the generic editor form over opportunity types, for FrmOpportunity to extend.
 */
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel
{
    public class FrmOpportunityBase : FrmEditor<OpportunityViewModel, Opportunity>
    {
        
        public FrmOpportunityBase()
        {
        }
    }
}
