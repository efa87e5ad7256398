/*
 * Keeps a working list of items alongside pending add, update and delete lists, matched by Guid
 * Id, so a caller can edit in memory and later read what changed. Add, Update and Remove keep the
 * item list and the change lists consistent with each other. ClearUpdateInfo empties only the
 * change lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Object
{
	[Serializable]
	public partial class UpdateBag<T> : IEnumerable<T> where T : IObjectBase
	{
		protected IList<T> m_items;
		protected readonly IList<T> m_addList;
		protected readonly IList<T> m_updateList;
		protected readonly IList<T> m_deleteList;

		public UpdateBag(IList<T> items)
		{
			m_items = items;
			m_addList = new List<T>();
			m_updateList = new List<T>();
			m_deleteList = new List<T>();
		}

		public UpdateBag(IList<T> addList, IList<T> updateList, IList<T> deleteList)
		{
			m_items = new List<T>();
			m_addList = addList;
			m_updateList = updateList;
			m_deleteList = deleteList;
		}

		public IEnumerable<T> ItemList { get { return m_items; } }
		public IEnumerable<T> AddList { get { return m_addList; } }
		public IEnumerable<T> UpdateList { get { return m_updateList; } }
		public IEnumerable<T> DeleteList { get { return m_deleteList; } }
		public int Count { get { return m_items.Count; } }

		public IEnumerator<T> GetEnumerator()
		{
			return m_items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public virtual Guid Add(T item)
		{
			// Any existing Id is overwritten with a fresh Guid, and that Guid is returned.
			item.Id = Guid.NewGuid();
			m_items.Add(item);
			m_addList.Add(item);
			return item.Id;
		}

		public virtual void Remove(T item)
		{
			var fromAdd = DeleteItem(item, m_addList);
			DeleteItem(item, m_updateList);

			// An item still pending add is simply dropped. Only removing a previously existing
			// item queues a delete, and an entry with the same Id is replaced rather than
			// duplicated.
			if (DeleteItem(item, m_items) && (!fromAdd && !SetItem(item, m_deleteList)))
				m_deleteList.Add(item);
		}

		public void Update(T item)
		{
			// A pending add absorbs the update in place, so the item stays only in the add list.
			// Otherwise the update list gains or replaces the item.
			if (!SetItem(item, m_addList) && !SetItem(item, m_updateList))
				m_updateList.Add(item);

			// This replaces only an item already present, so an unknown Id is queued as an update
			// but not added to the items.
			SetItem(item, m_items);
		}

		public void ClearUpdateInfo()
		{
			m_addList.Clear();
			m_deleteList.Clear();
			m_updateList.Clear();
		}

		public void ClearItems()
		{
			m_items.Clear();
		}

		public T Get(Guid id)
		{
			return FindItem(id, m_items);
		}

		private bool SetItem(T item, IList<T> list)
		{
			for(var i = 0; i < list.Count; i++)
				if (list[i].Id == item.Id)
				{
					list[i] = item;
					return true;
				}

			return false;
		}

		private bool DeleteItem(T item, IList<T> list)
		{
			var itemToDelete = FindItem(item.Id, list);
			if(itemToDelete == null)
				return false;

			list.Remove(itemToDelete);
			return true;
		}

		private T FindItem(Guid id, IList<T> list)
		{
			foreach (var it in list)
				if (it.Id == id)
					return it;

			return default(T);
		}
	}
}
