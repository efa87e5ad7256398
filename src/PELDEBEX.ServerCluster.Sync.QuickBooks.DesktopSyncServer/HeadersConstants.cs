using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    /// <summary>
    /// The request headers that carry the caller's user id and the token from api/Login.
    /// </summary>
    public static class HeadersConstants
    {
        public const string UserId = ContextHeader.UserIdHeaderName;

        public const string Authorization = "Authorization";
    }
}
