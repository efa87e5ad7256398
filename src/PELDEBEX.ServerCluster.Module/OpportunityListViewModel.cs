/*
 * Wraps a list response of opportunity rows in the shared list view model and switches its footer
 * on.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Runtime.Serialization;

    using Object;

    [Serializable]
    [DataContract]
    public class OpportunityListViewModel : ListViewModelBase<OpportunityListView>
    {
        public OpportunityListViewModel( ListResponse<OpportunityListView> listViews )
            : base( listViews )
        {
            ShowFooter = true;
        }
    }
}
