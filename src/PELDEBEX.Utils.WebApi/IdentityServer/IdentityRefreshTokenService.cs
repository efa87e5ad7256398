/*
 * Removes a subject's refresh tokens for a client through an IdentityServer refresh token store.
 * The store must first be supplied with SetRefreshTokenStore; until then removal throws an
 * ApplicationException.
 */
using System;
using System.Threading.Tasks;

namespace PELDEBEX.Utils.WebApi.IdentityServer
{
    public class IdentityRefreshTokenService : IIdentityRefreshTokenService
    {
        private IdentityServer4.Stores.IRefreshTokenStore m_refreshTokenStore;
        public async Task RemoveRefreshTokensAsync(string subjectId, string clientId)
        {
            if (m_refreshTokenStore is null)
            {
                throw new ApplicationException("没有设置refreshTokenStore，需要调用SetRefreshTokenStore方法进行设置");
            }
            await m_refreshTokenStore.RemoveRefreshTokensAsync(subjectId, clientId);
        }

        /// <summary>
        /// Later calls replace the stored reference.
        /// </summary>
        public void SetRefreshTokenStore(IdentityServer4.Stores.IRefreshTokenStore refreshTokenStore)
        {
            this.m_refreshTokenStore = refreshTokenStore;
        }
    }
}
