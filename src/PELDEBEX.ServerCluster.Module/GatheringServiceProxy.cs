/*
 * Wraps a gathering service so that each write also sends change messages through the gathering
 * message service, while HasRelatedGathering passes straight through. CreateGathering and
 * SyncFromRoster send their message after the write, and both Delete overloads send theirs before
 * it. Update looks up recipients both before and after the write, so users who lose access get a
 * delete message and the rest get an update message. UpdateAttendees sends one attendee-changed
 * message, keyed by the first returned attendee's gathering.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
	public class GatheringServiceProxy : EntityServiceProxy<Gathering, GatheringListView, IGatheringService,
        IGatheringMessageService>, IGatheringService
	{
		/// <summary>
		/// Same message service that is handed to the base constructor, kept here for the
		/// gathering-specific notifications.
		/// </summary>
		private readonly IGatheringMessageService m_gatheringMessageService;

		public GatheringServiceProxy(IGatheringService gatheringService, IGatheringMessageService gatheringMessageService) : base(gatheringService, gatheringMessageService)
		{
			m_gatheringMessageService = gatheringMessageService;
		}

		/// <summary>
		/// Passes no progress reporter and a default token to the entity service.
		/// </summary>
		public override void Delete(IList<GatheringListView> gatheringListViews)
		{
			m_gatheringMessageService.OnDeleted(gatheringListViews);
			m_entityService.Delete(gatheringListViews, null, default(CancellationToken));
		}

		public Gathering CreateGathering(GatheringListView gatheringListView, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default(CancellationToken))
		{
            // The message is built from the entity the service returns, not from the caller's list
            // view.
            var createdGathering = m_entityService.CreateGathering(gatheringListView, progress, token);
			m_gatheringMessageService.OnSaved(new GatheringListView(createdGathering));

			return createdGathering;
		}

		public Gathering Update(GatheringListView gatheringListView)
		{
			// Recipients are read before the write, so members this update removes still appear in
			// this list.
			var oldMemberIds = m_gatheringMessageService.LoadRelateUserIds(gatheringListView.Id, gatheringListView.OwnerId);

			var updatedGathering = m_entityService.Update(gatheringListView);

			var newMemberIds =  m_gatheringMessageService.LoadRelateUserIds(gatheringListView.Id, gatheringListView.OwnerId);

            // After update, caculate recipients who can no longer access
            var toBeRemovedMemberIds = oldMemberIds.Except(newMemberIds).ToList();

            // notify recipients who can still access
            m_gatheringMessageService.OnUpdated(new GatheringListView(updatedGathering), newMemberIds);
            // notify recipients who can no longer access
            m_gatheringMessageService.OnDeleted(new GatheringListView(updatedGathering), toBeRemovedMemberIds);

		    return updatedGathering;
		}

		public IList<GatheringAttendee> UpdateAttendees(IList<GatheringAttendee> gatheringAttendees, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default(CancellationToken))
		{
			var updatedAttendees = m_entityService.UpdateAttendees(gatheringAttendees, progress, token);
			// An empty result sends no message; only the first attendee's GatheringId is read, so
			// attendees of other gatherings in the same list trigger nothing.
			if (updatedAttendees.Count > 0)
			{
				m_gatheringMessageService.OnAttendeeChanged(updatedAttendees[0].GatheringId);
			}

			return updatedAttendees;
		}

		/// <summary>
		/// Like the override above, this notifies before the delete, so the recipient lookup can
		/// still find the records.
		/// </summary>
		public void Delete(IList<GatheringListView> gatheringListViews, IProgress<AsyncRequestProgress> progress, CancellationToken token = default(CancellationToken))
		{
			m_gatheringMessageService.OnDeleted(gatheringListViews);
			m_entityService.Delete(gatheringListViews, progress, token);
		}

		public bool HasRelatedGathering(Guid rosterId)
		{
			return m_entityService.HasRelatedGathering(rosterId);
		}

		public void SyncFromRoster(Guid id)
		{
			m_entityService.SyncFromRoster(id);
			// The list view is reloaded after the sync, so the message carries the synced state.
			var gatheringListView = m_entityService.GetListView(id);
			m_gatheringMessageService.OnUpdated(gatheringListView);
		}
	}
}
