/*
 * Supplies a cached token, getting it either by logging in with stored credentials or by renewing
 * it with its refresh token. GetToken runs under a single-slot semaphore, so concurrent callers
 * never log in or refresh at once. Whatever the login or renewal returns, including null, replaces
 * the cached token.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Server;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;
using PELDEBEX.Utils.Web;

namespace PELDEBEX.ServerCluster.Module
{
    public class JalneLixSMSTokenService : IJalneLixSMSTokenService
    {
        /// <summary>
        /// With a capacity of one, this acts as an async mutex around every read and write of
        /// _token.
        /// </summary>
        private readonly SemaphoreSlim _semaphoreSlim;

        private IJalneLixSMSAuthenticationService _jalneLixSMSAuthenticationService;
        private IJalneLixSMSLoginUserService _jalneLixSMSLoginUserService;

        private JalneLixSMSToken _token;

        public JalneLixSMSTokenService(IJalneLixSMSAuthenticationService jalneLixSMSAuthenticationService, IJalneLixSMSLoginUserService jalneLixSMSLoginUserService)
        {
            _jalneLixSMSAuthenticationService = jalneLixSMSAuthenticationService;
            _jalneLixSMSLoginUserService = jalneLixSMSLoginUserService;

            _semaphoreSlim = new SemaphoreSlim(1, 1);
        }

        /// <summary>
        /// forceRefresh renews the stored access token even before it expires, as after the provider refused it.
        /// </summary>
        public async Task<JalneLixSMSToken> GetToken(bool forceRefresh = false)
        {
            using (await AsyncTimedLock.LockAsync(_semaphoreSlim))
            {
                // A token with a non-blank refresh token goes to the authentication service for
                // possible renewal; otherwise a fresh login runs.
                if (!string.IsNullOrWhiteSpace(_token?.RefreshToken))
                {
                    _token = await RefreshTokenIfNeeded(_token, forceRefresh);
                    return _token;
                }

                _token = await Authenticate();

                return _token;
            }
        }

        private async Task<JalneLixSMSToken> Authenticate()
        {
            var (userId, password) = await _jalneLixSMSLoginUserService.GetAuthInfo();

            // A blank user id returns null, which GetToken caches, so the next call tries to log
            // in again.
            if (string.IsNullOrWhiteSpace(userId))
            {
                return null;
            }

            return await _jalneLixSMSAuthenticationService.Login(userId, password);
        }

        private async Task<JalneLixSMSToken> RefreshTokenIfNeeded(JalneLixSMSToken token, bool forceRefresh)
        {
            try
            {
                return await _jalneLixSMSAuthenticationService.GetAccessToken(token, forceRefresh);
            }
            catch (HttpRequestWithStatusCodeException ex)
            {
                // A 400 response mentioning invalid_grant or Token is expired means the refresh
                // token is unusable, so a full login replaces it.
                if ((ex.HttpStatusCode == HttpStatusCode.BadRequest) && (ex.Message.ContainsInvariant("invalid_grant") || ex.Message.ContainsInvariant("Token is expired")))
                {
                    return await Authenticate();
                }

                // Any other status failure yields null, which clears the cached token and forces a
                // login next time; other exception types propagate.
                return null;
            }
        }
    }
}
