/*
 * Wraps a ListResponse of roster rows for list display, passing it unchanged to the generic list
 * view-model base.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    [Serializable]
    public class RosterListViewModel : ListViewModelBase<RosterListView>
    {
        #region Public Constructors

        public RosterListViewModel(ListResponse<RosterListView> listViews)
            : base(listViews)
        { }

        #endregion
    }
}
