/*
 * Collects identifiers of deleted calendar items in a set and hands them out in one batch,
 * emptying the set as it does so. An identifier is therefore returned only once until it is added
 * again. The header service drains it while loading external headers.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public interface IMicrosoft365AccountCalendarDeleteItemService
    {
        void AddDeletedItem(string microsoft365Id);
        IList<string> LoadAllDeletedItemsAndClearList();
    }

    [System.Serializable]
    public class Microsoft365AccountCalendarDeleteItemService : IMicrosoft365AccountCalendarDeleteItemService
    {
        /// <summary>
        /// A hash set keeps only one entry when the same identifier is added twice.
        /// </summary>
        private readonly ISet<string> m_microsoft365Ids;

        public Microsoft365AccountCalendarDeleteItemService()
        {
            m_microsoft365Ids = new HashSet<string>();
        }

        public void AddDeletedItem(string microsoft365Id)
        {
            m_microsoft365Ids.Add(microsoft365Id);
        }
        /// <summary>
        /// Copies the set into a new list before clearing it, so the returned list stays intact.
        /// Its order is hash-set enumeration order, and an empty set yields an empty list.
        /// </summary>
        public IList<string> LoadAllDeletedItemsAndClearList()
        {
            var items = m_microsoft365Ids.ToList();
            m_microsoft365Ids.Clear();
            return items;
        }
    }

}
