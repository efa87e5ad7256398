/*
 * Adds nothing to Index; only the type name sets it apart.
 */
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module
{
    public class GatheringIndex : Index
    {
    }
}
