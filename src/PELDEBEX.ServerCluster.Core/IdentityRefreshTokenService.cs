/*
 * Deletes every refresh token stored for one subject and client by passing the call straight to
 * the injected IdentityServer refresh token store.
 */
using System;
using System.Threading.Tasks;
using IdentityServer4.Stores;

namespace PELDEBEX.ServerCluster.Core
{
    public class IdentityRefreshTokenService : IIdentityRefreshTokenService
    {
        private readonly IRefreshTokenStore _refreshTokenStore;

        public IdentityRefreshTokenService(IRefreshTokenStore refreshTokenStore)
        {
            _refreshTokenStore = refreshTokenStore;
        }

        public async Task RemoveRefreshTokensAsync(string subjectId, string clientId)
        {
            // A missing store raises an ApplicationException here instead of a null reference
            // failure on the call below.
            if (_refreshTokenStore == null)
            {
                throw new ApplicationException("Không được phép remove refresh token");
            }
            await _refreshTokenStore.RemoveRefreshTokensAsync(subjectId, clientId);
        }
    }
}
