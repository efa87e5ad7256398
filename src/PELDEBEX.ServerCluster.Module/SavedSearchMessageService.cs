/*
 * Builds saved-search messages through the EntityMessageService base. This class supplies only the
 * message type and the list of related entities.
 */
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Permission;

namespace PELDEBEX.ServerCluster.Module
{
    public class SavedSearchMessageService : EntityMessageService<SavedSearch, SavedSearchListView, SavedSearchMessage>,
        ISavedSearchMessageService
    {
        public SavedSearchMessageService(IPermissionService permissionService,
            IPrincipalSharingMapDao principalSharingMapDao)
            : base(permissionService, principalSharingMapDao)
        {
        }

        protected override MessageType MessageType => MessageType.SAVED_SEARCH;

        /// <summary>
        /// Builds a new empty list on each call, so no other entities are reported alongside a
        /// saved search.
        /// </summary>
        protected override IList<Object.Entity> GetRelatedEntities(SavedSearch entity)
        {
            var relatedEntities = new List<Object.Entity>();
            return relatedEntities;
        }
    }
}
