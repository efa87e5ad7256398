using System;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Server.Tests;
using Xunit;

namespace PELDEBEX.Client.Tests
{
    /// <summary>The call log's Filter menu: its ownership filters hide and show the rows anew.</summary>
    [Collection("Server")]
    public class CallLogTests : ClientRun
    {
        public CallLogTests(ServerFixture server) : base(server)
        {
        }

        [Fact]
        public void SharedWithMeInTheFilterMenuHidesAndShowsAnotherUsersCall()
        {
            var user = "log" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var login = server.Login(user);
            var mine = (Guid)server.Call(login, HttpMethod.Post, "api/Phone", "{\"callerName\":\"Mine " + user + "\"}")["id"];
            var theirs = (Guid)server.Call(server.Login(user + "b"), HttpMethod.Post, "api/Phone", "{\"callerName\":\"Theirs " + user + "\"}")["id"];
            var shown = new System.Collections.Generic.List<string>();
            Control log = null;
            Run(user, main =>
            {
                if (log == null)
                {
                    Named<ListBox>(main, "lstScreens").SelectedItem = "Phone.Modules.LogPanel";
                    log = Named<Control>(main, "contentArea").Controls[0];
                    return false;
                }
                var rows = Descendants(log).OfType<DataGridView>().First().Rows.Cast<DataGridViewRow>().Where(r => r.Visible).Select(r => ((PhoneListView)r.DataBoundItem).Id).ToList();
                var seen = (rows.Contains(mine) ? "mine" : "") + (rows.Contains(theirs) ? " theirs" : "");
                if (shown.Count > 0 && shown.Last() == seen || !rows.Contains(mine)) return false;
                shown.Add(seen);
                if (shown.Count == 3) return true;
                var filter = Descendants(log).OfType<ToolStrip>().SelectMany(t => t.Items.OfType<ToolStripDropDownItem>()).First(i => i.Text == "MsgFilter");
                filter.ShowDropDown();
                main.BeginInvoke(new MethodInvoker(filter.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "MnuSharedToMe").PerformClick));
                return false;
            });

            Assert.Equal(new[] { "mine theirs", "mine", "mine theirs" }, shown);
        }
    }
}
