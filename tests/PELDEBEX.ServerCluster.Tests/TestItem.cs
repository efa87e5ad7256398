/*
 * Declares the persisted test entity, its history row and its sync header type, and the services
 * the Spring context wires over them. The header service gives its base two projections. Live rows
 * keep their own IsRemoved flag, while history rows are keyed by the id of the object they record
 * and always count as removed.
 */
using System;
using System.Linq.Expressions;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Tests
{
    /// <summary>A persisted object of the tests (table test_item, TestItem.hbm.xml).</summary>
    public class TestItem : ObjectBase
    {
        public string Name { get; set; }

        public int Rank { get; set; }

        public bool Active { get; set; }
    }

    /// <summary>
    /// An empty interface that fixes IObjectService to TestItem, so the service can be resolved by
    /// this one type.
    /// </summary>
    public interface ITestItemService : IObjectService<TestItem>
    {
    }

    /// <summary>The project's ObjectService over the test table.</summary>
    public class TestItemService : ObjectService<TestItem>, ITestItemService
    {
        public TestItemService(IObjectDao testItemDao, IDateTime dateTime) : base(testItemDao, dateTime)
        {
        }
    }

    /// <summary>A history row of TestItem (table test_item_history).</summary>
    public class TestItemHistory : TestItem, IHistoryBase
    {
        public Guid OriginalId { get; set; }

        public AccessOperation Operation { get; set; }
    }

    public class TestItemHeader : GuidIdSyncHeader
    {
    }

    public class TestItemHistoryService : ObjectHistoryService<TestItemHistory>
    {
        public TestItemHistoryService(IObjectHistoryDao<TestItemHistory> testItemHistoryDao) : base(testItemHistoryDao)
        {
        }
    }

    /// <summary>The project's sync header service over the test table and its history.</summary>
    public class TestItemHeaderService : ObjectHeaderService<TestItem, TestItemHistory, TestItemHeader>
    {
        public TestItemHeaderService(IObjectDao<TestItem> testItemDao, IObjectHistoryService<TestItemHistory> testItemHistoryService)
            : base(testItemDao, testItemHistoryService)
        {
        }

        protected override Expression<Func<TestItem, TestItemHeader>> ObjectToSyncHeader =>
            e => new TestItemHeader { Id = e.Id, LastUpdate = e.Timestamp, IsRemoved = e.IsRemoved };

        /// <summary>
        /// Keyed by OriginalId rather than the history row's own Id, so the header names the
        /// recorded object. IsRemoved is true for Update rows too.
        /// </summary>
        protected override Expression<Func<TestItemHistory, TestItemHeader>> ObjectHistoryToSyncHeader =>
            e => new TestItemHeader { Id = e.OriginalId, LastUpdate = e.Timestamp, IsRemoved = true };
    }
}
