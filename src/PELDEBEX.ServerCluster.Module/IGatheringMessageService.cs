/*
 * Declares gathering notifications beyond the generic entity messages: attendee changes by
 * gathering id, and deletions given as list views.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;

namespace PELDEBEX.ServerCluster.Module
{
    public interface IGatheringMessageService : PELDEBEX.ServerCluster.Entity.IEntityMessageService<Gathering, GatheringListView>
    {
        void OnAttendeeChanged(Guid id);
        void OnDeleted(IList<GatheringListView> listView);
    }
}
