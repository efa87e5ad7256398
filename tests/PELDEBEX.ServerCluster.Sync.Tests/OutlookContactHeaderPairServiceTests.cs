using System;
using System.Linq;
using PELDEBEX.ServerCluster.Outlook.SyncHeader;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.SpringDependencyInjection;
using Spring.Context.Support;
using Xunit;

namespace PELDEBEX.ServerCluster.Sync.Tests
{
    /// <summary>The contact header pair store of outlook-objects.xml on MariaDB, built once for these tests.</summary>
    public sealed class OutlookContextFixture : IDisposable
    {
        public OutlookContextFixture()
        {
            Context = new XmlApplicationContext("outlook-objects.xml");
            Service = (IOutlookContactHeaderPairService)new SpringServiceProvider(Context).GetService(typeof(IOutlookContactHeaderPairService));
        }

        public XmlApplicationContext Context { get; }

        public IOutlookContactHeaderPairService Service { get; }

        public void Dispose() => Context.Dispose();
    }

    public class OutlookContactHeaderPairServiceTests : IClassFixture<OutlookContextFixture>
    {
        private readonly IOutlookContactHeaderPairService service;
        private readonly Guid ownerId = Guid.NewGuid();

        public OutlookContactHeaderPairServiceTests(OutlookContextFixture fixture)
        {
            service = fixture.Service;
        }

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

            var (saved, removedIds) = service.SaveOrUpdate(Pair(first, "entry-2"), false, false);

            Assert.Equal(2, saved.Count);
            Assert.Empty(removedIds);
            var pairs = service.LoadAll(ownerId);
            Assert.Equal("entry-2", pairs.Single(m => m.JalneLixId == first).ExternalId);
            var oldPair = pairs.Single(m => m.JalneLixId == second);
            Assert.Null(oldPair.ExternalId);
            Assert.Equal(HeaderPairState.None, oldPair.HeaderPairState);
        }

        [Fact]
        public void ARemovedSideIsClearedAndThePairGoesWhenBothAre()
        {
            var contactId = Guid.NewGuid();
            service.SaveOrUpdate(Pair(contactId, "entry-2"), false, false);

            service.SaveOrUpdate(Pair(contactId, "entry-2"), false, true);
            var pair = Assert.Single(service.LoadAll(ownerId));
            Assert.Equal(contactId, pair.JalneLixId);
            Assert.Null(pair.ExternalId);
            Assert.Equal(HeaderPairState.None, pair.HeaderPairState);

            service.SaveOrUpdate(Pair(contactId, null), true, true);
            Assert.Empty(service.LoadAll(ownerId));
        }

        [Fact]
        public void MergedContactsKeepTheNewestPairOnTheTarget()
        {
            var kept = Guid.NewGuid();
            var merged = Guid.NewGuid();
            service.SaveOrUpdate(Pair(merged, "entry-3"), false, false);

            service.MergeContact(ownerId, new[] { merged }, kept);

            var pair = service.LoadAll(ownerId).Single(m => m.ExternalId == "entry-3");
            Assert.Equal(kept, pair.JalneLixId);
        }
    }
}
