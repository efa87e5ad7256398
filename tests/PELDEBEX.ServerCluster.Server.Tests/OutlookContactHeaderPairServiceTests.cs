/*
 * Tests the service that pairs a contact id with an Outlook entry id under an owner, store and
 * folder. Each test instance has its own owner id, so LoadAll(ownerId) returns only the pairs that
 * test saved. The tests cover re-pairing, clearing one side, deleting a pair, merging contacts and
 * moving to another store.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.ServerCluster.Outlook.SyncHeader;
using PELDEBEX.ServerCluster.Sync;
using Xunit;

namespace PELDEBEX.ServerCluster.Server.Tests
{
    [Collection("Server")]
    public class OutlookContactHeaderPairServiceTests
    {
        private readonly IOutlookContactHeaderPairService service;
        private readonly Guid ownerId = Guid.NewGuid();

        public OutlookContactHeaderPairServiceTests(ServerFixture server)
        {
            service = (IOutlookContactHeaderPairService)server.Host.Context.GetObject("OutlookContactHeaderPairServiceImpl");
        }

        /// <summary>
        /// Every pair has the same owner, store "store", folder "contacts" and state Sync. Only the
        /// contact id and the entry id change.
        /// </summary>
        private OutlookContactHeaderPair Pair(Guid jalneLixId, string entryId) => new OutlookContactHeaderPair
        {
            OwnerId = ownerId, StoreId = "store", FolderId = "contacts",
            JalneLixId = jalneLixId, ExternalId = entryId, HeaderPairState = HeaderPairState.Sync,
        };

        [Fact]
        public void PairingAContactWithAnotherOutlookItemTakesTheItemFromItsOldPair()
        {
            var first = Guid.NewGuid();
            var second = Guid.NewGuid();
            service.SaveOrUpdate(Pair(first, "entry-1"), false, false);
            service.SaveOrUpdate(Pair(second, "entry-2"), false, false);

            // entry-2 is still paired with the second contact. Re-pairing the first contact with
            // it is expected to save two pairs, the new pair and the old one cleared, and to
            // remove none.
            var (saved, removedIds) = service.SaveOrUpdate(Pair(first, "entry-2"), false, false);

            Assert.Equal(2, saved.Count);
            Assert.Empty(removedIds);
            var pairs = service.LoadAll(ownerId);
            Assert.Equal("entry-2", pairs.Single(m => m.JalneLixId == first).ExternalId);
            var oldPair = pairs.Single(m => m.JalneLixId == second);
            // The old pair is kept without its entry, and its state is set to None.
            Assert.Null(oldPair.ExternalId);
            Assert.Equal(HeaderPairState.None, oldPair.HeaderPairState);
        }

        [Fact]
        public void ARemovedSideIsClearedAndThePairGoesWhenBothAre()
        {
            var contactId = Guid.NewGuid();
            service.SaveOrUpdate(Pair(contactId, "entry-2"), false, false);

            // With the second flag set, the pair is expected to stay but lose its Outlook entry
            // and go back to state None.
            service.SaveOrUpdate(Pair(contactId, "entry-2"), false, true);
            var pair = Assert.Single(service.LoadAll(ownerId));
            Assert.Equal(contactId, pair.JalneLixId);
            Assert.Null(pair.ExternalId);
            Assert.Equal(HeaderPairState.None, pair.HeaderPairState);

            // With both flags set, the pair is expected to be deleted.
            service.SaveOrUpdate(Pair(contactId, null), true, true);
            Assert.Empty(service.LoadAll(ownerId));
        }

        [Fact]
        public void MergedContactsKeepTheNewestPairOnTheTarget()
        {
            var kept = Guid.NewGuid();
            var merged = Guid.NewGuid();
            service.SaveOrUpdate(Pair(merged, "entry-3"), false, false);

            // The pair of the merged contact is expected to point at the kept contact afterwards.
            service.MergeContact(ownerId, new[] { merged }, kept);

            var pair = service.LoadAll(ownerId).Single(m => m.ExternalId == "entry-3");
            Assert.Equal(kept, pair.JalneLixId);
        }

        [Fact]
        public void APairMovesToItsOwnersNewStoreWhateverAnotherOwnerHoldsThere()
        {
            // Another owner already has entry-4 in the "moved" store. This test's own pair with
            // the same entry is still in "store".
            var otherOwners = Pair(Guid.NewGuid(), "entry-4");
            otherOwners.OwnerId = Guid.NewGuid();
            otherOwners.StoreId = "moved";
            service.SaveOrUpdate(otherOwners, false, false);
            service.SaveOrUpdate(Pair(Guid.NewGuid(), "entry-4"), false, false);

            // The dictionary maps old store ids to new ones, and the move applies to this owner
            // only.
            service.UpdateStoreIds(ownerId, new Dictionary<string, string> { ["store"] = "moved" });

            Assert.Equal("moved", Assert.Single(service.LoadAll(ownerId)).StoreId);
        }
    }
}
