/*
 * Wraps a ListResponse of SMSMainListView rows in a view model by passing it unchanged to
 * ListViewModelBase, adding no state or behaviour of its own.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    public class SMSMainListViewModel : ListViewModelBase<SMSMainListView>
    {
        public SMSMainListViewModel(ListResponse<SMSMainListView> listViews) : base(listViews)
        {
        }
    }
}
