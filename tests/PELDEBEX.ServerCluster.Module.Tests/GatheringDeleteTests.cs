/*
 * Deletes a gathering shared with one user through the service proxy, on in-memory DAOs. The
 * recording message service reads share maps from the same DAO the gathering service deletes from.
 * The test passes only if the recipients are looked up while the share row still exists, since the
 * maps end empty and the shared user must still be among the recipients.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.ServerCluster.Permission;
using Xunit;

namespace PELDEBEX.ServerCluster.Module.Tests
{
    /// <summary>
    /// Gatherings deleted through the service proxy are announced to the users they were shared with.
    /// </summary>
    public class GatheringDeleteTests
    {
        /// <summary>The recipients the message service looks up: the gathering's share targets and its owner.</summary>
        private class RecordingMessageService : GatheringMessageService
        {
            /// <summary>
            /// Grows across calls and is never cleared.
            /// </summary>
            public readonly List<Guid> Recipients = new List<Guid>();
            /// <summary>
            /// The same DAO the base is given, kept for the override's own query.
            /// </summary>
            private readonly IPrincipalSharingMapDao _maps;

            /// <summary>
            /// The base gets null for its first and third dependencies.
            /// </summary>
            public RecordingMessageService(IPrincipalSharingMapDao maps) : base(null, maps, null)
            {
                _maps = maps;
            }

            /// <summary>
            /// Returns the accumulating list itself, so a second call would also return the first
            /// call's ids.
            /// </summary>
            public override IList<Guid> LoadRelateUserIds(Guid entityId, Guid ownerId)
            {
                Recipients.AddRange(_maps.GetQuery().Where(map => map.EntityId == entityId).Select(map => map.UserId).ToList());
                Recipients.Add(ownerId);
                return Recipients;
            }
        }

        [Fact]
        public void DeletedGatheringsAreAnnouncedToTheirSharedUsers()
        {
            var maps = new MemoryPrincipalSharingMapDao();
            var gathering = new GatheringListView { Id = Guid.NewGuid(), OwnerId = Guid.NewGuid() };
            var shared = Guid.NewGuid();
            // A read share on the gathering, keyed by the "GATHERING" entity type.
            maps.Save(new PrincipalSharingMap(shared, "GATHERING", gathering.Id, AccessRight.Read));
            var messages = new RecordingMessageService(maps);
            // Memory.Create hands each constructor parameter the in-memory DAO of its type; any
            // other parameter gets null.
            var gatherings = new GatheringServiceProxy(Memory.Create<GatheringService>(maps, new MemoryGatheringDao(),
                new MemoryGatheringAttendeeDao(), new MemoryPrincipalObjectSharingDao()), messages);

            gatherings.Delete(new List<GatheringListView> { gathering }, null);

            Assert.Empty(maps.Rows);
            Assert.Contains(shared, messages.Recipients);
        }
    }
}
