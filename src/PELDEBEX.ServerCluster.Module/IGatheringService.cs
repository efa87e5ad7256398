/*
 * Defines the WCF service contract for gatherings, built on the generic entity service for
 * Gathering and its list view. It adds updating from a list view, creation, batch attendee
 * updates, batch deletion, a check for gatherings tied to a roster, and a sync from a roster. The
 * long-running operations take an optional progress reporter and cancellation token, both
 * defaulting to none.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Object;
using System.ServiceModel;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Property;
using System.Collections;

namespace PELDEBEX.ServerCluster.Module
{
    [ServiceContract]
    public interface IGatheringService : PELDEBEX.ServerCluster.Entity.IEntityService<Gathering, GatheringListView>
    {
        [OperationContract]
        Gathering Update(GatheringListView gatheringListView);

        [OperationContract]
        Gathering CreateGathering(GatheringListView gatheringListView, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default(CancellationToken));

        [OperationContract]
        IList<GatheringAttendee> UpdateAttendees(IList<GatheringAttendee> gatheringAttendees, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default(CancellationToken));

        [OperationContract]
        void Delete(IList<GatheringListView> gatheringListViews, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default(CancellationToken));

        /// <summary>
        /// Takes a roster id, not a gathering id.
        /// </summary>
        [OperationContract]
        bool HasRelatedGathering(Guid rosterId);

        [OperationContract]
        void SyncFromRoster(Guid gatheringId);
    }
}
