/*
 * Wraps a ListResponse of TicketListView rows and passes it unchanged to ListViewModelBase, adding
 * no members of its own.
 */
#region

using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

#endregion

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    public class TicketListViewModel : ListViewModelBase<TicketListView>
    {
        public TicketListViewModel(ListResponse<TicketListView> listViews) : base(listViews)
        {

        }
    }
}
