/*
 * Reads the Google OAuth client id and secret from local app settings on first request and caches
 * them in fields.
 */
using PELDEBEX.ServerCluster.Server.Config;

namespace PELDEBEX.ServerCluster.Sync.Google {

	public class GoogleAuthInfoService: IGoogleAuthInfoService {

		private readonly ILocalAppSettingsDao localAppSettingsDao;

		private string? googleClientId = null;
		private string? googleClientSecret = null;

		public GoogleAuthInfoService(ILocalAppSettingsDao localAppSettingsDao) {
			this.localAppSettingsDao = localAppSettingsDao;
		}

		public string GetGoogleAuthClientId() {
			// A null setting leaves the field null, so the settings are read again on each later
			// call until a value appears.
			return this.googleClientId ?? (this.googleClientId = this.localAppSettingsDao.GoogleOAuthClientId);
		}

		public string GetGoogleAuthClientSecret() {
			return this.googleClientSecret ?? (this.googleClientSecret = this.localAppSettingsDao.GoogleOAuthClientSecret);
		}

	}
}
