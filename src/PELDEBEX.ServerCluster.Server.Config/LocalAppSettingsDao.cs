using Microsoft.Extensions.Configuration;

namespace PELDEBEX.ServerCluster.Server.Config
{
    /// <summary>
    /// The settings of this server installation (not the database's): OAuth clients of the sync
    /// engines, the relay's subscription key and the indexer's and search's switches.
    /// </summary>
    public interface ILocalAppSettingsDao
    {
        string GoogleOAuthClientId { get; }
        string GoogleOAuthClientSecret { get; }
        string Microsoft365OAuthClientId { get; }
        string Microsoft365OAuthClientSecret { get; }
        /// <summary>The Microsoft 365 login's OAuth address (its authorize and token endpoints are below it).</summary>
        string Microsoft365LoginAddress { get; }
        /// <summary>The address of Microsoft Graph that the Microsoft 365 sync calls.</summary>
        string Microsoft365GraphAddress { get; }
        /// <summary>The vendor's relay of Microsoft 365 change notifications, and the address its subscriptions notify.</summary>
        string Microsoft365RelayAddress { get; }
        string Microsoft365NotificationAddress { get; }
        string PublicSubscriptionAccessKey { get; }
        string PublicSubscriptionAccessSecret { get; }
        bool RunIndex { get; }
        /// <summary>Milliseconds the indexer waits between passes.</summary>
        int IndexSleepInterval { get; }
        bool TaskSortByLastName { get; }
        bool SaveNumberOfUsersToContactPriority { get; }
    }

    /// <summary>
    /// Reads the local settings from the server's settings, each under its own name. Unset, the
    /// indexer runs every minute, the switches are off
    /// the Microsoft 365 login and Graph are Microsoft's and its relay the vendor's.
    /// </summary>
    public class LocalAppSettingsDao : ILocalAppSettingsDao
    {
        private readonly IConfiguration _configuration;

        public LocalAppSettingsDao(IConfiguration configuration)
        {
            _configuration = configuration;
        }

        public string GoogleOAuthClientId => _configuration[nameof(GoogleOAuthClientId)];
        public string GoogleOAuthClientSecret => _configuration[nameof(GoogleOAuthClientSecret)];
        public string Microsoft365OAuthClientId => _configuration[nameof(Microsoft365OAuthClientId)];
        public string Microsoft365OAuthClientSecret => _configuration[nameof(Microsoft365OAuthClientSecret)];
        public string Microsoft365LoginAddress => _configuration[nameof(Microsoft365LoginAddress)] ?? "https://login.microsoftonline.com/common/oauth2/v2.0";
        public string Microsoft365GraphAddress => _configuration[nameof(Microsoft365GraphAddress)] ?? "https://graph.microsoft.com/v1.0";
        public string Microsoft365RelayAddress => _configuration[nameof(Microsoft365RelayAddress)] ?? "api.service.example:58080";
        public string Microsoft365NotificationAddress => _configuration[nameof(Microsoft365NotificationAddress)] ?? "http://api.service.example:58090/BILLING_API_NEW/GraphSubscription/Notification";
        public string PublicSubscriptionAccessKey => _configuration[nameof(PublicSubscriptionAccessKey)];
        public string PublicSubscriptionAccessSecret => _configuration[nameof(PublicSubscriptionAccessSecret)];
        public bool RunIndex => GetBool(nameof(RunIndex), true);
        public int IndexSleepInterval => int.TryParse(_configuration[nameof(IndexSleepInterval)], out var value) ? value : 60000;
        public bool TaskSortByLastName => GetBool(nameof(TaskSortByLastName), false);
        public bool SaveNumberOfUsersToContactPriority => GetBool(nameof(SaveNumberOfUsersToContactPriority), false);

        private bool GetBool(string key, bool unset)
        {
            return bool.TryParse(_configuration[key], out var value) ? value : unset;
        }
    }
}
