/*
 * Declares a keyed cache that can be loaded in full, counted and cleared, with single-key get, set
 * and remove; the contravariant key lets a cache keyed by a base type serve as one keyed by a
 * derived type.
 */
using System.Collections.Generic;

namespace PELDEBEX.Client.Outlook.Sync
{
    public interface ICacheService<in TKey, TData>
    {
        IEnumerable<TData> LoadAll();
        TData Get(TKey key);
        void Set(TKey key, TData data);
        void Remove(TKey key);
        int GetCount();
        void ClearCache();
    }
}
