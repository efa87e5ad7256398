/*
 * Serializable data-contract view model that hands a phone list-view response to
 * ListViewModelBase.
 */
using PELDEBEX.ServerCluster.Object;
using System;
using System.Runtime.Serialization;
namespace PELDEBEX.ServerCluster.Module
{
	[Serializable]
	[DataContract]
	public class PhoneListViewModel : ListViewModelBase<PhoneListView>
	{
		public PhoneListViewModel(ListResponse<PhoneListView> listViews) : base(listViews)
		{
		}
	}
}
