/*
 * Checks a user id and token against the token manager and, when they match, sets the current
 * thread's principal to an authenticated identity. The three Authorize overloads differ only in
 * where the two values come from (header dictionary, name-value collection or direct arguments),
 * and each returns the token manager's answer unchanged.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Security.Claims;
using System.Security.Principal;
using System.Threading;
using PELDEBEX.Utils.Web;
using PELDEBEX.Utils.WebApi;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    /// <inheritdoc />
    public class AuthenticationService : IAuthenticationService
    {
        private readonly IStringTokenManager _tokenManager;

        /// <inheritdoc />
        public AuthenticationService(IStringTokenManager tokenManager)
        {
            _tokenManager = tokenManager;
        }

        /// <inheritdoc />
        public bool Authorize(IDictionary<string, IList<string>> headers)
        {
            var userId = headers.GetHeaderFromDictionary(HeadersConstants.UserId);
            var token = headers.GetHeaderFromDictionary(HeadersConstants.Authorization);
            return CheckUserIdAndToken(userId, token);
        }

        /// <inheritdoc />
        public bool Authorize(NameValueCollection headers)
        {
            var userId = headers.GetHeader(HeadersConstants.UserId);
            var token = headers.GetHeader(HeadersConstants.Authorization);
            return CheckUserIdAndToken(userId, token);
        }

        /// <inheritdoc />
        public bool Authorize(System.Guid userId, string token, string signature)
        {
            // Guid.ToString() gives the lower-case hyphenated form, so this overload passes
            // exactly that text to CheckToken.
            return CheckUserIdAndToken(userId.ToString(), token);
        }

        private bool CheckUserIdAndToken(string userId, string token)
        {
            var result = _tokenManager.CheckToken(userId,token);

            // On a failed check the thread's principal is left as it was; nothing is cleared.
            if (result)
            { 
                // A GenericIdentity with a non-empty name reports IsAuthenticated as true.
                var identity = new GenericIdentity("User");
                // A ClaimsPrincipal, as Mono's GenericPrincipal lists no identity and the
                // authorization policy would then see an anonymous user.
                var genericPrincipal = new ClaimsPrincipal(identity);
                SetPrincipal(genericPrincipal);
            }

            return result;
        }

        private void SetPrincipal(IPrincipal principal)
        {
            Thread.CurrentPrincipal = principal;
        }
    }
}
