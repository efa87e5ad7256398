/*
 * Thin DAO over Spring's HibernateTemplate for Index rows: it can replicate, update, delete, or
 * load every row of one Index subtype.
 */
using System.Collections.Generic;
using Spring.Data.NHibernate.Generic.Support;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Entity
{
    public class IndexDao : HibernateDaoSupport, IIndexDao
    {
        public Index Replicate(Index index)
        {
            return HibernateTemplate.Replicate(index);
        }

        public Index Update(Index index)
        {
            HibernateTemplate.Update(index);

            // Update and Delete hand back the same instance they were given, after the template
            // call.
            return index;
        }

        public Index Delete(Index index)
        {
            HibernateTemplate.Delete(index);

            return index;
        }

        public IList<T> LoadAll<T>() where T: Index
        {
            return HibernateTemplate.LoadAll<T>();
        }
    }
}
