/*
 * Specializes the generic base panel for OpportunityListViewModel, OpportunityListView and
 * Opportunity, and starts it with no data relations.
 */
using System.Data;
using RealViewCtrl = PELDEBEX.ServerCluster.Module;
using RealModelCtrl = PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel
{
	/// <inheritdoc/>
	public class CtrlOpportunityBasePanelBase : CtrlBasePanel<RealModelCtrl.OpportunityListViewModel, RealViewCtrl.OpportunityListView, RealModelCtrl.Opportunity>
	{
		/// <inheritdoc/>
		public CtrlOpportunityBasePanelBase()
		{
			// An empty list rather than null, so this panel declares no DataRelation entries.
			DataRelations = new System.Collections.Generic.List<DataRelation>()
            {
            };
		}
	}
}
