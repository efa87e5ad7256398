/*
 * Gets and sets the desktop web configuration; a separate getter returns the configurable
 * interface type instead of the plain one.
 */
namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public interface IQuickBooksDesktopWebConfigService
    {
        IQuickBooksDesktopWebConfig Get();
        IConfigubleQuickBooksDesktopWebConfig GetConfigableConfig();
        void Set(IQuickBooksDesktopWebConfig quickBooksDesktopWebConfig);
    }
}
