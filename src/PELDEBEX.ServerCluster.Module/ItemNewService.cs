using System;
using System.Linq;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Relation
{
    /// <summary>
    /// Data access for the item records (ItemNew): whether a user knows of and has read an item, one row per user,
    /// item and direction.
    /// </summary>
    public class ItemNewDao : ObjectDao<ItemNew>, IItemNewDao
    {
    }

    /// <summary>The item records that the desktop client reads and marks (its background daemon, the Outlook sync).</summary>
    public interface IItemNewService
    {
        ItemNew Read(Guid itemId, ItemType itemType, Guid userId, ItemDirection direction);

        /// <summary>Stores the record, replacing the known and read marks of the user's stored record of the item.</summary>
        void Update(ItemNew itemNew);
    }

    public class ItemNewService : IItemNewService
    {
        private readonly IItemNewDao m_itemNewDao;

        public ItemNewService(IItemNewDao itemNewDao)
        {
            m_itemNewDao = itemNewDao;
        }

        public ItemNew Read(Guid itemId, ItemType itemType, Guid userId, ItemDirection direction)
        {
            return m_itemNewDao.GetQuery().FirstOrDefault(i => i.ItemId == itemId && i.ItemType == itemType && i.UserId == userId && i.Direction == direction);
        }

        public void Update(ItemNew itemNew)
        {
            var stored = Read(itemNew.ItemId, itemNew.ItemType, itemNew.UserId, itemNew.Direction);
            if (stored == null)
            {
                m_itemNewDao.Save(itemNew);
                return;
            }
            stored.IsKnown = itemNew.IsKnown;
            stored.IsRead = itemNew.IsRead;
            m_itemNewDao.Update(stored);
        }
    }
}
