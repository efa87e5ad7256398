using System;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.ServerCluster.Object;
using Xunit;

// TypeInfoCollection.Init loads every assembly of the folder with LoadFrom, which must not run
// while another test class is loading the same assemblies.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PELDEBEX.ServerCluster.Tests
{
    /// <summary>A row of the ADO layer: a table without an IsRemoved column, one field left out.</summary>
    [Item("test_row", false, new[] { "Note" })]
    public class TestRow : ObjectBase
    {
        [Field("RowName")]
        public string Name { get; set; }

        [Field("Note")]
        public string Note { get; set; }
    }

    public class QueryBuilderTests
    {
        public QueryBuilderTests()
        {
            TypeInfoCollection.Init(AppDomain.CurrentDomain.BaseDirectory);
        }

        [Fact]
        public void InsertAndLoadFollowTheItemAttribute()
        {
            var insert = QueryBuilder.BuildInsertQuery(typeof(TestRow));
            var load = QueryBuilder.BuildLoadQuery(nameof(TestRow));

            Assert.StartsWith("INSERT INTO test_row (", insert);
            Assert.Contains("RowName", insert);
            Assert.Contains("@RowName", insert);
            Assert.DoesNotContain("IsRemoved", insert);
            Assert.DoesNotContain("Note", insert);
            Assert.StartsWith("SELECT * FROM test_row WHERE ", load);
            Assert.DoesNotContain("IsRemoved", load);
            Assert.Null(QueryBuilder.BuildLoadQuery("NoSuchType"));
        }
    }
}
