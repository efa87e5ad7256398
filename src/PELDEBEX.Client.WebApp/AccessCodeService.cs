/*
 * Routes an OAuth access code or error for a request to the chosen provider's service. Failures
 * are recorded against the request id in the access code storage service. The provider lookup goes
 * through the provider map. Any exception thrown while handling the code is logged and turned into
 * a stored error.
 */
namespace PELDEBEX.Client.WebApp
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Microsoft.Extensions.Logging;
    using PELDEBEX.Utils.Common;

    public class AccessCodeService : IAccessCodeService
    {
        private readonly ILogger _logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);
        private readonly IThirdPartyOauthServiceProvider _thirdPartyOauthServiceProvider;
        private readonly IAccessCodeInfoStorageService _accessCodeInfoStorageService;

        public AccessCodeService(IThirdPartyOauthServiceProvider thirdPartyOauthServiceProvider, IAccessCodeInfoStorageService accessCodeInfoStorageService)
        {
            _thirdPartyOauthServiceProvider = thirdPartyOauthServiceProvider;
            _accessCodeInfoStorageService = accessCodeInfoStorageService;
        }

        /// <summary>
        /// The provider lookup sits outside the try, so an unknown provider throws to the caller
        /// instead of being stored as an error.
        /// </summary>
        public async Task HandleAccessCode(Guid requestId, ThirdPartyProvider thirdPartyProvider, string accessCode, IDictionary<string, string> extraData)
        {
            IThirdPartyOauthService thirdPartyOauthService = _thirdPartyOauthServiceProvider.GetThirdPartyOauthService(thirdPartyProvider);
            try
            {
                await thirdPartyOauthService.HandleAccessCode(requestId, accessCode, extraData);
            }
            catch(Exception ex)
            {
                // Every exception from the provider service is swallowed here, so the caller sees
                // success and must read the stored error.
                _logger.LogError(ex, LogEvent.AccessCodeService_HandleAccessCode);
                await _accessCodeInfoStorageService.SetError(requestId, ResourceString.UnexpectErrorForOauth);
            }
        }

        public async Task HandleError(Guid requestId, ThirdPartyProvider thirdPartyProvider, string errorMessage)
        {
            await _accessCodeInfoStorageService.SetError(requestId, errorMessage);
        }
    }
}
