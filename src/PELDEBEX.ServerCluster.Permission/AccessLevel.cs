/*
 * Access levels a user can hold, each a distinct power of two, with None as zero.
 */
namespace PELDEBEX.ServerCluster.Permission
{
    public enum AccessLevel
    {
        None = 0,
        Basic = 1,
        Local = 2,
        Deep = 4,
        Global = 8,
        Owner = 16,
        Disabled = 32,
        Cancelled = 64,
        CanEdit = 128,
        AllEnableVisibleGranted = 256,
    }
}
