/*
 * Defines the common contract for entities with a Guid id: an access right, who created and last
 * modified the entity and when, an owner id and a display name.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Entity
{
    public interface IEntityBase : IEntityAccess, IObjectBase, IObjectBase<Guid>
    {
        Guid CreatedBy { get; set; }
        DateTime CreatedOn { get; set; }
        Guid ModifiedBy { get; set; }
        DateTime ModifiedOn { get; set; }
        Guid OwnerId { get; set; }
        String DisplayName { get; set; }
    }
}
