using System;
using System.Data;
using System.Linq;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Object
{
    /// <summary>
    /// Service of a property list (statuses, types, terms…): the list is edited as one bag, and an
    /// entry still in use cannot be deleted.
    /// </summary>
    public abstract class PropertyObjectService<TObject> : ObjectService<TObject>, IPropertyObjectService<TObject> where TObject : ObjectBase
    {
        protected PropertyObjectService(IObjectDao objectDao) : base(objectDao)
        {
        }

        /// <summary>Whether any record refers to the entry.</summary>
        public abstract bool IsUsed(Guid id);

        /// <summary>
        /// Stores the bag's changes in one transaction: deletions first (refused for an entry in
        /// use), then additions and updates; the bag's change lists are then cleared.
        /// </summary>
        [Transaction(IsolationLevel.RepeatableRead)]
        public virtual UpdateBag<TObject> Update(UpdateBag<TObject> objects)
        {
            foreach (var item in objects.DeleteList)
            {
                if (IsUsed(item.Id))
                {
                    throw new IsUsedException(string.Format(IsUsedException.MessageTemplate, item.Id));
                }
                m_objectDao.Delete(item.Id);
            }
            foreach (var item in objects.AddList)
            {
                m_objectDao.Save(item);
            }
            foreach (var item in objects.UpdateList)
            {
                m_objectDao.Update(item);
            }
            objects.ClearUpdateInfo();
            return objects;
        }

        /// <summary>The entry marked as default, or null when the list has none.</summary>
        [Transaction(ReadOnly = true)]
        public virtual TObject GetDefault()
        {
            return m_objectDao.LoadAll().FirstOrDefault(e => (e as IDefault)?.IsDefault == true);
        }
    }
}
