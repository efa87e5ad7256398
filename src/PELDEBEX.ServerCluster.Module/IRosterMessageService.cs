/*
 * Declares roster notifications beyond the generic entity messages: member changes by roster id,
 * and deletions given as list views.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module
{
    public interface IRosterMessageService : PELDEBEX.ServerCluster.Entity.IEntityMessageService<Roster, RosterListView>
    {
        void OnMemberChanged(Guid id);
        void OnDeleted(IList<RosterListView> listView);
    }
}
