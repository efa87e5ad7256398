/*
 * Loads a user's JalneLixCustomerSyncHeader map keyed by Guid for a last-synced time; the category
 * id set is optional and defaults to null.
 */
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public interface IJalneLixCustomerSyncHeaderService
    {
        IDictionary<Guid, JalneLixCustomerSyncHeader> LoadAll(Guid userId, DateTime lastSyncedDateTime, ISet<Guid> categoryIds = null);
    }
}
