using System.Collections.Generic;
using System.Linq;
using PELDEBEX.ServerCluster.Object;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.MetaData
{
    /// <summary>
    /// Data access for the contact custom field definitions, with all behaviour inherited from ObjectDao.
    /// </summary>
    public class ContactMetaDao : ObjectDao<ContactMeta>
    {
    }

    /// <summary>
    /// The contact custom field definitions; the ones marked IsDeleted count as removed.
    /// </summary>
    public class ContactMetaService : ObjectService<ContactMeta>, IContactMetaService
    {
        public ContactMetaService(ContactMetaDao contactMetaDao) : base(contactMetaDao)
        {
        }

        [Transaction(ReadOnly = true)]
        public IList<ContactMeta> LoadAll(bool includeRemoved)
        {
            return includeRemoved ? m_objectDao.LoadAll() : m_objectDao.GetQuery().Where(meta => !meta.IsDeleted).ToList();
        }
    }
}
