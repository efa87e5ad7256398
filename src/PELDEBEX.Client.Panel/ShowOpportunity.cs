/*
 * Binds the generic ShowEntity to FrmOpportunity and the opportunity view model, so opportunities
 * open in that form; it adds no behaviour of its own.
 */
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel
{
    public class ShowOpportunity : ShowEntity<FrmOpportunity, OpportunityViewModel>
    {        
        
        public ShowOpportunity()
        {
            
        }
    }    
}
