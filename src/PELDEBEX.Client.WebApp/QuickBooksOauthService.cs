/*
 * Takes the access code from the QuickBooks Online OAuth redirect and stores it, along with a
 * callback URL, under the request id for a waiting reader.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Strings;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.WebApp
{
	public class QuickBooksOauthService : IThirdPartyOauthService
	{
		readonly IAccessCodeInfoStorageService accessCodeInfoStorageService;

		public QuickBooksOauthService(IAccessCodeInfoStorageService accessCodeInfoStorageService)
		{
			this.accessCodeInfoStorageService = accessCodeInfoStorageService;
		}

		public ThirdPartyProvider ThirdPartyProvider => ThirdPartyProvider.QuickBooksOnline;

		public async Task HandleAccessCode(Guid requestId, String accessCode, IDictionary<String, String> extraData)
		{
			var callbackUrl = "";
			// If extraData is null, the call is skipped and callbackUrl stays empty; if the key is
			// missing, TryGetValue sets it to null.
			extraData?.TryGetValue(StringResources.QIdkoPcN6(1398), out callbackUrl);

			var accessCodeInfo = new AccessCodeInfo();
			accessCodeInfo.AccessCode = accessCode;
			accessCodeInfo.ExtraData["CallbackUrl"] = callbackUrl;
			// Throws if requestId is empty or already stored.
			await accessCodeInfoStorageService.SetAccessCodeInfo(requestId, accessCodeInfo);
		}
	}
}
