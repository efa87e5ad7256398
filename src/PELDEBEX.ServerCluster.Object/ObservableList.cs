/*
 * Keeps a list of view models together with the additions, updates and deletions made since
 * Initialize, matching items by Id. Initialize loads a clean baseline and subscribes to each
 * item's Changed event. Add, Update and Remove then edit both the item list and the change lists,
 * so an item added and then removed leaves no trace and an updated new item stays an addition.
 * Items in the list are subscribed to Changed, and removing or replacing an item unsubscribes the
 * old instance.
 */
using System.Collections;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Object
{
    using System;

    [Serializable]
    public class ObservableList<T> : ViewModelBase, IEnumerable<T> where T : ViewModelBase, IObjectBase
    {
        private IList<T> m_items;
        private IList<T> m_addList;
        private IList<T> m_updateList;
        private IList<T> m_deleteList;

        public ObservableList()
        {
            m_items = new List<T>();
            m_addList = new List<T>();
            m_updateList = new List<T>();
            m_deleteList = new List<T>();
        }

        public IEnumerable<T> ItemList => m_items;

        public IEnumerable<T> AddList => m_addList;

        public IEnumerable<T> UpdateList => m_updateList;

        public IEnumerable<T> DeleteList => m_deleteList;

        public int Count => m_items.Count;

        public IEnumerator<T> GetEnumerator()
        {
            return m_items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Initialize(IList<T> items)
        {
            // The old items are unsubscribed before the list is cleared so that their Changed
            // events no longer reach this list.
            foreach (var item in m_items)
            {
                item.Changed -= ViewModel_Changed;
            }

            m_items.Clear();
            
            foreach (var item in items)
            {
                // Null entries are skipped, and each loaded item has its IsChanged reset so the
                // baseline starts clean.
                if (item == null)
                {
                    continue;
                }

                item.Changed += ViewModel_Changed;
                item.IsChanged = false;
                m_items.Add(item);
            }

            m_addList.Clear();
            m_updateList.Clear();
            m_deleteList.Clear();

            IsChanged = false;
        }

        public Guid Add(T item)
        {
            // Any Id already on the item is replaced with a fresh Guid, which is returned to the
            // caller.
            item.Id = Guid.NewGuid();
            item.Changed += ViewModel_Changed;
            m_items.Add(item);
            m_addList.Add(item);
            IsChanged = true;
            return item.Id;
        }

        public void Remove(T item)
        {
            var eraseAddResult = DeleteItem(item, m_addList);
            DeleteItem(item, m_updateList);

            var deleteResult = DeleteItem(item, m_items);

            // Example: an item loaded by Initialize and then removed goes to the delete list, and
            // only once even if it is removed twice; an item created by Add and removed before
            // saving leaves the add list and never reaches the delete list.
            if (deleteResult && !eraseAddResult && !SetItem(item, m_deleteList))
            {
                m_deleteList.Add(item);
            }

            if (deleteResult || eraseAddResult)
            {
                item.Changed -= ViewModel_Changed;
                IsChanged = true;
            }
        }

        public void Update(T item)
        {
            // An item still in the add list is replaced there and stays an addition; otherwise its
            // entry in the update list is replaced, or the item is appended.
            if (!SetItem(item, m_addList) && !SetItem(item, m_updateList))
            {
                m_updateList.Add(item);
            }

            // Swaps in item for the stored instance with the same Id, moves the Changed
            // subscription to it and marks the list changed.
            SetItem(item, m_items, true);
        }

        public T Get(Guid id)
        {
            return FindItem(id, m_items);
        }

        private bool SetItem(T item, IList<T> list, bool subscribeChangedEvent = false)
        {
            for (var i = 0; i < list.Count; i++)
            {
                var eleItem = list[i];
                // Only the first entry with a matching Id is replaced.
                if (eleItem.Id == item.Id)
                {
                    if (subscribeChangedEvent)
                    {
                        item.Changed += ViewModel_Changed;
                    }

                    list[i] = item;

                    if (subscribeChangedEvent)
                    {
                        eleItem.Changed -= ViewModel_Changed;
                        IsChanged = true;
                    }

                    return true;
                }
            }

            return false;
        }

        private bool DeleteItem(T item, IList<T> list)
        {
            var eleItem = FindItem(item.Id, list);

            if (eleItem == null)
            {
                return false;
            }
            
            list.Remove(eleItem);
            return true;
        }

        private T FindItem(Guid id, IList<T> list)
        {
            foreach (var item in list)
            {
                if (item.Id == id)
                {
                    return item;
                }
            }

            // Null means no item has that Id, and both Get and DeleteItem rely on this.
            return null;
        }
    }
}
