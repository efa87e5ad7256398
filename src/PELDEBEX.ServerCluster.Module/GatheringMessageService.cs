/*
 * Sends messages of the gathering message type to the users related to a gathering, building on
 * the generic entity message service with the permission service and sharing-map DAO. Deletion
 * notices are sent once for each list view passed in. An attendee change reloads the gathering's
 * list view from the gathering service and sends an update message to the same kind of recipient
 * set.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Module
{
    public class GatheringMessageService : EntityMessageService<Gathering, GatheringListView, GatheringMessage>, IGatheringMessageService
    {
        private readonly IGatheringService _gatheringService;

        protected override MessageType MessageType => MessageType.GatheringMessage;

        public GatheringMessageService(IPermissionService permissionService, IPrincipalSharingMapDao principalSharingMapDao,
            IGatheringService gatheringService) : base(permissionService, principalSharingMapDao)
        {
            _gatheringService = gatheringService;
        }
        [Transaction(ReadOnly = true)]
        public void OnDeleted(IList<GatheringListView> gatheringListViews)
        {
            foreach (var obj in gatheringListViews)
            {
                var userIds = LoadRelateUserIds(obj.Id, obj.OwnerId);
                SendDeletedMessage(obj, userIds);
            }
        }
        [Transaction(ReadOnly = true)]
        public void OnAttendeeChanged(Guid id)
        {
            // Reloading the list view lets the update message carry the gathering's current state
            // after its attendees changed.
            var gathering = _gatheringService.GetListView(id);
            var userIds = LoadRelateUserIds(gathering.Id, gathering.OwnerId);
            SendUpdatedMessage(gathering, userIds);
        }
        /// <summary>
        /// Gatherings report no related entities, and a new empty list is returned on each call.
        /// </summary>
        protected override IList<PELDEBEX.ServerCluster.Object.Entity> GetRelatedEntities(Gathering entity)
        {
            return new List<PELDEBEX.ServerCluster.Object.Entity>();
        }
    }
}
