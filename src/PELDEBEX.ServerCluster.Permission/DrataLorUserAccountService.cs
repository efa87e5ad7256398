/*
 * Supplies a client id, a client secret decrypted from configuration and one scope through three
 * overrides of UserAccountServiceBase, which takes the refresh token service at construction. None
 * of these values is cached: the configuration is read and the secret decrypted again on each
 * call.
 */
using Microsoft.Extensions.Configuration;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Permission
{
    /// <summary>
    /// Baby Temperature
    /// </summary>
    public class DrataLorUserAccountService : UserAccountServiceBase, IDrataLorUserAccountService
    {
        private readonly IConfiguration _Configuration;
        private readonly IEncryptService _EncryptService;

        public DrataLorUserAccountService(IConfiguration configuration, IEncryptService encryptService,
            IIdentityRefreshTokenService identityRefreshTokenService)
            : base(identityRefreshTokenService)
        {
            _Configuration = configuration;
            _EncryptService = encryptService;
        }


        protected override string GetClientId()
        {
            return PermissionConstants.HealthBabyWebClientId.ToString();
        }

        protected override string GetClientSecret()
        {
            // The secret is kept encrypted under this configuration key. A missing key makes the
            // indexer return null, and that null goes straight to Decrypt.
            string cipherClientSecret = _Configuration["DrataLorUserAccountService:ClientSecret"];
            return _EncryptService.Decrypt(cipherClientSecret);
        }
        protected override IList<string> GetScopes()
        {
            // A fresh list is built on each call, so a caller that changes it does not alter the
            // scopes later calls see.
            return new List<string> { "healthbabytemperature.example" };
        }
    }
}
