/*
 * Disposable desktop job service for the Project namespace, set up through Initialize.
 */
namespace PELDEBEX.ServerCluster.Sync.QuickBooks.Project
{
    public interface IQuickBooksJobEntityServiceDesktop : IQuickBooksJobEntityService, IQuickBooksEntityService<QuickBooksJob>, System.IDisposable
    {
        void Initialize(QuickBooksDesktopConfig config);
    }
}
