/*
 * Isolation levels with explicit values, each sixteen times the last from Chaos up.
 */
namespace PELDEBEX.ServerCluster.Database;

public enum IsolationLevel
{
    /// <summary>
    /// Nspecified is the only negative value.
    /// </summary>
    Nspecified = -1,
    Chaos = 16,
    ReadUncommitted = 256,
    ReadCommitted = 4096,
    RepeatableRead = 65536,
    Serializable = 1048576,
    Snapshot = 16777216
}
