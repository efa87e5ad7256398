using System.Threading.Tasks;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    /// <summary>
    /// Contract for renewing a QuickBooks session; callers should continue with the returned
    /// session details.
    /// </summary>
    public interface IQuickBooksOAuthBroker
    {
        /// <summary>
        /// Uses the refresh token of the current session to fetch a new access token from intuit
        /// </summary>
        Task<QuickBooksSessionDetails> RefreshToken(QuickBooksSessionDetails quickBooksSessionDetails);
    }
}
