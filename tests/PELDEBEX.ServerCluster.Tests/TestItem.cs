using System;
using System.Data;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Tests
{
    /// <summary>A persisted object of the tests (table test_item, TestItem.hbm.xml).</summary>
    public class TestItem : ObjectBase
    {
        public string Name { get; set; }

        public int Rank { get; set; }

        public bool Active { get; set; }
    }

    public interface ITestItemService : IObjectService<TestItem>
    {
        void SaveThenFail(TestItem item);
    }

    /// <summary>The project's ObjectService over the test table, plus one call that fails after saving.</summary>
    public class TestItemService : ObjectService<TestItem>, ITestItemService
    {
        public TestItemService(IObjectDao testItemDao, IDateTime dateTime) : base(testItemDao, dateTime)
        {
        }

        [Transaction(IsolationLevel.RepeatableRead)]
        public void SaveThenFail(TestItem item)
        {
            Save(item);
            throw new InvalidOperationException("fails after the save");
        }
    }
}
