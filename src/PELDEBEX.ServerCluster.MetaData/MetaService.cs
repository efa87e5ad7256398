using System.Collections.Generic;
using System.Linq;
using PELDEBEX.ServerCluster.Object;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.MetaData
{
    /// <summary>
    /// The custom field definitions of one record type; the ones marked IsDeleted count as removed.
    /// </summary>
    public abstract class MetaService<TMeta> : ObjectService<TMeta>, IMetaService<TMeta> where TMeta : EntityMeta<TMeta>
    {
        protected MetaService(IObjectDao<TMeta> metaDao) : base(metaDao)
        {
        }

        [Transaction(ReadOnly = true)]
        public IList<TMeta> LoadAll(bool includeRemoved)
        {
            return includeRemoved ? m_objectDao.LoadAll() : m_objectDao.GetQuery().Where(meta => !meta.IsDeleted).ToList();
        }
    }
}
