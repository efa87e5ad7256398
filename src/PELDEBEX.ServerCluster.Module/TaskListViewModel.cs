/*
 * Typed list view-model for tasks that forwards a ListResponse of TaskListView items to
 * ListViewModelBase and adds nothing else.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

#pragma warning disable 1591


namespace PELDEBEX.ServerCluster.Module
{
    [Serializable]
    [DataContract]
    public class TaskListViewModel : ListViewModelBase<TaskListView>
    {
        public TaskListViewModel(ListResponse<TaskListView> listViews) : base(listViews)
        {
        }
    }
}
