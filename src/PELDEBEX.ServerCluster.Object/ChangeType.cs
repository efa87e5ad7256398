/*
 * Change states numbered from 0, so a default value reads as Unchanged.
 */
namespace PELDEBEX.ServerCluster.Object;

public enum ChangeType
{
    Unchanged,
    New,
    Update,
    Remove
}
