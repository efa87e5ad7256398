/*
 * DAO for EntityAssociation in which every method forwards to the matching generic ObjectDao
 * member, with EntityAssociation as the type argument and entityType, the object or the id passed
 * through unchanged. All behaviour therefore comes from ObjectDao.
 */
using System;
using NHibernate;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Entity
{
    /// <summary>
    /// 实体关系DAO类
    /// </summary>
    public class EntityAssociationDao : ObjectDao<EntityAssociation>, IEntityAssociationDao
    {
        public EntityAssociation Save(string entityType, EntityAssociation obj)
        {
            return Save<EntityAssociation>(entityType, obj);
        }

        public void Delete(string entityType, EntityAssociation entityAssociation)
        {
          Delete<EntityAssociation>(entityType, entityAssociation);
        }

        public EntityAssociation Replicate(string entityType, EntityAssociation entityAssociation)
        {
            return Replicate<EntityAssociation>(entityType, entityAssociation);
        }

        public EntityAssociation Get(string entityType, Guid id)
        {
            return Get<EntityAssociation>(entityType, id);
        }
    }
}
