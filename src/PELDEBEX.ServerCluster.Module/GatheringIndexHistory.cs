/*
 * Also adds nothing to Index; it differs only by type name.
 */
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module
{
    public class GatheringIndexHistory : Index
    {
    }
}
