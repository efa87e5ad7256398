/*
 * Declares one shared string constant, the key name for an access identifier.
 */
namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public class QuickBooksDesktopConstants
    {
        public const string AccessIdKey = "AccessId";
    }
}
