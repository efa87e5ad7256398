/*
 * Insert aliases Save at 0, so an unset value reads as Save.
 */
namespace PELDEBEX.ServerCluster.Object;

public enum OperationType
{
    Save,
    Update,
    Delete,
    Insert = Save
}
