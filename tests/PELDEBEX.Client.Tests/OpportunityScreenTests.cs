/*
 * Drives the desktop client's opportunity list screen against a test server. Each test makes its
 * records through server API calls or DAOs under a fresh user, then hands Run a step function. Run
 * calls that function again and again; each call inspects the main window, takes at most one UI
 * action and returns true once the awaited state shows. Progress lives in locals outside the
 * lambda (flags, counters, the opened screen), so later calls and the asserts after Run see it.
 * Clicks that may open a modal window are posted with BeginInvoke, and double clicks are raised by
 * calling Control's protected handlers through reflection.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Panel;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Server.Tests;
using Xunit;

namespace PELDEBEX.Client.Tests
{
    /// <summary>The opportunity list from the client's start, on opportunities made through the API: it lists them, and its previewer shows the focused one with its documents.</summary>
    [Collection("Server")]
    public class OpportunityScreenTests : ClientRun
    {
        /// <summary>
        /// Passes the shared fixture of the Server collection on to ClientRun, whose server field
        /// the tests call.
        /// </summary>
        public OpportunityScreenTests(ServerFixture server) : base(server)
        {
        }

        /// <summary>From the start: a double click on an opportunity (made through the API) in its list, the pointer on its row,
        /// opens it in its editor, whose Apply lies inside the window.</summary>
        [Fact]
        public void ADoubleClickOnAnOpportunityInItsListOpensItInItsEditor()
        {
            // An eight-hex-digit random suffix keeps this run's user and record names apart from
            // those of other tests on the shared server, so lookups by name find only this test's
            // rows.
            var user = "dbl" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var login = server.Login(user);
            // The opportunity service's Save takes an array of opportunities; here it holds just
            // one.
            server.Call(login, HttpMethod.Post, "api/Service/IOpportunityService/Save", new JArray(new JObject { ["Name"] = "Deal " + user, ["SaleAmount"] = 10 }).ToString());
            bool shown = false, applyInside = false, clicked = false;
            Run(user, main =>
            {
                // The editor is checked first on each call: once it is visible, the step records
                // what it shows and ends the run, so no further click is made.
                var editor = Application.OpenForms.OfType<FrmOpportunity>().FirstOrDefault(f => f.Visible);
                var grid = Descendants(main).OfType<DataGridView>().FirstOrDefault(g => g.Rows.Cast<DataGridViewRow>().Any(r => (r.DataBoundItem as OpportunityListView)?.Name == "Deal " + user));
                if (editor != null)
                {
                    shown = Descendants(editor).Any(c => c.Text == "Deal " + user);
                    // Apply counts as inside only when its whole bounds fit within the editor's
                    // client area.
                    applyInside = editor.ClientRectangle.Contains(editor.Controls.Find("m_btnApply", true).Single().Bounds);
                    return true;
                }
                // Until a grid holds this opportunity, the screen list selects the opportunity
                // list; a later call then finds the grid.
                if (grid == null)
                {
                    ((ListBox)main.Controls.Find("lstScreens", true).Single()).SelectedItem = "Opportunity.Modules.ListPanel";
                }
                else if (!clicked)
                {
                    var row = grid.Rows.Cast<DataGridViewRow>().First(r => (r.DataBoundItem as OpportunityListView)?.Name == "Deal " + user);
                    // The rectangle of the row's first visible cell gives the row's middle point;
                    // for example, a cell at X 40 with width 100 gives X 90.
                    var cell = grid.GetCellDisplayRectangle(row.Cells.Cast<DataGridViewCell>().First(c => c.Visible).ColumnIndex, row.Index, false);
                    var point = new System.Drawing.Point(cell.X + cell.Width / 2, cell.Y + cell.Height / 2);
                    // The pointer is put on that point before the double click is raised, so the
                    // row lies under the pointer as well as at the event's coordinates.
                    Cursor.Position = grid.PointToScreen(point);
                    typeof(Control).GetMethod("OnMouseDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 2, point.X, point.Y, 0) });
                    // Set so that the double click is raised once; later calls only wait for the
                    // editor.
                    clicked = true;
                }
                return false;
            });

            Assert.True(shown);
            Assert.True(applyInside);
        }

        /// <summary>From the start: a double click on the project link in the previewer's linked-to list (the panel framework's CtrlLinkTo) reads the
        /// project through ProjectDB (api/Project), no box says that it has been removed, and the navigator shows the projects
        /// with that one chosen.</summary>
        [Fact]
        public void ADoubleClickOnAProjectLinkOfAnOpportunityFindsTheProject()
        {
            var user = "plk" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var login = server.Login(user);
            // The id in each Save response is what the relation below links.
            var project = server.Call(login, HttpMethod.Post, "api/Service/PELDEBEX.ServerCluster.Module.IProjectService/Save", new JArray(new JObject { ["Name"] = "Dam " + user }).ToString())["id"];
            var opportunity = server.Call(login, HttpMethod.Post, "api/Service/IOpportunityService/Save", new JArray(new JObject { ["Name"] = "Deal " + user, ["SaleAmount"] = 10 }).ToString())["id"];
            // Relation Save links the Project entity given first to the opportunity ids in the
            // last array.
            server.Call(login, HttpMethod.Post, "api/Service/IRelationService/Save", new JArray(new JObject { ["EntityType"] = "Project", ["Id"] = project }, "Opportunity", new JArray(opportunity)).ToString());
            IModule opened = null;
            var clicked = 0;
            IList<string> chosen = null;
            var boxes = Run(user, main =>
            {
                var navigator = Descendants(main).OfType<PELDEBEX.Client.Framework.Main.BusinessPanel.CtrlBusinessPanel>().Single();
                // Read on every call: the names chosen in the navigator while it shows projects,
                // otherwise null.
                chosen = navigator.PanelEntityType == ServerCluster.Object.EntityType.Project ? navigator.EntityList.LeftPanel.SelectedEntities.Select(p => p.Name).ToList() : null;
                // After the double click, the step waits for a chosen project or gives up on the
                // 25th call after it (clicked runs from 2 up to 26); either way the run ends and
                // the asserts tell which.
                if (clicked > 0) return chosen?.Count > 0 || ++clicked > 25;
                // The screen is shown once; later calls reuse it.
                opened ??= main.ShowScreen("Opportunity.Modules.ListPanel");
                var row = Descendants((Control)opened).OfType<DataGridView>().SelectMany(g => g.Rows.Cast<DataGridViewRow>()).FirstOrDefault(r => (r.DataBoundItem as OpportunityListView)?.Name == "Deal " + user);
                if (row == null) return false;
                // The current cell is set only when the row isn't current yet, not on every call.
                if (row.DataGridView.CurrentCell?.RowIndex != row.Index) row.DataGridView.CurrentCell = row.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                var links = Named<ListBox>(Descendants((Control)opened).OfType<CtrlOpportunityPreviewer>().Single(), "m_lbLinkedTo");
                // The step waits until the previewer's linked-to list has loaded the project as
                // its first entry.
                if (links.Items.Count == 0 || $"{links.Items[0]}" != "Dam " + user) return false;
                links.SelectedIndex = 0;
                typeof(Control).GetMethod("OnDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(links, new object[] { EventArgs.Empty });
                clicked = 1;
                return false;
            });

            Assert.True(clicked > 0);
            // No message box came up, such as one saying that the project was removed.
            Assert.Empty(boxes);
            Assert.Equal(new[] { "Dam " + user }, chosen);
        }

        [Fact]
        public void OpportunityListShowsOpportunitiesMadeThroughTheApiAndPreviewsOneWithItsDocuments()
        {
            var user = "opp" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var login = server.Login(user);
            var names = new[] { "Deal A " + user, "Deal B " + user };
            // The second has a document attached: a stored file.
            var path = System.IO.Path.GetTempFileName();
            // The file is put in the server's depot as a document; the id handed back is what the
            // attachment's BinaryFileId refers to.
            var file = server.Host.Context.GetObject<IBinaryFileService>().DepotFile(PELDEBEX.ServerCluster.Object.BinaryFileUploadType.Document, path);
            foreach (var name in names)
                server.Call(login, HttpMethod.Post, "api/Service/IOpportunityService/Save", new JArray(new JObject { ["Name"] = name, ["SaleAmount"] = 1500,
                    ["Attachments"] = name == names[1] ? new JArray(new JObject { ["AttachmentName"] = "Quote.pdf", ["BinaryFileId"] = file }) : new JArray() }).ToString());

            IModule opened = null;
            IList<string> listed = new List<string>();
            string previewed = null;
            IList<string> documents = null;
            IList<string> previewTexts = new List<string>();
            var errors = Run(user, main =>
            {
                // The first call only opens the screen; the grid is looked for on later calls.
                if (opened == null)
                {
                    opened = main.ShowScreen("Opportunity.Modules.ListPanel");
                    return false;
                }
                var grid = Descendants((Control)opened).OfType<DataGridView>().FirstOrDefault(g => g.Rows.Cast<DataGridViewRow>().Any(r => r.DataBoundItem is OpportunityListView));
                if (grid == null) return false;
                // Refreshed on every call, so the asserts see the rows last shown.
                listed = grid.Rows.Cast<DataGridViewRow>().Select(r => (r.DataBoundItem as OpportunityListView)?.Name).ToList();
                var row = grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => (r.DataBoundItem as OpportunityListView)?.Name == names[1]);
                if (row != null && grid.CurrentCell?.RowIndex != row.Index)
                    grid.CurrentCell = row.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                var previewer = Descendants((Control)opened).OfType<CtrlOpportunityPreviewer>().Single();
                previewTexts = Descendants(previewer).Select(c => c.Text).ToList();
                // The previewer counts as showing an opportunity when one of its controls carries
                // one of the two names.
                previewed = previewTexts.FirstOrDefault(t => names.Contains(t));
                // Attachment names from any grid inside the previewer; rows bound to something
                // else are dropped.
                documents = Descendants(previewer).OfType<DataGridView>().SelectMany(g => g.Rows.Cast<DataGridViewRow>()).Select(r => (r.DataBoundItem as OpportunityAttachment)?.AttachmentName).Where(n => n != null).ToList();
                // The run ends once the second opportunity is previewed with its amount and at
                // least one document row.
                return previewed == names[1] && previewTexts.Any(t => t.Contains("1500")) && documents.Count > 0;
            }, seconds: 40);

            Assert.IsType<CtrlOpportunityList>(opened);
            Assert.Subset(new HashSet<string>(listed), new HashSet<string>(names));
            Assert.Empty(errors);
            Assert.Equal(names[1], previewed);
            // The amount shown must start with 1500, whatever formatting follows it.
            Assert.Contains(previewTexts, t => t.Trim().StartsWith("1500"));
            Assert.Equal(new[] { "Quote.pdf" }, documents);
        }

        [Fact]
        public void AStageChosenInTheOpportunityEditorIsSavedWithItsProbability()
        {
            var user = "opp" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var login = server.Login(user);
            // Stages are saved straight through the server's DAO, not the API.
            var stages = server.Host.Context.GetObject<IOpportunityStageDao>("OpportunityStageDao");
            stages.Save(new OpportunityStage { Name = "Lead " + user, Probability = 10 });
            // Save hands back the stored stage, whose name the editor is later searched for.
            var won = stages.Save(new OpportunityStage { Name = "Won " + user, Probability = 100, IsCompletedWon = true });
            var ids = new[] { "Deal A ", "Deal B " }.Select(name => Guid.Parse((string)server.Call(login, HttpMethod.Post, "api/Service/IOpportunityService/Save",
                new JArray(new JObject { ["Name"] = name + user, ["SaleAmount"] = 1500 }).ToString())["id"])).ToList();
            var clicked = false;
            var errors = Run(user, main =>
            {
                // The list's Edit opens the focused opportunity; the stage is chosen in the editor's stage list, as a person
                // picks an entry, and applied.
                var form = Application.OpenForms.OfType<FrmOpportunity>().FirstOrDefault(f => f.Visible);
                // The row of the second opportunity, which the edit targets.
                var row = Descendants(main).OfType<DataGridView>().SelectMany(g => g.Rows.Cast<DataGridViewRow>()).FirstOrDefault(r => (r.DataBoundItem as OpportunityListView)?.Name == "Deal B " + user);
                if (row == null)
                    Named<ListBox>(main, "lstScreens").SelectedItem = "Opportunity.Modules.ListPanel";
                else if (!clicked)
                {
                    row.DataGridView.CurrentCell = row.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                    // Edit is posted, because the editor it opens may be modal and a direct click
                    // would hold this call until that editor closed.
                    main.BeginInvoke(new MethodInvoker(Descendants(main).OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).First(i => i.Text == "MsgEdit").PerformClick));
                    clicked = true;
                }
                // Until the editor shows, the step only waits; the Edit click is made once.
                if (form == null) return false;
                // The DevExpress stage box is driven through its inner ComboBox, whose index is
                // set to the entry that exactly matches the won stage's name.
                var stage = Descendants(form).OfType<DevExpress.XtraEditors.ComboBoxEdit>().Single(c => c.Name == "m_cboStage").Controls.OfType<ComboBox>().Single();
                stage.SelectedIndex = stage.FindStringExact(won.Name);
                Descendants(form).OfType<Button>().Single(b => b.Name == "m_btnApply").PerformClick();
                form.Dispose();
                return true;
            });

            Assert.True(errors.Count == 0, string.Join("\n", errors));
            // The stored opportunity is read through the client's server proxy.
            var saved = ServerProvider.Server.OpportunityDB.Get(ids[1]);
            Assert.Equal(won.Name, saved.Stage.Name);
            // The probability comes from the chosen stage, 100 for the won stage; the editor never
            // sets it directly.
            Assert.Equal(100, saved.Probability);
        }
    }
}
