/*
 * Tests that a tree list loaded from a host keeps its args, key lookup and visible nodes in step
 * as rows are added, hidden and removed. RowHost builds a three-column table and fills one row
 * from each Row, and its IsArgsVisible answer comes from Row.Shown, which the test clears before
 * asking the tree to refresh its filter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PELDEBEX.Client.Framework.BaseTreeList;
using PELDEBEX.Library.BaseTreeList;
using Xunit;

namespace PELDEBEX.Client.Framework.Tests
{
    public class Row : IBaseTreeListArgs
    {
        public string UID { get; set; }
        public bool IfHighlight { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Defaults to true, so a new row passes the host's filter until a test clears it.
        /// </summary>
        public bool Shown { get; set; } = true;
    }

    /// <summary>
    /// A host of the tree list. The key, parent and name columns are named by the tree list's hidden string table,
    /// whose placeholder gives "StringTable." and the number.
    /// </summary>
    public class RowHost : ITreeListHost<Row>
    {
        public CtrlBaseTreeList<Row> TreeList { get; } = new CtrlBaseTreeList<Row>();

        public DataTable GetDataTable()
        {
            var table = new DataTable();
            table.Columns.Add("StringTable.0");
            table.Columns.Add("StringTable.10");
            table.Columns.Add("StringTable.30");
            return table;
        }

        public bool GetDataRow(Row args, DataRow row)
        {
            row["StringTable.0"] = args.UID;
            // Every row gets the same parent value, Guid.Empty as text, and the test expects one
            // node for each added row.
            row["StringTable.10"] = Guid.Empty.ToString();
            row["StringTable.30"] = args.Name;
            return true;
        }

        public void InitArgs() { }
        public void CustomizeColumns() { }
        public void AfterInit() { }
        public bool IsArgsVisible(Row args) => args.Shown;
        public bool IsFilteringAllowed() => true;
    }

    /// <summary>The tree list keeps its rows, index and nodes in step through the DevExpress tree stand-in.</summary>
    public class BaseTreeListTests
    {
        [Fact]
        public void RowsAddedFilteredAndRemovedKeepTheNodesInStep()
        {
            var host = new RowHost();
            var tree = host.TreeList;
            tree.LoadData(host);
            var ann = new Row { UID = "a", Name = "Ann" };
            var bob = new Row { UID = "b", Name = "Bob" };

            Assert.True(tree.AddArgsRange(new List<Row> { ann, bob }));
            Assert.Equal(2, tree.Nodes.Count);
            Assert.Same(bob, tree.FindArgs("b"));

            // Clearing Shown changes only the host's answer; the test then calls RefreshFilter and
            // expects b's node hidden while a's stays visible.
            bob.Shown = false;
            tree.RefreshFilter();
            Assert.False(tree.FindNode("b").Visible);
            Assert.True(tree.FindNode("a").Visible);

            Assert.True(tree.RemoveArgs(ann));
            Assert.Null(tree.FindArgs("a"));
            // After Ann is removed, the only node left must carry b in the key column, read back
            // by the column name the host gave it.
            Assert.Equal(new[] { "b" }, tree.Nodes.Select(n => (string)n["StringTable.0"]));
        }
    }
}
