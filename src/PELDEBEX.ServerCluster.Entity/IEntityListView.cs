/*
 * Describes an entity's list-view shape: Guid identity, IOwnerItem membership, an access right,
 * and who created and last modified it and when.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Entity
{
    public interface IEntityListView : IObjectBase, IObjectBase<Guid>, IOwnerItem, IEntityAccess
    {
        Guid CreatedBy { get; set; }
        DateTime CreatedOn { get; set; }
        Guid ModifiedBy { get; set; }
        DateTime ModifiedOn { get; set; }
    }
}
