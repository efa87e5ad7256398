/*
 * Runs the object service stack against the objects.xml Spring context, which is built once and
 * shared by every test of the class. The tests cover saving, reading and deleting with change
 * events, the rules for empty ids, and filtering, sorting and paging in LoadAll. They also cover
 * the sync headers that merge live rows with history rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.SpringDependencyInjection;
using Spring.Context.Support;
using Xunit;

namespace PELDEBEX.ServerCluster.Tests
{
    /// <summary>The object graph of objects.xml on MariaDB, built once for the tests of this class.</summary>
    public sealed class SpringContextFixture : IDisposable
    {
        public SpringContextFixture()
        {
            Context = new XmlApplicationContext("objects.xml");
            Service = (ITestItemService)new SpringServiceProvider(Context).GetService(typeof(ITestItemService));
        }

        public XmlApplicationContext Context { get; }

        public ITestItemService Service { get; }

        public void Dispose() => Context.Dispose();
    }

    public class ObjectServiceTests : IClassFixture<SpringContextFixture>
    {
        private readonly SpringContextFixture _fixture;

        public ObjectServiceTests(SpringContextFixture fixture)
        {
            _fixture = fixture;
        }

        private ITestItemService Service => _fixture.Service;

        [Fact]
        public void SaveCommitsStampsAndAnnouncesAfterCommit()
        {
            // The listener belongs to the shared context, so the handler is detached in finally.
            // Otherwise it would keep collecting events from later tests.
            var listener = (IObjectEventListener)_fixture.Context.GetObject("ObjectEventListener");
            var changes = new List<ChangedEventArgs>();
            EventHandler<ChangedEventArgs> handler = (sender, e) => changes.Add(e);
            listener.Changed += handler;
            try
            {
                var saved = Service.Save(new TestItem { Name = "saved", Rank = 1 });

                var read = Service.Get(saved.Id);
                Assert.Equal("saved", read.Name);
                Assert.NotEqual(default(DateTime), read.Timestamp);
                // Single means the Save raised exactly one Insert event and the Get raised none.
                Assert.Equal(OperationType.Insert, Assert.Single(changes).OperationType);

                Service.Delete(saved.Id);
                Assert.Null(Service.Get(saved.Id));
                Assert.Equal(OperationType.Delete, changes.Last().OperationType);
            }
            finally
            {
                listener.Changed -= handler;
            }
        }

        [Fact]
        public void EmptyIdsReadNothingAndDeleteNothing()
        {
            Assert.Null(Service.Get(Guid.Empty));
            Service.Delete(Guid.Empty);
            // Get and Delete treat Guid.Empty as nothing to do, while Load and Update of an
            // unsaved item reject it.
            Assert.Throws<ArgumentOutOfRangeException>(() => Service.Load(Guid.Empty));
            Assert.Throws<ArgumentOutOfRangeException>(() => Service.Update(new TestItem()));
        }

        [Fact]
        public void LoadAllFiltersSortsAndPages()
        {
            // Ranks run from 100 to 104, and the even ranks 100, 102 and 104 are active.
            for (int rank = 100; rank < 105; rank++)
            {
                Service.Save(new TestItem { Name = "page" + rank, Rank = rank, Active = rank % 2 == 0 });
            }
            // Lower-case rank and an unknown property: a total of three (102, 103, 104) means the
            // name matches regardless of case and the unknown filter is ignored.
            var filters = new List<Filter>
            {
                new Filter("rank", "101", FilterOperation.GreaterThan),
                new Filter("NoSuchProperty", "x"),
            };
            // The first sorter names a path that does not exist, leaving Rank descending as the
            // order that counts.
            var sorters = new List<Sorter> { new Sorter("Name.NoSuchProperty", SortDirection.Ascending), new Sorter("Rank", SortDirection.Descending) };

            // Page size 2: page 1 holds 104 and 103, page 2 holds 102, and Total counts all three
            // matches.
            var first = Service.LoadAll(new PageSortFilter(filters, sorters, 2, 1));
            var second = Service.LoadAll(new PageSortFilter(filters, sorters, 2, 2));
            // Zero size and page return every match. Active=true narrows rank over 101 to 102 and
            // 104, which the assertion sorts itself since no sorter is given.
            var active = Service.LoadAll(new PageSortFilter(filters.Concat(new[] { new Filter("Active", "true") }).ToList(), null, 0, 0));

            Assert.Equal(3, first.Total);
            Assert.Equal(new[] { 104, 103 }, first.Data.Select(i => i.Rank));
            Assert.Equal(new[] { 102 }, second.Data.Select(i => i.Rank));
            Assert.Equal(new[] { 102, 104 }, active.Data.Select(i => i.Rank).OrderBy(r => r));
            Assert.Equal(2, active.Total);

            var dated = Service.Save(new TestItem { Name = "dated" });
            // The Id filter narrows the query to the one saved row. That row is not earlier than
            // today's date at midnight, but it is earlier than the date two days ahead.
            List<Filter> Before(int days) => new List<Filter> { new Filter("Id", dated.Id.ToString()), new Filter("Timestamp", DateTime.UtcNow.AddDays(days).ToString("yyyy-MM-dd"), FilterOperation.LT) };
            Assert.Equal(1, Service.LoadAll(new PageSortFilter(Before(2), null, 0, 0)).Total);
            Assert.Equal(0, Service.LoadAll(new PageSortFilter(Before(0), null, 0, 0)).Total);
        }

        [Fact]
        public void SyncHeadersMarkDeletedObjectsAsRemoved()
        {
            var live = Service.Save(new TestItem { Name = "live" });
            var historyDao = _fixture.Context.GetObject<IObjectDao<TestItemHistory>>("TestItemHistoryDao");
            var deletedNow = Guid.NewGuid();
            var deletedLongAgo = Guid.NewGuid();
            historyDao.Save(new TestItemHistory { Name = "deleted", OriginalId = deletedNow, Operation = AccessOperation.Delete });
            historyDao.Save(new TestItemHistory { Name = "updated", OriginalId = live.Id, Operation = AccessOperation.Update });
            // Under ReplicateMode the supplied old Timestamp is kept, as the header checks below
            // rely on. The flag is reset in finally so it does not stay set for other saves in the
            // shared context.
            ContextHeader.AddHeader("ReplicateMode", true);
            try
            {
                historyDao.Save(new TestItemHistory { Name = "old", OriginalId = deletedLongAgo, Operation = AccessOperation.Delete, Timestamp = new DateTime(2000, 1, 1) });
            }
            finally
            {
                ContextHeader.AddHeader("ReplicateMode", false);
            }
            var headers = (IObjectHeaderService<TestItemHeader>)new SpringServiceProvider(_fixture.Context).GetService(typeof(IObjectHeaderService<TestItemHeader>));

            var since = headers.LoadAll(DateTime.UtcNow.AddHours(-1));
            // Loading by id ignores time: all three ids return, and a deleted id is marked removed
            // however old its history row is.
            var byId = headers.LoadAll(new List<Guid> { live.Id, deletedNow, deletedLongAgo });

            Assert.False(since[live.Id].IsRemoved);
            Assert.True(since[deletedNow].IsRemoved);
            Assert.False(since.ContainsKey(deletedLongAgo));
            Assert.Equal(3, byId.Count);
            Assert.True(byId[deletedLongAgo].IsRemoved);
            Assert.False(byId[live.Id].IsRemoved);
        }
    }
}
