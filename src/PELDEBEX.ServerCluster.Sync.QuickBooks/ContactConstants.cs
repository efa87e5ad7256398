/*
 * Two string constants naming the QuickBooks contact message and the contact cache.
 */
namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public static class ContactConstants
    {
        public const string ContactMessageName = "QuickBooksContactMessage";
        public const string ContactCacheName = "QuickBooksContactCache";
    }
}
