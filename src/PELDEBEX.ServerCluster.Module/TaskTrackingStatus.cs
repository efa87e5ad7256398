/*
 * Explicitly numbered states of a task tracking entry; Created is zero, so it is the enum default.
 */
namespace PELDEBEX.ServerCluster.Module
{
    public enum TaskTrackingStatus
    {
        Created = 0,
        Started = 1,
        Completed = 2,
        Failed = 3
    }
}
