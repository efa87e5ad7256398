/*
 * Base class for WordPress sync header services. Initialize is an empty hook that subclasses may
 * override, and subclasses supply the distinction list and the header loading, by last-sync time
 * or by a list of ids.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.MetaData;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public abstract class WordPressEntityHeaderService<TEntityHeader> : IWordPressEntitySyncHeaderService<TEntityHeader> where TEntityHeader : LongIdSyncHeader
    {
        public virtual void Initialize(SyncConfig syncConfig)
        {
        }
    
        public abstract IList<string> GetDistinctions(TEntityHeader entityHeader);

        public abstract IDictionary<long, TEntityHeader> LoadAllHeaders(DateTime lastSync);
        public abstract IDictionary<long, TEntityHeader> LoadAllHeaders(IList<long> idList);
    }
}
