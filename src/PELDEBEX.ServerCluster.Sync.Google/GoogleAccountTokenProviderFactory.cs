/*
 * Hands out one token provider per Google token id, creating it on the first request and reusing
 * it after that. A lock on the factory guards the cache, and a token-changed event evicts the
 * entry so the next request builds a provider from the updated stored token.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Auth.OAuth2.Responses;
using PELDEBEX.ServerCluster.Server.Config;
using PELDEBEX.ServerCluster.Sync.Integration;


namespace PELDEBEX.ServerCluster.Sync.Google {
	public class GoogleAccountTokenProviderFactory: IGoogleAccountTokenProviderFactory {

		private readonly IGoogleAuthInfoService googleAuthInfoService;
		private readonly ISyncAccountService syncAccountService;

		private readonly IDictionary<Guid, IGoogleAccountTokenProvider> dict;

		public GoogleAccountTokenProviderFactory(IGoogleAuthInfoService googleAuthInfoService, ISyncAccountService syncAccountService, ISyncAccountEventService syncAccountEventService) {
			this.googleAuthInfoService = googleAuthInfoService;
			this.syncAccountService = syncAccountService;

			this.dict = new Dictionary<Guid, IGoogleAccountTokenProvider>();

			syncAccountEventService.TokenChangedEvent += (o, x) => {
				lock (this) {
					this.dict.Remove(x.TokenId); // Dont expect the key to be there, but if it is, remove it, so another will be generated off this server.
				}
			};
		}

		public async Task<IGoogleAccountTokenProvider> CreateTokenProvider(Guid googleTokenId) {
			await Task.CompletedTask;
			// An empty id is rejected before the cache is touched.
			if (googleTokenId == Guid.Empty) {
				throw new ArgumentNullException(nameof(googleTokenId), nameof(googleTokenId));
			}
			lock (this) {
				if (this.dict.TryGetValue(googleTokenId, out IGoogleAccountTokenProvider? googleAccountTokenProvider)) {
					return googleAccountTokenProvider;
				}
				// If construction throws, for example on a missing refresh token, nothing is
				// cached and the next call tries again.
				googleAccountTokenProvider = new GoogleAccountTokenProvider(this.syncAccountService, this.googleAuthInfoService, googleTokenId);
				this.dict[googleTokenId] = googleAccountTokenProvider;
				return googleAccountTokenProvider;
			}
		}
	}
}
