/*
 * Message kinds with implicit values: Progress is 0 and Status is 1.
 */
namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public enum QuickBooksMessageType
    {
        Progress,
        Status,
    }
}
