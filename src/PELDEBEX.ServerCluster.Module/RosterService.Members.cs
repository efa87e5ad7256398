using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// The names under which the RosterService parts read the DAOs its constructor stores, and the
    /// helpers they call under other names than the ones the parts hold.
    /// </summary>
    public partial class RosterService
    {
        private IContactDao _personDao => _contactDao;
        private IRosterMemberDao _rosterMemberDao => RosterMemberDao;
        private IPrincipalObjectSharingDao _principalObjectSharingDao => PrincipalObjectSharingDao;

        private ILookup<Guid, PostAddress> FetchPostAddress(EntityType type, IList<Guid> ids) => LoadPostAddress(type, ids);

        private ILookup<Guid, PostAddress> GetPostAddressCandidates(EntityType type, IList<Guid> ids) => LoadPostAddress(type, ids);

        private PostAddress CopyPostAddress(PostAddress old) => BuildNewPostAddress(old);

        private PostAddress ClonePostAddress(PostAddress old) => BuildNewPostAddress(old);

        private void ProcessSharedToUsers(Guid rosterId, IList<Guid> userIds) => AppendUsers(rosterId, userIds);

        private void ResendNotification2SharedToUser(Guid rosterId, IList<Guid> userIds) => AppendUsers(rosterId, userIds);

        private Roster CreateContactRosterSynchronously(Roster roster, IList<Guid> contactIds, int baseProgress, IProgress<AsyncRequestProgress> progress, CancellationToken token)
            => AddContactToRoster(roster, contactIds, baseProgress, progress, token);

        /// <summary>Reloads the member's candidate addresses from its entity's current addresses.</summary>
        private void UpdateAddress(RosterMember member) => member.CandidatePostAddresses = LoadPostAddresses(member.EntityType, member.EntityId).ToList();
    }
}
