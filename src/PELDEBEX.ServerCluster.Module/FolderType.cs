/*
 * Lists folder kinds with explicit numbers, so reordering members keeps their stored values.
 */
namespace PELDEBEX.ServerCluster.Module
{
    public enum FolderType
    {
        EmailIncoming = 0,
        EmailOutgoing = 1,
        Contact = 2,
        Calendar = 3
    }
}
