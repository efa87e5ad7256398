/*
 * Declares data access for EntityAssociation records. Every operation takes an entity type string
 * along with the association or its Guid id.
 */
using System;
using System.Linq;
namespace PELDEBEX.ServerCluster.Entity {
    #region Header Generated Code
    
    public interface IEntityAssociationDao {
        EntityAssociation Save(String entityType, EntityAssociation obj);
        /// <summary>
        /// The caller picks the element type through TQuery, which has no constraint tying it to
        /// EntityAssociation.
        /// </summary>
        IQueryable<TQuery> GetQuery<TQuery>(String entityType);
        void Delete(String entityType, EntityAssociation entityAssociation);
        EntityAssociation Replicate(String entityType, EntityAssociation entityAssociation);
        EntityAssociation Get(String entityType, Guid id);        
    }
   #endregion
}
