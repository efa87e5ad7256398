/*
 * Drives the client's search screen and saved-search log from the client's start, against the test
 * server. Each test makes a user and its data through the API or the server's own services, then
 * passes Run a callback that returns false while it is still waiting and true once it is done,
 * within the given seconds. The callback finds controls by name or type and keeps its progress in
 * captured locals (step counters, lists), so each call must carry on from the one before. Clicks
 * that open windows or confirmations are posted with BeginInvoke so that the callback can return
 * first. The assertions run after Run returns, on the captured values and on the server's stores.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Panel;
using PELDEBEX.Client.Search.Main;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Search;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Server.Tests;
using Xunit;

namespace PELDEBEX.Client.Tests
{
    /// <summary>The search screen and the saved searches from the client's start: search by keyword and by condition.</summary>
    [Collection("Server")]
    public class SearchTests : ClientRun
    {
        public SearchTests(ServerFixture server) : base(server)
        {
        }

        [Fact]
        public void AUserFindsANoteByKeywordAndByCondition()
        {
            // The GUID suffixes make the user and the keyword unique, so rows left on the shared
            // server by other tests cannot match.
            var user = "search" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var word = "kiwi" + Guid.NewGuid().ToString("N").Substring(0, 6);
            var login = server.Login(user);
            server.Call(login, HttpMethod.Post, "api/Note", new JObject { ["Subject"] = "Budget " + word }.ToString());
            // The index builder is taken from the host's context so that the test can index notes
            // itself instead of waiting for the server to do it.
            var indexer = server.Host.Context.GetObject<ServerCluster.Index.IndexBuilder>("IndexBuilder");
            IList<string> byKeyword = null, byCondition = null;
            Run(user, main =>
            {
                var search = (Control)main.ShowScreen("Search.Modules.Search");
                Named<TextBox>(search, "txtKeywords").Text = word;
                var results = Named<ListBox>(search, "lstResults");
                // Indexing and searching are repeated until the new note is found. If it is still
                // missing after 100 passes, the list stays empty and the first assertion fails.
                for (var i = 0; i < 100 && results.Items.Count == 0; i++)
                {
                    indexer.Index(ResultType.Note);
                    Named<Button>(search, "btnSearch").PerformClick();
                }
                byKeyword = results.Items.Cast<string>().ToList();

                // The keywords are cleared so that the second search depends only on the condition
                // added below.
                Named<TextBox>(search, "txtKeywords").Text = "";
                Named<Button>(search, "btnAdd").PerformClick();
                var query = Descendants(search).OfType<CtrlQuery>().Single();
                // The condition is set directly on the query control that btnAdd added.
                query.Condition = new Condition { Type = ResultType.Note, Field = FieldNames.IndexFields.Subject, Operator = RelationalOperator.BeginWith, Value = word };
                Named<Button>(search, "btnSearch").PerformClick();
                byCondition = results.Items.Cast<string>().ToList();
                return true;
            });

            // Each result line is the result type, a colon and the note's subject.
            Assert.Equal(new[] { "Note: Budget " + word }, byKeyword);
            Assert.Equal(new[] { "Note: Budget " + word }, byCondition);
        }

        /// <summary>From the start: two searches saved (one with an empty name), listed, one opened, renamed and shared with
        /// another user by its editor's Apply (inside the window), the other deleted, then a navigator choice reloads the log
        /// (empty) and its clearing lists the search again;
        /// the confirmation is answered by the timer, the clicks are posted.</summary>
        [Fact]
        public void AUserSavesSearchesSeesThemListedChangesSharesAndDeletesOne()
        {
            var user = "saver" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The reader's id is read from the user cookie header of its login. It is only used to
            // pick the user that the search is shared with.
            var reader = server.Login("reader" + user).Headers.GetValues(ContextHeader.COOKIE_USER).Single();
            var login = server.Login(user);
            // Rows are filtered to this owner, so searches saved by other users in the same log
            // are ignored.
            var userId = Guid.Parse(login.Headers.GetValues(ContextHeader.COOKIE_USER).Single());
            string name = "Budget " + user, changed = "Budget this year " + user, opened = null;
            var step = 0;
            Control list = null;
            IList<SavedSearchListView> listed = new List<SavedSearchListView>(), shown = null;
            SavedSearchListView kept = null;
            var applyInside = false;
            // The company gives the navigator an entry to choose in steps 8 and 9.
            server.Call(login, HttpMethod.Post, "api/Company", $"{{\"Name\":\"Co {user}\"}}");
            var messages = Run(user, main =>
            {
                // This is null once the editor closes, and the steps wait on it appearing or
                // disappearing.
                var editor = Application.OpenForms.OfType<FrmSavedSearch>().FirstOrDefault(f => f.Visible);
                var grid = list == null ? null : Descendants(list).OfType<DataGridView>().First();
                // Each call reads the rows again from the log grid. Before the log is shown, the
                // last value is kept.
                listed = grid?.Rows.Cast<DataGridViewRow>().Select(r => r.DataBoundItem).OfType<SavedSearchListView>().Where(r => r.OwnerId == userId).ToList() ?? listed;
                // Finds the test's company among the items of the business panel's entity list.
                ListViewItem Company() => Descendants((Control)Descendants(main).OfType<PELDEBEX.Client.Framework.Main.BusinessPanel.CtrlBusinessPanel>().Single().EntityList.LeftPanel)
                    .OfType<ListView>().First().Items.Cast<ListViewItem>().Single(i => i.Text == "Co " + user);
                // Focuses the listed row of that name, then posts the click on the toolbar item
                // with that caption, so that a confirmation it raises does not block the callback.
                void Click(string caption, string rowName)
                {
                    grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => listed.Contains(r.DataBoundItem) && ((SavedSearchListView)r.DataBoundItem).Name == rowName).Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                    var item = Descendants(list).OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).First(i => i.Text == caption);
                    main.BeginInvoke(new MethodInvoker(item.PerformClick));
                }
                // Steps 0 and 2 save from the search screen: the first adds a Budget condition and
                // the second adds none. Steps 1 and 3 name the saves "name" and then empty. Step 4
                // shows the log, 5 opens the first save, 6 renames and shares it, 7 deletes the
                // empty-named save, 8 chooses the company, 9 clears the choice and 10 waits for
                // the list again.
                switch (step)
                {
                    case 0:
                    case 2:
                        var search = (Control)main.ShowScreen("Search.Modules.Search");
                        if (step == 0)
                        {
                            Named<Button>(search, "btnAdd").PerformClick();
                            Descendants(search).OfType<CtrlQuery>().Single().Condition = new Condition { Type = ResultType.Note, Field = FieldNames.IndexFields.Subject, Operator = RelationalOperator.BeginWith, Value = "Budget" };
                        }
                        step++;
                        main.BeginInvoke(new MethodInvoker(Named<Button>(search, "btnSave").PerformClick));
                        break;
                    case 1:
                    case 3:
                        if (editor == null) return false;
                        // The second save is left unnamed. The assertion on shown expects it to be
                        // saved and listed under an empty name.
                        Descendants(editor).First(c => c.Name == "txb_Name").Text = step == 1 ? name : "";
                        step++;
                        main.BeginInvoke(new MethodInvoker(((IButtonControl)editor.AcceptButton).PerformClick));
                        break;
                    case 4:
                        if (editor != null) return false;
                        list = (Control)main.ShowScreen("Search.Modules.LogPanel");
                        step++;
                        break;
                    case 5:
                        // The log holds no rows until the server's answer is bound, so this waits
                        // until both saves are listed.
                        if (listed.Count < 2) return false;
                        shown = listed;
                        step++;
                        Click("MsgEdit", name);
                        break;
                    case 6:
                        if (editor == null) return false;
                        opened = Descendants(editor).OfType<CtrlQuery>().Single().Condition.Value as string;
                        Descendants(editor).First(c => c.Name == "txb_Name").Text = changed;
                        var users = Descendants(editor).OfType<DevExpress.XtraEditors.CheckedListBoxControl>().Single();
                        // The reader is found among the check list's items by the string of its
                        // id.
                        users.SetItemChecked(users.Items.ToList().FindIndex(i => i.Value.ToString() == reader), true);
                        var apply = Named<Button>(editor, "m_btnApply");
                        // Records whether the Apply button lies within the editor's client area;
                        // this is asserted after the run.
                        applyInside = editor.ClientRectangle.Contains(apply.Bounds);
                        step++;
                        main.BeginInvoke(new MethodInvoker(apply.PerformClick));
                        break;
                    case 7:
                    case 8:
                        // Once applied the editor is closed with OK; the list is shown again (as the navigator does) until
                        // it holds the change, then the deletion.
                        if (editor != null)
                        {
                            if (!editor.Text.EndsWith("*")) main.BeginInvoke(new MethodInvoker(((IButtonControl)editor.AcceptButton).PerformClick));
                            return false;
                        }
                        // At step 7 the log is shown again until the new name is listed. At step 8
                        // it is shown again until no empty-named row remains.
                        if (step == 7 ? !listed.Any(r => r.Name == changed) : listed.Any(r => r.Name == ""))
                        {
                            main.ShowScreen("Search.Modules.LogPanel");
                        }
                        else if (step++ == 7)
                        {
                            Click("MsgDelete", "");
                        }
                        else
                        {
                            // A choice in the navigator reloads the log with the company's searches (the service links none).
                            kept = listed.Single();
                            Company().Selected = true;
                        }
                        break;
                    case 9:
                        // Once the log is empty the choice is cleared: the log lists the searches again, as at the start.
                        if (listed.Count > 0) return false;
                        step++;
                        Company().Selected = false;
                        break;
                    case 10:
                        // The run ends only once the cleared choice has listed the searches again.
                        return listed.Count > 0;
                }
                return false;
            }, seconds: 120, answers: new[] { DialogResult.Yes, DialogResult.OK });

            var saved = server.Host.Context.GetObject<ISavedSearchService>("SavedSearchServiceImpl");
            Assert.Equal(new[] { "MsgDeleteItem" }, messages);
            Assert.Equal(new[] { "", name }, shown.Select(r => r.Name).OrderBy(n => n));
            Assert.Equal("Budget", opened);
            Assert.True(applyInside);
            Assert.Equal(changed, kept.Name);
            Assert.Equal(10, step);
            Assert.Equal(new[] { changed }, listed.Select(r => r.Name));
            Assert.Equal(new[] { Guid.Parse(reader) }, saved.Get(kept.Id).SharedToUsers);
            // Get gives null for the deleted, empty-named search.
            Assert.Null(saved.Get(shown.Single(r => r.Name == "").Id));
        }

        /// <summary>From the start: Run Search on a saved search of the saved-search log shows the search screen with the
        /// saved search's results (the notes whose subject begins with its word).</summary>
        [Fact]
        public void RunSearchShowsTheSearchScreenWithTheSavedSearchsResults()
        {
            var user = "runner" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var word = "plum" + Guid.NewGuid().ToString("N").Substring(0, 6);
            var login = server.Login(user);
            var userId = Guid.Parse(login.Headers.GetValues(ContextHeader.COOKIE_USER).Single());
            // Both subjects begin with the word, so the saved search's BeginWith condition must
            // return both notes.
            foreach (var subject in new[] { word + " budget", word + " plan" })
                server.Call(login, HttpMethod.Post, "api/Note", new JObject { ["Subject"] = subject }.ToString());
            server.Host.Context.GetObject<ServerCluster.Index.IndexBuilder>("IndexBuilder").Index(ResultType.Note);
            // The saved search is stored directly through the service, so it is already on the
            // server when the log first loads.
            server.Host.Context.GetObject<ISavedSearchService>("SavedSearchServiceImpl").Save(new SavedSearch
            {
                Name = "Plums " + user, OwnerId = userId, CreatedBy = userId, Layout = new SearchLayout(),
                Options = new SearchOption { Type = ResultType.Note, PageSize = 50 },
                Conditions = new List<Condition> { new Condition { Type = ResultType.Note, Field = FieldNames.IndexFields.Subject, Operator = RelationalOperator.BeginWith, Value = word } }
            });
            Control list = null;
            IList<string> found = null;
            string shown = null;
            var clicked = false;
            Run(user, main =>
            {
                // The content area's first control is the screen on display, which changes to the
                // search screen after Run Search.
                var content = Named<System.Windows.Forms.Panel>(main, "contentArea").Controls.Cast<Control>().FirstOrDefault();
                shown = (content as IModule)?.ModuleInfo.Name;
                // found keeps its last value while another screen is shown.
                found = content is CtrlSearch search ? Named<ListBox>(search, "lstResults").Items.Cast<string>().ToList() : found;
                // The test finishes once the search screen lists both notes.
                if (found?.Count > 1) return true;
                // The log is shown once: each showing reloads it, and a reload lists no rows until the server's answer is bound.
                list ??= (Control)main.ShowScreen("Search.Modules.LogPanel");
                var grid = Descendants(list).OfType<DataGridView>().First();
                var row = grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => (r.DataBoundItem as SavedSearchListView)?.Name == "Plums " + user);
                // clicked ensures that Run Search is clicked only once, even though the row stays
                // listed on later calls.
                if (row == null || clicked) return false;
                // Once listed, the saved search's row is focused and Run Search clicked.
                clicked = true;
                grid.CurrentCell = row.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                // Takes the last enabled item with this caption across all the log's tool strips.
                Descendants(list).OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).Last(i => i.Text == "MsgRunSearch" && i.Enabled).PerformClick();
                return false;
            }, seconds: 70);

            // The screen on display must be the search module.
            Assert.Equal(ModuleList.Search, shown);
            Assert.Equal(new[] { "Note: " + word + " budget", "Note: " + word + " plan" }, found.OrderBy(f => f));
        }
    }
}
