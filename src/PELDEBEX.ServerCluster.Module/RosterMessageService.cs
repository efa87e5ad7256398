/*
 * Sends roster change messages, tagged with the Roster message type, to the users that the base
 * class resolves from each roster's id and owner. The roster service is used only to reload a
 * roster's list view by id.
 */
using System;
using System.Collections.Generic;
using System.Security.Principal;
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Module
{
	/// <summary>
	/// 行事曆訊息服務
	/// </summary>
	public class RosterMessageService : EntityMessageService<Roster, RosterListView, RosterMessage>, IRosterMessageService
	{
		private readonly IRosterService m_rosterService;

        protected override MessageType MessageType => MessageType.Roster;
        
		public RosterMessageService(IPermissionService permissionService, IPrincipalSharingMapDao principalSharingMapDao, IRosterService rosterService)
			 : base(permissionService, principalSharingMapDao)
		{
			m_rosterService = rosterService;
		}

		
		[Transaction(ReadOnly = true)]
		public void OnDeleted(IList<RosterListView> rosterListViews)
		{
			// Recipients are looked up once per roster and each roster gets its own delete
			// message, so two rosters with different sharing reach different users.
			foreach (var rosterListView in rosterListViews)
			{
				var userIds = LoadRelateUserIds(rosterListView.Id, rosterListView.OwnerId);
				base.SendDeletedMessage(rosterListView, userIds);
			}
		}

		[Transaction(ReadOnly = true)]
		public void OnMemberChanged(Guid id)
		{
			// Reloads the list view by id, so the message carries the stored state and the caller
			// passes only the id.
			var rosterListView = m_rosterService.GetListView(id);
			var userIds = LoadRelateUserIds(rosterListView.Id, rosterListView.OwnerId);
			base.SendUpdatedMessage(rosterListView, userIds);
		}

        /// <summary>
        /// Returns an empty list, so rosters report no related entities to the base class.
        /// </summary>
        protected override IList<Object.Entity> GetRelatedEntities(Roster entity)
        {
            return new List<Object.Entity>();
        }
    }
}
