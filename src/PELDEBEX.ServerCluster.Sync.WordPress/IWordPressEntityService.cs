/*
 * Two contracts for WordPress entities. The plain one caches all entities for a WordPressConfig
 * and resets. The generic one, for a WordPressEntity keyed by long, adds external or database
 * fetches, replication, listing since a last-sync time, and save, update and delete.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public interface IWordPressEntityService
    {
        void CacheAll(WordPressConfig wordPressConfig);

        void Reset();
    }

    /// <summary>
    /// Inheriting the plain interface lets every typed service be cached and reset through it.
    /// </summary>
    public interface IWordPressEntityService<T>: ISyncEntityService<long, T>, IWordPressEntityService
        where T : WordPressEntity
    {
        T GetFromExternal(WordPressConfig wordPressConfig, long id);

        T GetFromDB(long id);

        T Replicate(WordPressConfig wordPressConfig, T wordPressEntity);

        IList<T> LoadAll(WordPressConfig wordPressConfig, DateTime lastSync);

        T Save(WordPressConfig wordPressConfig, T wordPressEntity);

        T Update(WordPressConfig wordPressConfig, T wordPressEntity);

        void Delete(WordPressConfig wordPressConfig, long id);
    }
}
