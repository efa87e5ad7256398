/*
 * Batch-updates and removes roster members, deletes rosters along with their members and sharing
 * records, saves an edited roster and re-applies its sharing, and maintains roster-to-category
 * links. The three batch methods report progress on a 0 to 100 scale, starting at 0 and ending at
 * 100, and check the cancellation token before each item. Every method that writes is marked with
 * Spring's Transaction attribute at RepeatableRead isolation, and the category query is marked
 * read-only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.Utils.Common;
using Spring.Data.NHibernate;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// RosterService implementation of the service.
    /// </summary>
    public partial class RosterService : EntityService<Roster, RosterListView, RosterIndex>, IRosterService
    {
        /// <summary>
        /// Updates each member through RosterMemberDao in list order and returns the same list
        /// instance. An empty list returns at once, without any progress report.
        /// </summary>
        [Transaction(System.Data.IsolationLevel.RepeatableRead)]
        public IList<RosterMember> UpdateMembers(IList<RosterMember> rosterMembers, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default(CancellationToken))
        {
            if (rosterMembers == null)
            {
                throw new ArgumentNullException(@"rosterMembers", @"should not be null.");
            }
            if (rosterMembers.Count == 0)
            {
                return rosterMembers;
            }

            if (progress != null)
            {
                progress.Report(new AsyncRequestProgress(AsyncRequestStatus.Running, 0, 100, @"Update roster members ..."));
            }
            if (token.IsCancellationRequested)
            {
                // This throws OperationCanceledException only when cancellation has been
                // requested. It stops the batch before the item that follows.
                token.ThrowIfCancellationRequested();
            }

            for (int i = 0; i < rosterMembers.Count; i++)
            {
                RosterMember rosterMember = rosterMembers[i];

                if (progress != null)
                {
                    // Integer percentage of items already handled. For 4 members this reports 0,
                    // 25, 50 and 75, and the 100 is reported after the loop.
                    progress.Report(new AsyncRequestProgress(AsyncRequestStatus.Running, i * 100 / rosterMembers.Count, 100, @""));
                }
                if (token.IsCancellationRequested)
                {
                    token.ThrowIfCancellationRequested();
                }
                this.RosterMemberDao.Update(rosterMember);
            }

            if (progress != null)
            {
                progress.Report(new AsyncRequestProgress(AsyncRequestStatus.Running, 100, 100, @"Update roster members done."));
            }
            return rosterMembers;
        }

        /// <summary>
        /// Same flow as UpdateMembers, except that each member is deleted and nothing is returned.
        /// </summary>
        [Transaction(System.Data.IsolationLevel.RepeatableRead)]
        public void RemoveMembers(IList<RosterMember> rosterMembers, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default(CancellationToken))
        {
            if (rosterMembers == null)
            {
                throw new ArgumentNullException(@"rosterMembers", @"should not be null.");
            }
            if (rosterMembers.Count == 0)
            {
                return;
            }

            if (progress != null)
            {
                progress.Report(new AsyncRequestProgress(AsyncRequestStatus.Running, 0, 100, @"Remove roster members ..."));
            }
            if (token.IsCancellationRequested)
            {
                token.ThrowIfCancellationRequested();
            }

            for (int i = 0; i < rosterMembers.Count; i++)
            {
                RosterMember rosterMember = rosterMembers[i];

                if (progress != null)
                {
                    progress.Report(new AsyncRequestProgress(AsyncRequestStatus.Running, i * 100 / rosterMembers.Count, 100, @""));
                }
                if (token.IsCancellationRequested)
                {
                    token.ThrowIfCancellationRequested();
                }
                this.RosterMemberDao.Delete(rosterMember);
            }

            if (progress != null)
            {
                progress.Report(new AsyncRequestProgress(AsyncRequestStatus.Running, 100, 100, @"Remove roster members done."));
            }
        }

        /// <summary>
        /// Deletes in dependency order. First come all members of the selected rosters. Then, for
        /// each roster, its two kinds of sharing rows are removed before the roster itself, so no
        /// member or sharing row is left referring to a removed roster.
        /// </summary>
        [Transaction(System.Data.IsolationLevel.RepeatableRead)]
        public void Delete(IList<RosterListView> rosterListViews, IProgress<AsyncRequestProgress> progress, CancellationToken token = default(CancellationToken))
        {
            if (rosterListViews == null)
            {
                throw new ArgumentNullException(@"rosterListViews", @"should not be null.");
            }
            if (rosterListViews.Count == 0)
            {
                return;
            }

            if (progress != null)
            {
                progress.Report(new AsyncRequestProgress(AsyncRequestStatus.Running, 0, 100, @"Delete rosters ..."));
            }
            if (token.IsCancellationRequested)
            {
                token.ThrowIfCancellationRequested();
            }

            var rosterIds = rosterListViews.Select(v => v.Id).ToList();
            // A single query fetches the members of every selected roster by matching RosterId
            // against the collected ids.
            var rosterMembers = this.RosterMemberDao.GetQuery().Where(p => rosterIds.Contains(p.RosterId)).ToList();
            // One denominator covers both phases, so progress rises steadily across them. For 6
            // members and 2 rosters, count is 8: the members report 0, 12, 25, 37, 50 and 62, and
            // the rosters report 75 and 87.
            int count = rosterMembers.Count + rosterListViews.Count;

            for (int r = 0; r < rosterMembers.Count; r++)
            {
                RosterMember rosterMember = rosterMembers[r];

                if (progress != null)
                {
                    progress.Report(new AsyncRequestProgress(AsyncRequestStatus.Running, r * 100 / count, 100, @""));
                }
                if (token.IsCancellationRequested)
                {
                    token.ThrowIfCancellationRequested();
                }
                this.RosterMemberDao.Delete(rosterMember);
            }

            for (int i = 0; i < rosterListViews.Count; i++)
            {
                RosterListView current = rosterListViews[i];
                // The list view is turned into a Roster entity because base.Delete works on
                // entities. Its Id is also the key used to find the sharing rows.
                var target = new Roster(current);

                if (progress != null)
                {
                    progress.Report(new AsyncRequestProgress(AsyncRequestStatus.Running, (rosterMembers.Count + i) * 100 / count, 100, @""));
                }
                if (token.IsCancellationRequested)
                {
                    token.ThrowIfCancellationRequested();
                }

                // Delete principal sharing.
                var objShares = this.PrincipalObjectSharingDao.GetQuery().Where(p => p.EntityId == target.Id && p.EntityType == @"Roster").ToList();
                foreach (var item in objShares)
                {
                    this.PrincipalObjectSharingDao.Delete(item);
                }
                // Sharing-map rows are matched the same way as the object-sharing rows above, by
                // entity id and the literal type name "Roster".
                var shares = this.PrincipalSharingMapDao.GetQuery().Where(p => p.EntityId == target.Id && p.EntityType == @"Roster").ToList();
                foreach (var item in shares)
                {
                    this.PrincipalSharingMapDao.Delete(item);
                }

                base.Delete(target);
            }

            if (progress != null)
            {
                progress.Report(new AsyncRequestProgress(AsyncRequestStatus.Running, 100, 100, @"Delete rosters done."));
            }
        }
	
		/// <summary>
		/// Builds an entity from the view and saves it through base.Update. The follow-up calls
		/// then use the Id and SharedToUsers of the returned roster rather than the incoming view.
		/// A null view throws.
		/// </summary>
		[Transaction(System.Data.IsolationLevel.RepeatableRead)]
		public Roster Update(RosterListView rosterListView)
		{
			if(rosterListView == null)
			{
				throw new ArgumentNullException(@"rosterListView");
			}
			Roster roster = base.Update(new Roster(rosterListView));
			// AppendUsers and RecreateSharing run only after the save has succeeded, and in this
			// order. Passing false is the flag RecreateSharing takes in this path.
			AppendUsers(roster.Id, roster.SharedToUsers);
			RecreateSharing(roster.Id, false);
			return roster;
		}
		
        /// <summary>
        /// Links each given roster to the category, skipping links that already exist. An empty
        /// category id throws, and an empty id list returns silently with no change.
        /// </summary>
        [Transaction(System.Data.IsolationLevel.RepeatableRead)]
        public void AddRostersToCategory(Guid categoryId, IList<Guid> rosterIds)
        {
            if (categoryId == Guid.Empty)
            {
                throw new ArgumentOutOfRangeException(@"categoryId", @"should not be empty.");
            }
            if (rosterIds == null)
            {
                throw new ArgumentNullException(@"rosterIds", @"should not be null.");
            }
            if (rosterIds.Count == 0)
            {
                return;
            }

            var allSubs = this.RosterToCategoryDao.GetQuery().Where(p => p.CategoryId == categoryId).Select(p => p.RosterId).ToList();
            // Except drops ids that are already linked and also removes duplicates from the input.
            // With existing links {A, B} and input {B, C, C}, a single link is saved for C.
            foreach (var rosterId in rosterIds.Except(allSubs).ToList())
            {
                var sub = new RosterToCategory { CategoryId = categoryId, RosterId = rosterId };
                this.RosterToCategoryDao.Save(sub);
            }
        }

        /// <summary>
        /// Removes the links between the category and the given rosters. Unlike
        /// AddRostersToCategory, an empty id list throws here instead of returning.
        /// </summary>
        [Transaction(System.Data.IsolationLevel.RepeatableRead)]
        public void RemoveRostersFromCategory(Guid categoryId, IList<Guid> rosterIds)
        {
            if (categoryId == Guid.Empty)
            {
                throw new ArgumentOutOfRangeException(@"categoryId", @"should not be empty.");
            }
            if (rosterIds == null)
            {
                throw new ArgumentNullException(@"rosterIds", @"should not be null.");
            }
            if (rosterIds.Count == 0)
            {
                throw new ArgumentOutOfRangeException(@"rosterIds", @"count should not be zero.");
            }

            // Only links that exist for this category are loaded and deleted. Ids with no link are
            // ignored without error.
            foreach (RosterToCategory rosterToCategory in this.RosterToCategoryDao.GetQuery().Where(p => p.CategoryId == categoryId && rosterIds.Contains(p.RosterId)).ToList())
            {
                this.RosterToCategoryDao.Delete(rosterToCategory);
            }
        }
        
        /// <summary>
        /// Returns a page of roster list views for the rosters linked to the category. Both
        /// arguments are validated first.
        /// </summary>
        [Transaction(ReadOnly = true)]
        public ListResponse<RosterListView> LoadAllByCategoryId(Guid categoryId, PageSortFilter pageSortFilter)
        {
            if (pageSortFilter == null)
            {
                throw new ArgumentNullException(@"pageSortFilter", @"should not be null.");
            }
            if (categoryId == Guid.Empty)
            {
                throw new ArgumentOutOfRangeException(@"categoryId", @"should not be empty.");
            }

            // The id query has no ToList, so it is not run here. It stays deferred and is
            // evaluated when LoadAllListView enumerates it, inside this read-only transaction.
            IEnumerable<Guid> rosterIds = this.RosterToCategoryDao.GetQuery().Where(p => p.CategoryId == categoryId).Select(p => p.RosterId);
            return this.LoadAllListView(pageSortFilter, rosterIds);
        }
    }
}
