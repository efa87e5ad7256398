/*
 * Collects the Microsoft 365 ids of deleted contacts in a set, so repeated ids are kept once.
 * LoadAllDeletedItemsAndClearList returns them as a list copy and empties the set, so each id is
 * handed out only once.
 */
using System.Collections.Generic;
using System.Linq;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    [System.Serializable]
    public class Microsoft365AccountContactDeleteItemService : IMicrosoft365AccountContactDeleteItemService
    {
        private readonly ISet<string> m_microsoft365Ids;

        public Microsoft365AccountContactDeleteItemService()
        {
            m_microsoft365Ids = new HashSet<string>();
        }

        public void AddDeletedItem(string microsoft365Id)
        {
            m_microsoft365Ids.Add(microsoft365Id);
        }

        public IList<string> LoadAllDeletedItemsAndClearList()
        {
            var result = m_microsoft365Ids.ToList();

            m_microsoft365Ids.Clear();

            return result;
        }
    }
}
