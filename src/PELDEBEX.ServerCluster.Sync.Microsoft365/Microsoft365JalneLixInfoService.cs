
namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    /// <summary>
    /// The relay's address and the subscriptions' notification address, from the server's settings.
    /// </summary>
    public class Microsoft365JalneLixInfoService : IMicrosoft365JalneLixInfoService
    {
        private readonly Server.Config.ILocalAppSettingsDao _localAppSettingsDao;

        public Microsoft365JalneLixInfoService(Server.Config.ILocalAppSettingsDao localAppSettingsDao)
        {
            _localAppSettingsDao = localAppSettingsDao;
        }

        public string JalneLixAddress => _localAppSettingsDao.Microsoft365RelayAddress;
        public string NotificationUrl => _localAppSettingsDao.Microsoft365NotificationAddress;
    }
}
