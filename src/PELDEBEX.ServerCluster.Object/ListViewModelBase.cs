/*
 * Abstract base for list view models that holds one page of rows from a ListResponse, the page
 * count derived from the response's total, a footer flag and a waiting view model, all serialized
 * as data members.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.Object
{
	[Serializable]
	[DataContract]
	public abstract class ListViewModelBase<T> : NotifiableObject where T : IId, INotifyPropertyChanged
	{
		private IList<T> m_listViews;
		private int m_pageCount;
		private bool m_showFooter;
		private WaitingViewModel m_waitingViewModel;

		protected ListViewModelBase(ListResponse<T> listViews) : this(listViews, ObjectGlobal.DefaultPageSize)
		{
		}

		protected ListViewModelBase(ListResponse<T> listViews, int pageSize)
		{
			m_waitingViewModel = new WaitingViewModel();

			ListViews = listViews.Data;
			// This is ceiling division: a total of 25 with page size 10 gives 24/10+1 = 3, a total
			// of 0 still yields 1 page, and a page size of zero throws.
			PageCount = ((listViews.Total - 1)/pageSize) + 1;
		}

		[DataMember]
		public IList<T> ListViews
		{
			get { return m_listViews; }
			set { m_listViews = value; }
		}

		[DataMember]
		public int PageCount
		{
			get { return m_pageCount; }
			set { m_pageCount = value; }
		}

		[DataMember]
		public bool ShowFooter
		{
			get { return m_showFooter; }
			set { m_showFooter = value; }
		}

		/// <summary>
		/// Publicly read-only; it is created in the constructor and set privately only when deserialized.
		/// </summary>
		[DataMember]
		public WaitingViewModel WaitingViewModel { get { return m_waitingViewModel;} private set { m_waitingViewModel = value; } }
	}
}
