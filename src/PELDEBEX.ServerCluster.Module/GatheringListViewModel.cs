namespace PELDEBEX.ServerCluster.Module
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using System.ServiceModel;

    using PELDEBEX.ServerCluster.Object;


    /// <summary>
    /// This wraps a ListResponse of gathering list views, and its only constructor requires one.
    /// </summary>
    [DataContract]
    [System.Serializable]
    public class GatheringListViewModel : ListViewModelBase<GatheringListView>
    {
        /// <summary>
        /// Initializes a new instance of the GatheringListViewModel class.
        /// </summary>
        /// <param name="listViews">List of GatheringListView</param>
        public GatheringListViewModel(ListResponse<GatheringListView> listViews)
            : base(listViews)
        {
        }
    }
}
