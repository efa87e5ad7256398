/*
 * Supplies the OAuth settings used by the auth and refresh services: a fixed redirect URL, a fixed
 * scope list, and the client id and secret, which are read from local app settings once and then
 * cached. The login and Graph addresses are read from settings on every call.
 */
using PELDEBEX.ServerCluster.Server.Config;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365;

public class Microsoft365AuthInfoService : IMicrosoft365AuthInfoService
{
    private readonly ILocalAppSettingsDao _localAppSettingsDao;
    private readonly string _redirectUrl;

    /// <summary>
    /// Cached by the ??= pattern below; if the setting is null, it is read again on the next call.
    /// </summary>
    private string? _microsoft365AuthClientId;
    private string? _microsoft365AuthClientSecret;

    public Microsoft365AuthInfoService(ILocalAppSettingsDao localAppSettingsDao)
    {
        _localAppSettingsDao = localAppSettingsDao;

        _redirectUrl = "http://localhost:8080/web";
    }

    public IList<string> GetScopes()
    {
        // A new list is built per call, so callers can change it without affecting others.
        // offline_access is the scope that asks the identity platform to also return a refresh
        // token.
        return new List<string>
        {
            "offline_access",
            "User.Read",
            "Calendars.ReadWrite",
            "Contacts.ReadWrite",
            "Files.ReadWrite.All",
            "Mail.Read",
            "Group.Read.All",
            "Directory.Read.All",
            "Schedule.ReadWrite.All"
        };
    }

    public string GetRedirectUrl()
    {
        return _redirectUrl;
    }

    public string GetMicrosoft365AuthClientId()
    {
        return _microsoft365AuthClientId ?? (_microsoft365AuthClientId = _localAppSettingsDao.Microsoft365OAuthClientId);
    }

    public string GetMicrosoft365AuthClientSecret()
    {
        return _microsoft365AuthClientSecret ?? (_microsoft365AuthClientSecret = _localAppSettingsDao.Microsoft365OAuthClientSecret);
    }

    public string GetMicrosoft365LoginAddress()
    {
        return _localAppSettingsDao.Microsoft365LoginAddress;
    }

    public string GetMicrosoft365GraphAddress()
    {
        return _localAppSettingsDao.Microsoft365GraphAddress;
    }
}
