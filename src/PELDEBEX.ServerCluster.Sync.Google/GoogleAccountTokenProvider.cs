/*
 * Builds a Google OAuth user credential for one stored sync token. The client id and secret come
 * from the auth info service and the refresh token from the sync account service, and both feed an
 * authorization code flow whose credential the provider keeps.
 */
using System;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Auth.OAuth2.Flows;
using Google.Apis.Auth.OAuth2.Responses;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync.Integration;

namespace PELDEBEX.ServerCluster.Sync.Google {

	public class GoogleAccountTokenProvider: IGoogleAccountTokenProvider, IGoogleTokenProvider {

		private readonly UserCredential userCredential;

		public GoogleAccountTokenProvider(ISyncAccountService syncAccountService, IGoogleAuthInfoService googleAuthInfoService, Guid googleTokenId) {
			var userPath = "";

			var clientSecrets = new ClientSecrets {
				ClientId = googleAuthInfoService.GetGoogleAuthClientId(),
				ClientSecret = googleAuthInfoService.GetGoogleAuthClientSecret()
			};

			var googleToken = syncAccountService.GetGoogleToken(googleTokenId);
			// A blank refresh token makes construction fail, so no provider exists for that token
			// id.
			if (string.IsNullOrWhiteSpace(googleToken.RefreshToken)) {
				throw new ApplicationException("refresh token missing from account");
			}
			// Only the refresh token is set, so any access token has to be obtained from it
			// through the flow.
			var tokenResponse = new TokenResponse {
				RefreshToken = googleToken.RefreshToken
			};

			var initializer = new GoogleAuthorizationCodeFlow.Initializer { ClientSecrets = clientSecrets };
			var codeFlow = new GoogleAuthorizationCodeFlow(initializer);

			this.userCredential = new UserCredential(codeFlow, userPath, tokenResponse);
		}

		public UserCredential UserCredential => this.userCredential;

	}
}
