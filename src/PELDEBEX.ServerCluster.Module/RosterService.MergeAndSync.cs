/*
 * Maintains roster sharing and membership in three steps: per-user write sharings on a roster,
 * merging several rosters into a newly saved one, and refreshing the company names and post
 * addresses of a roster's members from current person and company records. Merge and
 * SyncRosterMembers run in RepeatableRead transactions and report progress through the optional
 * IProgress. Merge also checks the CancellationToken between steps. Merge copies members from the
 * source rosters, oldest first, and drops repeated contacts or companies. SyncRosterMembers loads
 * live person and company data in batches, then walks the members once to delete, update or skip
 * each.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.Utils.Common;
using System.Threading;
using NHibernate.Criterion;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.ServerCluster.Property;
using Spring.Transaction;
using Spring.Transaction.Interceptor;
using System.Data;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.ServerCluster.Module
{
    public partial class RosterService : EntityService<Roster, RosterListView, RosterIndex>, IRosterService
    {
        /// <summary>
        /// 添加人到群组
        /// </summary>
        /// <param name="rosterId">群组Id</param>
        /// <param name="userIds">用户 Id 集合</param>
        private void AppendUsers(Guid rosterId, IList<Guid> userIds)
        {
            // Guid.Empty is rejected before any query, and a roster that does not exist is
            // rejected after the Exists lookup below.
            if (rosterId == Guid.Empty)
            {
                throw new ArgumentOutOfRangeException(nameof(rosterId));
            }

            if (userIds == null)
            {
                throw new ArgumentNullException(nameof(userIds));
            }

            if (!m_objectDao.Exists(rosterId))
            {
                throw new ArgumentOutOfRangeException(nameof(rosterId), $"群组{rosterId}不存在");
            }

            // Sharings are matched by the full name of the service's runtime type, the same string
            // written into new sharings below, so both loops work on one set. The query does not
            // filter by principal type.
            var rosterSharings = _principalObjectSharingDao.GetQuery()
                .Where(x => x.EntityId == rosterId && x.EntityType == GetType().FullName)
                .ToList();

            var rosterSharingUserIds = rosterSharings.Select(x => x.PrincipalId).ToList();

            // Except yields distinct ids, so a user listed twice in userIds gets one Writable
            // sharing. Users already shared keep their existing sharing and access right.
            foreach (var missingUserId in userIds.Except(rosterSharingUserIds))
            {
                var rosterSahring = new PrincipalObjectSharing(PrincipalType.User, missingUserId,
                    entityType: GetType().FullName,
                    entityId: rosterId,
                    accessRight: AccessRight.Writable);
                _principalObjectSharingDao.Save(rosterSahring);
            }

            // 将不在群组而被共享的群组成员删除
            foreach (var rosterSharing in rosterSharings.Where(x => !userIds.Contains(x.PrincipalId)))
            {
                // rosterSharings was read before the saves above, so sharings just created are
                // never candidates here. An empty userIds removes every existing sharing of the
                // roster.
                _principalObjectSharingDao.Delete(rosterSharing);
            }
        }

        [Transaction(IsolationLevel.RepeatableRead)]
        public Roster Merge(string name, IList<RosterListView> rosterListViews, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default)
        {
            if (name == null)
            {
                throw new ArgumentNullException(nameof(name));
            }

            // A null name gets ArgumentNullException above, while an empty or whitespace-only name
            // gets ArgumentOutOfRangeException.
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new ArgumentOutOfRangeException(nameof(name), "合并群组名不能为空");
            }

            if (rosterListViews == null)
            {
                throw new ArgumentNullException(nameof(rosterListViews));
            }

            if (progress != null)
            {
                progress.Report(new AsyncRequestProgress(AsyncRequestStatus.Running, 0, 100, "Create merged roster object..."));
            }

            if (token.IsCancellationRequested)
            {
                token.ThrowIfCancellationRequested();
            }

            // Create original roster object.
            var originalRoster = new Roster
            {
                Name = name,
                DisplayName = name,
            };

            // The returned instance supplies the Id that copied members point at. The method still
            // returns originalRoster, whose Members collection receives the copies.
            var mergedRoster = m_objectDao.Save(originalRoster);

            if (progress != null)
            {
                progress.Report(new AsyncRequestProgress(AsyncRequestStatus.Running, 1, 100, "Merging..."));
            }

            if (token.IsCancellationRequested)
            {
                token.ThrowIfCancellationRequested();
            }

            // Oldest rosters are processed first, so when a contact or company appears in several
            // rosters, the copy kept is the one from the earliest-created roster.
            var sortedRosters = rosterListViews.OrderBy(x => x.CreatedOn);

            // Duplicates are tracked per entity type. Members of any other type are copied every
            // time they appear.
            var addedContactIds = new HashSet<Guid>();
            var addedCompanyIds = new HashSet<Guid>();

            int i = 0;

            foreach (var rosterListView in sortedRosters)
            {
                // Each source roster is reloaded by Id, because the views only supply Ids and
                // creation order.
                var roster = Get(rosterListView.Id, true);

                var j = 0;

                foreach (var rosterMember in roster.Members)
                {
                    // Progress runs from 1 to 100: step1 is the share of finished rosters, and
                    // step2 is the share within the current roster. With 4 rosters, i = 2, 10
                    // members and j = 5: step1 = 2*99/4 = 49 and step2 = 5*99/4/10 = 12 (integer
                    // division, left to right), so 62 is reported. An empty roster never enters
                    // this loop, so Members.Count is never zero here.
                    var progressStep1 = i * 99 / rosterListViews.Count;
                    var progressStep2 = j++ * 99 / rosterListViews.Count / roster.Members.Count;

                    if (progress != null)
                    {
                        progress.Report(new AsyncRequestProgress(AsyncRequestStatus.Running,
                            1 + progressStep1 + progressStep2, 100, "Merging roster members..."));
                    }

                    if (token.IsCancellationRequested)
                    {
                        token.ThrowIfCancellationRequested();
                    }

                    if (rosterMember.EntityType == EntityType.Contact)
                    {
                        if (addedContactIds.Contains(rosterMember.EntityId))
                        {
                            continue;
                        }

                        addedContactIds.Add(rosterMember.EntityId);
                    }
                    else if (rosterMember.EntityType == EntityType.Company)
                    {
                        if (addedCompanyIds.Contains(rosterMember.EntityId))
                        {
                            continue;
                        }

                        addedCompanyIds.Add(rosterMember.EntityId);
                    }

                    // Save new RosterMember
                    _rosterMemberDao.Evict(rosterMember);
                    // After eviction the session no longer tracks this instance. It is then
                    // repointed at the merged roster, and its Timestamp and Version are reset,
                    // before Save.
                    rosterMember.RosterId = mergedRoster.Id;
                    rosterMember.Timestamp = DateTime.MinValue;
                    rosterMember.Version = 0;
                    // Each post address is cloned into a new list, so the saved member does not
                    // share PostAddress instances with the loaded source member.
                    IList<PostAddress> postAddresses = new List<PostAddress>(rosterMember.PostAddresses.Select(x => (PostAddress)((ICloneable)x).Clone()));
                    rosterMember.PostAddresses = postAddresses;
                    _rosterMemberDao.Save(rosterMember);

                    // Add RosterMember to original roster
                    originalRoster.Members.Add(rosterMember);
                }

                ++i;
            }

            if (progress != null)
            {
                // The final report keeps Running status at 100 of 100. Unlike SyncRosterMembers,
                // no Done status is sent.
                progress.Report(new AsyncRequestProgress(AsyncRequestStatus.Running, 100, 100, "Merging done."));
            }

            return originalRoster;
        }

        /// <summary>
        /// 在指定群组中，将属于个人的成员，同步该成员的联系人所属于的机构、部门和职务。
        /// </summary>
        /// <param name="rosterId">指定群组</param>
        /// <param name="deletedRosterMemberIds">被删除的群组成员</param>
        /// <param name="progress">显示同步进度</param>
        [Transaction(IsolationLevel.RepeatableRead)]
        public void SyncRosterMembers(Guid rosterId, IList<Guid> deletedRosterMemberIds, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default)
        {
            if (rosterId == Guid.Empty)
            {
                throw new ArgumentOutOfRangeException(nameof(rosterId));
            }

            // Get is called with true, as in Merge, and a null result becomes
            // ArgumentOutOfRangeException.
            var roster = Get(rosterId, true);

            if (roster == null)
            {
                throw new ArgumentOutOfRangeException(nameof(rosterId), "没有找到指定的群组");
            }

            // memberContactIds holds contact-member ids that are live persons. memberContactInfo
            // maps those ids to whatever GetCompanyNames returns for each batch.
            var memberContactIds = new HashSet<Guid>();
            var memberContactInfo = new Dictionary<Guid, string>();

            var memberContactsIds = roster.Members.Where(x => x.EntityType == EntityType.Contact).Select(x => x.EntityId).ToList();

            // i and n drive progress. Both query phases report 0 of n, and i then advances once
            // per member.
            int i = 0;
            int n = roster.Members.Count;

            if (progress != null)
            {
                progress.Report(new AsyncRequestProgress(AsyncRequestStatus.Running, i, n,
                    "Quering person-type of roster members..."));
            }

            ///  分割每次请求的Id个数，避免导致产生巨大IN语句。
            foreach (var ids in memberContactsIds.Split(2000))
            {
                // Only ids of persons that are not removed come back. Contact members with no live
                // person are skipped later and left untouched.
                var personIds = from contact in _personDao.GetQuery()
                                where ids.Contains(contact.Id) && !contact.IsRemoved
                                select contact.Id;

                // tempRet collects this batch's person ids, so GetCompanyNames is called once per
                // batch of at most 2000 ids.
                var tempRet = new List<Guid>();
                foreach (var id in personIds)
                {
                    tempRet.Add(id);
                    memberContactIds.Add(id);
                }

                foreach (var temp in GetCompanyNames(tempRet))
                {
                    memberContactInfo[temp.Key] = temp.Value;
                }
            }

            if (progress != null)
            {
                progress.Report(new AsyncRequestProgress(AsyncRequestStatus.Running, i, n,
                    "Quering company-type of roster members..."));
            }

            var memberCompanyInfo = new Dictionary<Guid, string>();

            var memberCompanyIds = roster.Members.Where(x => x.EntityType == EntityType.Company)
                .Select(x => x.EntityId).ToList();

            foreach (var guids in memberCompanyIds.Split(2000))
            {
                // Only companies that are not removed are read, as id and name pairs. Company
                // members missing from the result are skipped later.
                var companyMaps = from contact in _companyDao.GetQuery()
                                  where guids.Contains(contact.Id) && !contact.IsRemoved
                                  select new { contact.Id, contact.Name };

                // The indexer overwrites existing keys, so a company referenced by members in
                // several batches is stored once.
                foreach (var c in companyMaps.ToDictionary(x => x.Id, x => x.Name))
                {
                    memberCompanyInfo[c.Key] = c.Value;
                }
            }

            foreach (var member in roster.Members)
            {
                if (progress != null)
                {
                    // C# evaluates arguments left to right, so i++ passes the old value while the
                    // message reads the new one. On the first member the report is 0 of n with the
                    // text "Synchronizing 1/n...".
                    progress.Report(new AsyncRequestProgress(AsyncRequestStatus.Running, i++, n, 
                        $"Synchronizing {i}/{n}..."));
                }

                // The check uses the roster member's own Id, not its EntityId. A listed member is
                // deleted whatever its type and never reaches the sync steps below, and a null
                // list deletes nothing.
                if (deletedRosterMemberIds != null && deletedRosterMemberIds.Contains(member.Id))
                {
                    _rosterMemberDao.Delete(member);
                    continue;
                }

                if (member.EntityType == EntityType.Contact)
                {
                    if (!memberContactIds.Contains(member.EntityId))
                    {
                        continue;
                    }

                    // UpdateAddress runs for every live person member, before and regardless of
                    // the checks that decide whether Update is called.
                    UpdateAddress(member);

                    // SetCompanyName is evaluated before CheckPostAddresses and its result is
                    // stored, so both run for every live person member with no short-circuit
                    // between them.
                    bool companyNameChanged = SetCompanyName(member, memberContactInfo);
                    // UpdatePostAddresses runs when CheckPostAddresses returns false; the member is
                    // saved if either check asks for it.
                    bool postAddressesOutOfDate = !CheckPostAddresses(member);

                    if (!(companyNameChanged || postAddressesOutOfDate))
                    {
                        continue;
                    }

                    if (postAddressesOutOfDate)
                    {
                        UpdatePostAddresses(member);
                    }

                    _rosterMemberDao.Update(member);
                }
                else if (member.EntityType == EntityType.Company)
                {
                    // Members whose company is removed or missing are skipped and keep their
                    // stored CompanyName.
                    if (!memberCompanyInfo.TryGetValue(member.EntityId, out string companyName))
                    {
                        continue;
                    }

                    // When CheckCompanyNameAndPostAddress returns true, the member is left as it is.
                    // Otherwise the new name is written and the member is saved.
                    if (CheckCompanyNameAndPostAddress(member, companyName))
                    {
                        continue;
                    }

                    member.CompanyName = companyName;
                    UpdatePostAddresses(member);
                    _rosterMemberDao.Update(member);
                }
            }

            if (progress != null)
            {
                // Done is reported as n of n after the loop, counting skipped and deleted members
                // too.
                progress.Report(new AsyncRequestProgress(AsyncRequestStatus.Done, n, n,
                    "Sync Done."));
            }
        }
    }
}
