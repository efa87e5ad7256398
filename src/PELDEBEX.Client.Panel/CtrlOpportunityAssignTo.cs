/*
 * Specializes the generic assign-to control for Opportunity records and OpportunityAssignee
 * entries; neither class here adds any members.
 */
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Language;
using PELDEBEX.Utils.Common;
using System.Windows.Forms;
using PELDEBEX.Client.Framework.Common;
using PELDEBEX.Client.Access.Proxy;

namespace PELDEBEX.Client.Panel
{
    public class CtrlOpportunityAssignTo : CtrlOpportunityAssignToBase
    {
    }

    /// <summary>
    /// All assign-to behavior comes from CtrlAssignTo, closed over the two opportunity types.
    /// </summary>
    public class CtrlOpportunityAssignToBase : CtrlAssignTo<Opportunity, OpportunityAssignee>
    {
    }
}
