/*
 * History service for opportunity header pairs that loads every pair into a dictionary keyed by
 * Guid and converts between a JalneLix Guid and a long external id.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    using System;
    using System.Collections.Generic;
    using PELDEBEX.ServerCluster.Object;

    public interface IWordPressOpportunityHeaderPairHistoryService : IObjectHistoryService<WordPressOpportunityHeaderPairHistory>
    {
        IDictionary<Guid, WordPressOpportunityHeaderPair> LoadAllHeaderPair();

        Guid GetJalneLixId(long externalId);

        long GetExternalId(Guid jalneLixId);
    }
}
