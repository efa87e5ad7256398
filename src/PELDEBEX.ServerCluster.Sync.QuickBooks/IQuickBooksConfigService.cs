/*
 * Reads and saves one QuickBooksConfig; neither call takes a key or user argument.
 */
namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public interface IQuickBooksConfigService
    {
        QuickBooksConfig GetQuickBooksConfig();

        void Save(QuickBooksConfig quickBooksConfig);
    }
}
