/*
 * Disposable desktop job entity service configured through Initialize with a
 * QuickBooksDesktopConfig.
 */
namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public interface IQuickBooksDesktopJobEntityService : IQuickBooksJobEntityService, IQuickBooksEntityService<QuickBooksJob>, System.IDisposable
    {
        void Initialize(QuickBooksDesktopConfig config);
    }
}
