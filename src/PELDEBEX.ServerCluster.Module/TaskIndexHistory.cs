/*
 * A member-less subclass of Index itself, not of TaskIndex.
 */
using PELDEBEX.ServerCluster.Entity;


namespace PELDEBEX.ServerCluster.Module {
    public class TaskIndexHistory : Index {

    }
}
