using System;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Panel;
using PELDEBEX.ServerCluster.Server.Tests;
using Xunit;

namespace PELDEBEX.Client.Tests
{
    /// <summary>
    /// The roster screens from the client's start, on rosters of contacts made through the API: the list shows them,
    /// its previewer and the roster form a roster's members, a new event from a roster has its members as attendees, and
    /// the merge window merges two.
    /// </summary>
    [Collection("Server")]
    public class RosterScreenTests : ClientRun
    {
        public RosterScreenTests(ServerFixture server) : base(server)
        {
        }

        private static System.Collections.Generic.List<T> Rows<T>(Control root) => Descendants(root).OfType<DataGridView>()
            .SelectMany(g => g.Rows.Cast<DataGridViewRow>()).Select(r => r.DataBoundItem).OfType<T>().ToList();

        /// <summary>The list's button of that text, on the tool strip of the list's own bar dock.</summary>
        private static ToolStripItem Item(Control list, string text) => list.Controls.OfType<DevExpress.XtraBars.BarDockControl>()
            .SelectMany(d => d.Controls.OfType<ToolStrip>()).SelectMany(t => t.Items.Cast<ToolStripItem>()).First(i => i.Text == text);

        [Fact]
        public void RosterListShowsRostersMadeThroughTheApiOpensOneWithItsMembersAndMergesTwo()
        {
            var user = "roster" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var login = server.Login(user);
            Guid Roster(string name, params string[] members)
            {
                var contacts = members.Select(member => (string)server.Call(login, HttpMethod.Post, "api/Contact", $"{{\"firstName\":\"{member}\"}}")["id"]);
                return Guid.Parse((string)server.Call(login, HttpMethod.Post, "api/Service/IRosterService/CreateContactRoster",
                    $"[\"{name} {user}\", [\"{string.Join("\",\"", contacts)}\"], null, {{}}]")["id"]);
            }
            var rosterId = Roster("Fair", "Ann", "Bob");
            Roster("Ball", "Cy");

            IModule opened = null;
            System.Collections.Generic.List<ToolStrip> toolbars = null;
            var stage = 1;
            System.Collections.Generic.List<string> listed = null, previewed = null, members = null, attendees = null, mergeColumns = null, refusals = new System.Collections.Generic.List<string>();
            string numberCaption = null;
            Run(user, main =>
            {
                var merge = Application.OpenForms.OfType<FrmMergeRoster>().FirstOrDefault();
                if (stage == 1)
                {
                    opened = main.ShowScreen("Roster.Modules.ListPanel");
                    stage = 2;
                }
                else if (stage == 2 && Rows<PELDEBEX.ServerCluster.Module.RosterListView>((Control)opened).Count(r => r.Name.EndsWith(user)) == 2)
                {
                    listed = Rows<PELDEBEX.ServerCluster.Module.RosterListView>((Control)opened).Select(r => r.Name).ToList();
                    // The previewer shows the focused roster's members, once it has loaded that roster (until then it shows the one focused before).
                    var grid = Descendants((Control)opened).OfType<DataGridView>().First(g => g.Rows.Cast<DataGridViewRow>().Any(r => r.DataBoundItem is PELDEBEX.ServerCluster.Module.RosterListView));
                    var fair = grid.Rows.Cast<DataGridViewRow>().First(r => (r.DataBoundItem as PELDEBEX.ServerCluster.Module.RosterListView)?.Name == "Fair " + user);
                    if (grid.CurrentCell?.RowIndex != fair.Index) grid.CurrentCell = fair.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                    var shown = Rows<PELDEBEX.ServerCluster.Module.RosterMember>(Descendants((Control)opened).OfType<CtrlRosterPreviewer>().Single());
                    if (shown.Count == 0 || shown.Any(m => m.RosterId != rosterId)) return false;
                    previewed = shown.Select(m => m.FirstName).OrderBy(n => n).ToList();
                    main.BeginInvoke((MethodInvoker)Item((Control)opened, "MsgEdit").PerformClick);
                    stage = 3;
                }
                else if (stage == 3 && Application.OpenForms.OfType<FrmRoster>().FirstOrDefault() is FrmRoster form)
                {
                    members = Rows<PELDEBEX.ServerCluster.Module.RosterMember>(form).Select(m => m.FirstName).OrderBy(n => n).ToList();
                    numberCaption = Descendants(form).Single(c => c.Name == "roomNumLabel").Text;
                    form.Close();
                    // A new event from the roster: the list's button is hidden without the licence's Gathering feature, so the
                    // test begins behind it, at that button; the event form's Apply makes the event on the server.
                    main.BeginInvoke((MethodInvoker)Item((Control)opened, "New Event With Roster").PerformClick);
                    stage = 10;
                }
                else if (stage == 10 && Application.OpenForms.OfType<FrmNewGathering>().FirstOrDefault(f => f.Visible) is FrmNewGathering newEvent)
                {
                    main.BeginInvoke((MethodInvoker)Descendants(newEvent).OfType<Button>().Single(c => c.Name == "m_btnApply").PerformClick);
                    stage = 11;
                }
                else if (stage == 11 && Application.OpenForms.OfType<FrmNewGathering>().FirstOrDefault() is FrmNewGathering made && Rows<PELDEBEX.ServerCluster.Module.GatheringAttendee>(made).Count == 2)
                {
                    attendees = Rows<PELDEBEX.ServerCluster.Module.GatheringAttendee>(made).Select(a => a.FirstName).OrderBy(n => n).ToList();
                    made.Close();
                    var grid = Descendants((Control)opened).OfType<DataGridView>().First(g => g.Rows.Cast<DataGridViewRow>().Any(r => r.DataBoundItem is PELDEBEX.ServerCluster.Module.RosterListView));
                    foreach (DataGridViewRow row in grid.Rows) row.Selected = (row.DataBoundItem as PELDEBEX.ServerCluster.Module.RosterListView)?.Name.EndsWith(user) == true;
                    // The list's toolbar: its bar dock holds one tool strip, the list's own.
                    toolbars = ((Control)opened).Controls.OfType<DevExpress.XtraBars.BarDockControl>().SelectMany(d => d.Controls.OfType<ToolStrip>()).ToList();
                    Item((Control)opened, "Merge Roster...").PerformClick();
                    stage = 4;
                }
                else if ((stage == 4 || stage == 5 && refusals.Count == 1) && merge != null)
                {
                    // The merge window lists the rosters with their names and priorities.
                    if (stage == 5) mergeColumns = Descendants(merge).OfType<DataGridView>().SelectMany(g => g.Columns.Cast<DataGridViewColumn>()).Where(c => c.Visible).Select(c => c.DataPropertyName).ToList();
                    // An empty name is refused; the merge runs once the window has a name.
                    Descendants(merge).Single(c => c.Name == "edtName").Text = stage == 4 ? " " : "Merged " + user;
                    var ok = Descendants(merge).OfType<Button>().Single(c => c.Name == "btnOK");
                    main.BeginInvoke((MethodInvoker)ok.PerformClick);
                    stage++;
                }
                return stage == 6 && merge == null && !Application.OpenForms.OfType<PELDEBEX.Library.FormLibrary.FrmProgress>().Any();
            }, seconds: 40, boxes: refusals);

            Assert.IsType<CtrlRosterList>(opened);
            Assert.Equal(new[] { "Ball " + user, "Fair " + user }, listed.Where(n => n.EndsWith(user)).OrderBy(n => n));
            Assert.Equal(new[] { "Ann", "Bob" }, previewed);
            Assert.Equal(new[] { "Ann", "Bob" }, members);
            // The label beside the roster number box shows the roster number's caption.
            Assert.Equal(Language.LanguageService.GetString(Language.ConstantLanguageTag.KEYWORD_ROSTER_NUMBER), numberCaption);
            Assert.Equal(new[] { "Ann", "Bob" }, attendees);
            var gathering = ServerProvider.Server.GatheringDB.LoadAll().Single(g => g.Name == "Fair " + user);
            Assert.Equal(new[] { "Ann", "Bob" }, ServerProvider.Server.GatheringDB.Get(gathering.Id).Attendees.Select(a => a.FirstName).OrderBy(n => n));
            Assert.Single(refusals);
            Assert.Contains("Name", mergeColumns);
            Assert.Contains("Priority", mergeColumns);
            Assert.Single(toolbars);
            var merged = ServerProvider.Server.RosterDB.LoadAll_().Data.Single(row => row.Name == "Merged " + user);
            Assert.Equal(new[] { "Ann", "Bob", "Cy" }, ServerProvider.Server.RosterDB.Get(merged.Id).Members.Select(member => member.FirstName).OrderBy(name => name));
        }
    }
}
