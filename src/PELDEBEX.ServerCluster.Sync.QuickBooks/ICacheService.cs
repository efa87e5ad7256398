/*
 * Keyed cache contract; the contravariant key lets a cache keyed by a base type serve derived
 * keys.
 */
namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public interface ICacheService<in TKey, TData>
    {
        TData Get(TKey key);

        TData Set(TKey key, TData data);

        void Remove(TKey key);
    }
}
