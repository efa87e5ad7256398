/*
 * A subclass of Index that adds no members and behaves exactly as Index.
 */
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module
{
    public class RosterIndex : Index
    {

    }
}
