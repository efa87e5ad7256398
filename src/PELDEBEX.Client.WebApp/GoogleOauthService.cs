/*
 * Handles a Google access code by storing it through the injected storage service, keyed by the
 * request id. The Microsoft handler follows the same path and differs only in the provider it
 * reports.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PELDEBEX.Client.WebApp
{
    public class GoogleOauthService : IThirdPartyOauthService
    {
        private readonly IAccessCodeInfoStorageService _accessCodeInfoStorageService;

        public GoogleOauthService(IAccessCodeInfoStorageService accessCodeInfoStorageService)
        {
            _accessCodeInfoStorageService = accessCodeInfoStorageService;
        }

        public ThirdPartyProvider ThirdPartyProvider => ThirdPartyProvider.Google;

        public async Task HandleAccessCode(Guid requestId, string accessCode, IDictionary<string, string> extraData)
        {
            // Only the access code is stored; extraData is not read here, so extra query values go
            // no further on this path.
            await _accessCodeInfoStorageService.SetAccessCodeInfo(requestId, new AccessCodeInfo()
            {
                AccessCode  = accessCode
            });
        }
    }
}
