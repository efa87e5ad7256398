/*
 * Specializes the generic previewer control for OpportunityListView rows and Opportunity records
 * through an empty base class.
 */
using System.Windows.Forms;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Framework.Common;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Panel
{
    public partial class CtrlOpportunityPreviewer : CtrlOpportunityPreviewerBase
    {
        /// <summary>
        /// The static constructor performs no work.
        /// </summary>
        static CtrlOpportunityPreviewer()
        {
        }
    }

    /// <summary>
    /// All preview behavior comes from CtrlBasePreviewer, closed over the list-view and entity
    /// types.
    /// </summary>
    public class CtrlOpportunityPreviewerBase : CtrlBasePreviewer<OpportunityListView, Opportunity>
    {
    }
}
