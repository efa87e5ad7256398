/*
 * Supplies a client id, a client secret decrypted from configuration and one scope through three
 * overrides of UserAccountServiceBase, which takes the refresh token service at construction. The
 * secret is read and decrypted again on every call.
 */
using Microsoft.Extensions.Configuration;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Permission
{
    public class JalneLixUserAccountService : UserAccountServiceBase, IJalneLixUserAccountService
    {
        private readonly IConfiguration _Configuration;
        private readonly IEncryptService _EncryptService;

        public JalneLixUserAccountService(IConfiguration configuration, IEncryptService encryptService
            , IIdentityRefreshTokenService identityRefreshTokenService)
            : base(identityRefreshTokenService)
        {
            _Configuration = configuration;
            _EncryptService = encryptService;
        }


        protected override string GetClientId()
        {
            return PermissionConstants.JalneLixWebClientId.ToString();
        }

        protected override string GetClientSecret()
        {
            // The secret is stored encrypted under this key. A missing key yields null from the
            // configuration indexer, and that null is handed to Decrypt unchanged.
            string cipherClientSecret = _Configuration["JalneLixUserAccountService:ClientSecret"];
            return _EncryptService.Decrypt(cipherClientSecret);
        }
        protected override IList<string> GetScopes()
        {
            // A new list is returned on each call, so changes a caller makes never leak into later
            // calls.
            return new List<string> { "jalnelix.ticket.service" };
        }
    }
}
