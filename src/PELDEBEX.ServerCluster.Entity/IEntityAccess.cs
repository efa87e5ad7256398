/*
 * Gives an object a settable AccessRight, which IEntityBase and IEntityListView both inherit.
 */
using PELDEBEX.ServerCluster.Permission;

namespace PELDEBEX.ServerCluster.Entity
{
    public interface IEntityAccess
    {
        AccessRight AccessRight { get; set; }
    }
}
