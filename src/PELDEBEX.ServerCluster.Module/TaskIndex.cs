/*
 * An Index subclass that adds no members of its own.
 */
using PELDEBEX.ServerCluster.Entity;


namespace PELDEBEX.ServerCluster.Module {
    public class TaskIndex : Index {

    }
}
