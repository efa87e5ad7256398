/*
 * Supplies bearer access tokens for Microsoft Graph requests from one stored Microsoft 365 token
 * record, identified by a Guid. The record is loaded lazily through the sync account service and
 * cached on the instance. When the cached access token is blank or near expiry, the refresh
 * service exchanges the refresh token, and changed results are written back to storage before
 * being cached.
 */
using Microsoft.Kiota.Abstractions.Authentication;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync.Integration;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public class Microsoft365AccessTokenProvider : IAccessTokenProvider
    {
        private readonly IMicrosoft365TokenRefreshService _microsoft365TokenRefreshService;
        private readonly ISyncAccountService _syncAccountService;
        private readonly Guid _microsoft365TokenId;
        /// <summary>
        /// Null until the first token request; afterwards holds the last loaded or updated record.
        /// </summary>
        private Microsoft365Token _microsoft365Token;

        public Microsoft365AccessTokenProvider(
            IMicrosoft365TokenRefreshService microsoft365TokenRefreshService,
            ISyncAccountService syncAccountService,
            Guid microsoft365TokenId)
        {
            _microsoft365TokenRefreshService = microsoft365TokenRefreshService;
            _syncAccountService = syncAccountService;
            _microsoft365TokenId = microsoft365TokenId;
        }

        public async Task<string> GetAuthorizationTokenAsync(
            Uri uri,
            Dictionary<string, object> additionalAuthenticationContext = null,
            CancellationToken cancellationToken = default)
        {
            if (_microsoft365Token == null)
                _microsoft365Token = _syncAccountService.GetMicrosoft365Token(_microsoft365TokenId);
            if (!TokenUtils.ValidAccessToken(_microsoft365Token.AccessToken, _microsoft365Token.ExpiredDate))
            {
                // The store is read again so the update is applied to the current stored record
                // rather than to the cached copy.
                var microsoft365Token = await _microsoft365TokenRefreshService.Refresh(_microsoft365Token.RefreshToken);
                var tempToken = _syncAccountService.GetMicrosoft365Token(_microsoft365TokenId);
                // Stored values and cache are replaced when the refresh token or the access token
                // changed.
                if (tempToken.RefreshToken != microsoft365Token.RefreshToken
                    || tempToken.AccessToken != microsoft365Token.AccessToken)
                {
                    tempToken.RefreshToken = microsoft365Token.RefreshToken;
                    tempToken.AccessToken = microsoft365Token.AccessToken;
                    tempToken.ExpiredDate = microsoft365Token.ExpiredDate;
                    _syncAccountService.UpdateMicrosoft365Token(tempToken);
                    _microsoft365Token = tempToken;
                }
            }
            // If the refresh returned the same tokens that storage already holds, the cached
            // record is left as it was and its access token is returned.
            return _microsoft365Token.AccessToken;
        }

        public AllowedHostsValidator AllowedHostsValidator => new AllowedHostsValidator(null);
    }
}
