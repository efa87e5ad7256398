/*
 * Plain settings holders for a QuickBooks integration: a desktop and an online sync configuration,
 * server connection details, and a session record of a realm id with access and refresh tokens and
 * their expiry times. Every class only stores what callers assign, through public get/set
 * properties and an empty constructor, with no validation. Reference-typed properties stay null
 * and DateTime properties stay DateTime.MinValue until set, so readers must handle unset values.
 */
namespace PELDEBEX.ServerCluster.Personal
{
	/// <summary>
	/// Differs from QuickBooksOnlineConfig only by also carrying a project sync setting.
	/// </summary>
	public class QuickBooksDesktopConfig
	{
		private SyncMode syncMode;
		private NewSyncConfig contactSyncConfig;
		private NewSyncConfig invoiceSyncConfig;
		private NewSyncConfig projectSyncConfig;
		/// <summary>
		/// The setter stores the list reference it is given, so later changes made through the
		/// caller's list show up here too.
		/// </summary>
		private System.Collections.Generic.IList<AccountCategory> contactSyncCategories;
		public SyncMode SyncMode
		{
			get
			{
				return this.syncMode;
			}
			set
			{
				this.syncMode = value;
			}
		}
		public NewSyncConfig ContactSyncConfig
		{
			get
			{
				return this.contactSyncConfig;
			}
			set
			{
				this.contactSyncConfig = value;
			}
		}
		public NewSyncConfig InvoiceSyncConfig
		{
			get
			{
				return this.invoiceSyncConfig;
			}
			set
			{
				this.invoiceSyncConfig = value;
			}
		}
		public NewSyncConfig ProjectSyncConfig
		{
			get
			{
				return this.projectSyncConfig;
			}
			set
			{
				this.projectSyncConfig = value;
			}
		}
		public System.Collections.Generic.IList<AccountCategory> ContactSyncCategories
		{
			get
			{
				return this.contactSyncCategories;
			}
			set
			{
				this.contactSyncCategories = value;
			}
		}
		public QuickBooksDesktopConfig()
		{
		}
	}
	/// <summary>
	/// Port is an int that defaults to 0 and is never range-checked.
	/// </summary>
	public class AuthDetails
	{
		private string serverName;
		private int port;
		private string accessId;
		private string certificateCompanyName;
		public string ServerName
		{
			get
			{
				return this.serverName;
			}
			set
			{
				this.serverName = value;
			}
		}
		public int Port
		{
			get
			{
				return this.port;
			}
			set
			{
				this.port = value;
			}
		}
		public string AccessId
		{
			get
			{
				return this.accessId;
			}
			set
			{
				this.accessId = value;
			}
		}
		public string CertificateCompanyName
		{
			get
			{
				return this.certificateCompanyName;
			}
			set
			{
				this.certificateCompanyName = value;
			}
		}
		public AuthDetails()
		{
		}
	}
	/// <summary>
	/// Same shape as QuickBooksDesktopConfig without ProjectSyncConfig.
	/// </summary>
	public class QuickBooksOnlineConfig
	{
		private SyncMode syncMode;
		private NewSyncConfig contactSyncConfig;
		private NewSyncConfig invoiceSyncConfig;
		private System.Collections.Generic.IList<AccountCategory> contactSyncCategories;
		public SyncMode SyncMode
		{
			get
			{
				return this.syncMode;
			}
			set
			{
				this.syncMode = value;
			}
		}
		public NewSyncConfig ContactSyncConfig
		{
			get
			{
				return this.contactSyncConfig;
			}
			set
			{
				this.contactSyncConfig = value;
			}
		}
		public NewSyncConfig InvoiceSyncConfig
		{
			get
			{
				return this.invoiceSyncConfig;
			}
			set
			{
				this.invoiceSyncConfig = value;
			}
		}
		public System.Collections.Generic.IList<AccountCategory> ContactSyncCategories
		{
			get
			{
				return this.contactSyncCategories;
			}
			set
			{
				this.contactSyncCategories = value;
			}
		}
		public QuickBooksOnlineConfig()
		{
		}
	}
	/// <summary>
	/// Holds two token and expiry pairs, so an access token and its refresh token can be replaced
	/// one at a time.
	/// </summary>
	public class QuickBooksSessionDetails
	{
		private string realmId;
		private string accessToken;
		/// <summary>
		/// Stored exactly as given, without any time zone conversion or check against the refresh
		/// expiry.
		/// </summary>
		private System.DateTime accessTokenExpireDateTime;
		private string refreshToken;
		private System.DateTime refreshTokenExpireDateTime;
		public string RealmId
		{
			get
			{
				return this.realmId;
			}
			set
			{
				this.realmId = value;
			}
		}
		public string AccessToken
		{
			get
			{
				return this.accessToken;
			}
			set
			{
				this.accessToken = value;
			}
		}
		public System.DateTime AccessTokenExpireDateTime
		{
			get
			{
				return this.accessTokenExpireDateTime;
			}
			set
			{
				this.accessTokenExpireDateTime = value;
			}
		}
		public string RefreshToken
		{
			get
			{
				return this.refreshToken;
			}
			set
			{
				this.refreshToken = value;
			}
		}
		public System.DateTime RefreshTokenExpireDateTime
		{
			get
			{
				return this.refreshTokenExpireDateTime;
			}
			set
			{
				this.refreshTokenExpireDateTime = value;
			}
		}
		public QuickBooksSessionDetails()
		{
		}
	}
}
