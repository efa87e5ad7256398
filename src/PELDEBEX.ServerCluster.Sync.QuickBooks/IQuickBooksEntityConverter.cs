/*
 * Two-way converter between a local entity and a QuickBooks entity with string ids, both of them
 * reference types. InitService takes the SyncConfig, and each Convert method accepts an optional
 * target object that defaults to null.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public interface IQuickBooksEntityConverter<TJalneLixEntity, TQuickBooksEntity> where TJalneLixEntity : class, IObjectBase where TQuickBooksEntity : class, IObjectBase<string>
    {
        void InitService(SyncConfig config);

        TJalneLixEntity ConvertFromQuickBooksToJalneLix(TQuickBooksEntity quickBooksEntity, TJalneLixEntity jalneLixEntity = null);

        TQuickBooksEntity ConvertFromJalneLixToQuickBooks(TJalneLixEntity jalneLixEntity, TQuickBooksEntity quickBooksEntity = null);
    }
}
