/*
 * Exercises the client's note, task, ticket, waybill and phone call list screens against a test
 * server. Each test makes its records through API calls or server DAOs under a unique user,
 * usually links them to a fresh company and widens the list's date range to all dates, so the
 * records show. It then hands Run a step function that is called repeatedly, keeps its progress in
 * captured locals (a step counter, a queue or flags), takes one UI action per call and returns
 * true at the end. The shared helpers make the company, open a list with that company chosen in
 * the navigator, focus a row by its shown text and post a toolbar click. The asserts then check
 * the boxes Run reports and what the server stored.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using PELDEBEX.Client.Framework;
using PELDEBEX.ServerCluster.Server.Tests;
using Xunit;

namespace PELDEBEX.Client.Tests
{
    /// <summary>The task, ticket and waybill lists from the client's start, on two records of each made through the API:
    /// each list shows both, and its preview shows the focused one.</summary>
    [Collection("Server")]
    public class PreviewScreenTests : ClientRun
    {
        /// <summary>
        /// Passes the shared fixture of the Server collection on to ClientRun.
        /// </summary>
        public PreviewScreenTests(ServerFixture server) : base(server)
        {
        }

        /// <summary>
        /// The note log from the client's start, on two notes made through the API (one linked to a company): Edit opens the
        /// focused note in its editor, showing its text and type, whose Apply (inside the window) saves a new subject, text
        /// and type; a choice of the company in the navigator reloads the log with the company's note alone; a deleted note
        /// leaves the log at once.
        /// </summary>
        [Fact]
        public void TheNoteLogOpensANoteInItsEditorReloadsOnANavigatorChoiceAndLosesADeletedNote()
        {
            // The random suffix keeps this test's note, type and company names unique on the
            // shared server; rows are later matched by it.
            var user = "note" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var login = server.Login(user);
            // Two note types are saved directly through the server's DAO; both notes start with
            // the first one, Call.
            var types = new[] { "Call " + user, "Visit " + user }.Select(name => server.Host.Context.GetObject<ServerCluster.Module.INoteTypeDao>("NoteTypeDao").Save(new ServerCluster.Module.NoteType { Name = name })).ToList();
            // Both notes get HTML text and the Call type; only the first note is linked to the
            // company below.
            var notes = new[] { "Memo " + user, "Plan " + user }.Select(subject => (Guid)server.Call(login, HttpMethod.Post, "api/Note",
                new JObject { ["Subject"] = subject, ["NewHtml"] = "<p>Agenda</p>", ["Type"] = new JObject { ["Id"] = types[0].Id } }.ToString())["id"]).ToList();
            var company = (string)server.Call(login, HttpMethod.Post, "api/Company", $"{{\"Name\":\"Co {user}\"}}")["id"];
            server.Call(login, HttpMethod.Post, "api/Service/IRelationService/Save",
                new JArray(new JObject { ["EntityType"] = "Company", ["Id"] = company }, "Note", new JArray(notes[0])).ToString());
            string edited = "Memo edited " + user, shown = null;
            JToken saved = null;
            bool applyInside = false;
            IList<string> afterChoice = null, afterDelete = null;
            // The step counter orders the run: 0 opens the log, 1 edits Memo, 2 fills and applies
            // the editor, 3 reads the save back and chooses the company, 4 deletes the edited
            // note, 5 sees it gone, and 6 ends the run.
            var step = 0;
            Control log = null;
            Run(user, main =>
            {
                var editor = Application.OpenForms.OfType<Panel.FrmNote>().FirstOrDefault(f => f.Visible);
                // The log's grid is looked for only after the log has been captured.
                var grid = log == null ? null : Descendants(log).OfType<DataGridView>().First();
                // Only this user's notes are counted, matched by bound items whose text ends in
                // the suffix; other tests' notes on the shared server are left out.
                var rows = grid?.Rows.Cast<DataGridViewRow>().Select(r => r.DataBoundItem?.ToString()).Where(n => n?.EndsWith(user) == true).ToList();
                // Focuses the row whose item reads as the subject, then posts the toolbar click,
                // so an editor or confirmation that it opens does not block this call.
                void Click(string caption, string subject)
                {
                    // The first visible cell is made current because a hidden cell can't be
                    // focused.
                    grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => r.DataBoundItem?.ToString() == subject).Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                    main.BeginInvoke(new MethodInvoker(Descendants(log).OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).First(i => i.Text == caption).PerformClick));
                }
                if (step == 0)
                {
                    ((ListBox)main.Controls.Find("lstScreens", true).Single()).SelectedItem = "Note.Modules.LogPanel";
                    // The log is taken as the content area's first child right after the screen
                    // has been selected.
                    log = (Control)((Control)main.Controls.Find("contentArea", true).Single()).Controls[0];
                    step++;
                }
                else if (step == 1 && rows.Count == 2)
                {
                    // Reached only once both notes are listed.
                    Click("MsgEdit", "Memo " + user);
                    step++;
                }
                else if (step == 2 && editor != null)
                {
                    var apply = (Button)editor.Controls.Find("m_btnApply", true).Single();
                    applyInside = editor.ClientRectangle.Contains(apply.Bounds);
                    editor.Controls.Find("txtSubject", true).Single().Text = edited;
                    // Text and type sit inside container controls; their inner RichTextBox and
                    // ComboBox hold the values.
                    var (text, type) = (Descendants(Named<Control>(editor, "editorComment")).OfType<RichTextBox>().Single(), Descendants(Named<Control>(editor, "cmbType")).OfType<ComboBox>().Single());
                    // Captured before editing: the stored text and type, which are expected to
                    // read as Agenda and Call.
                    shown = text.Text + ", " + type.Text;
                    text.Text = "Agenda agreed";
                    type.SelectedIndex = type.FindStringExact("Visit " + user);
                    // Apply is posted so that any box it raises doesn't block this call.
                    main.BeginInvoke(new MethodInvoker(apply.PerformClick));
                    step++;
                }
                else if (step == 3 && editor != null && !editor.Text.EndsWith("*"))
                {
                    // The step waits until the editor's title no longer ends with an asterisk,
                    // then reads the note back from the server.
                    saved = server.Call(login, HttpMethod.Get, "api/Note/" + notes[0]);
                    editor.Close();
                    var navigator = Descendants(main).OfType<PELDEBEX.Client.Framework.Main.BusinessPanel.CtrlBusinessPanel>().Single();
                    // Choosing the company in the navigator reloads the log with that company's
                    // notes.
                    Descendants((Control)navigator.EntityList.LeftPanel).OfType<ListView>().First().Items.Cast<ListViewItem>().Single(i => i.Text == "Co " + user).Selected = true;
                    step++;
                }
                else if (step == 4 && rows.Count == 1)
                {
                    // Only the company's note, now under its edited subject, remains after the
                    // choice.
                    afterChoice = rows;
                    // The deletion's boxes are answered from the answers handed to Run, Yes and
                    // then OK.
                    Click("MsgDelete", edited);
                    step++;
                }
                else if (step == 5 && rows.Count == 0)
                {
                    // An empty row list right after the deletion means the note has left the log
                    // without a further reload step.
                    afterDelete = rows;
                    step++;
                }
                return step == 6;
            }, answers: new[] { DialogResult.Yes, DialogResult.OK });

            Assert.True(applyInside);
            Assert.Equal("Agenda, Call " + user, shown);
            // Subject and type name are compared together, so a single assert checks both saved
            // edits.
            Assert.Equal(new[] { edited, "Visit " + user }, new[] { (string)saved["subject"], (string)saved["type"]["name"] });
            Assert.Contains("Agenda agreed", (string)saved["newHtml"]);
            Assert.Equal(new[] { edited }, afterChoice);
            Assert.NotNull(afterDelete);
        }

        [Fact]
        public void TaskTicketAndWaybillListsShowRecordsMadeThroughTheApiAndPreviewTheFocusedOne()
        {
            var user = "pre" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var login = server.Login(user);
            // A random six-digit waybill number; the two waybills use it and the next one, for
            // example 345678 and 345679, and the PDF check looks for the second.
            var number = new Random().Next(100000, 900000);
            // The first task status that isn't marked completed, sent whole as each task's status.
            var status = ((JArray)server.Call(login, HttpMethod.Get, "api/TaskStatus?pageSize=10")["data"]).First(s => !(bool)s["isCompleted"]);
            // Each list screen's name maps to the two texts expected in its rows; for waybills,
            // these are the numbers.
            var screens = new Dictionary<string, string[]>
            {
                ["Task.Modules.ListPanel"] = new[] { "Call " + user, "Visit " + user },
                ["Ticket.Modules.ListPanel"] = new[] { "Printer " + user, "Screen " + user },
                ["Waybill.Modules.ListPanel"] = new[] { number.ToString(), (number + 1).ToString() },
            };
            // The ticket status is saved straight through the server's DAO, so both tickets can
            // refer to its id.
            var ticketStatus = server.Host.Context.GetObject<PELDEBEX.ServerCluster.Module.ITicketStatusDao>("TicketStatusDao").Save(new PELDEBEX.ServerCluster.Module.TicketStatus { Name = "Open " + user });
            // The lists show the records linked to the company that the navigator chooses, of all dates.
            var company = (string)server.Call(login, HttpMethod.Post, "api/Company", $"{{\"Name\":\"Co {user}\"}}")["id"];
            // Links every record made in one API call to the company, taking each response's id.
            void Link(string itemType, IEnumerable<JObject> made) => server.Call(login, HttpMethod.Post, "api/Service/IRelationService/Save",
                new JArray(new JObject { ["EntityType"] = "Company", ["Id"] = company }, itemType, new JArray(made.Select(m => m["id"]))).ToString());
            Link("Task", screens["Task.Modules.ListPanel"].Select(subject =>
                server.Call(login, HttpMethod.Post, "api/Task", new JObject { ["Subject"] = subject, ["Status"] = status, ["StartDate"] = DateTime.Today, ["EndDate"] = DateTime.Today.AddDays(1) }.ToString())).ToList());
            Link("Ticket", screens["Ticket.Modules.ListPanel"].Select(subject => server.Call(login, HttpMethod.Post, "api/Ticket", new JObject { ["Subject"] = subject, ["Status"] = new JObject { ["Id"] = ticketStatus.Id } }.ToString())).ToList());
            Link("Waybill", screens["Waybill.Modules.ListPanel"].Select(waybill => server.Call(login, HttpMethod.Post, "api/Waybill", new JObject { ["WaybillNumber"] = int.Parse(waybill) }.ToString())).ToList());
            // All three lists show all dates, so records dated today are not hidden by a range
            // left from an earlier run.
            foreach (var list in new[] { Config.ItemList.Task, Config.ItemList.Ticket, Config.ItemList.Waybill })
                list.DateValue = new Config.DateValue(Config.DateRangeType.AllDates);

            var listed = new Dictionary<string, bool>();
            var previewed = new Dictionary<string, bool>();
            // Screens are visited in queue order; the one at the front is under test until its
            // preview is seen.
            var pending = new Queue<string>(screens.Keys);
            string temp = null;
            Control opened = null;
            var errors = Run(user, main =>
            {
                // The run ends once the queue is empty and no screen is open.
                if (opened == null && pending.Count == 0) return true;
                if (opened == null)
                {
                    // Each screen is opened, and the company chosen in the navigator, in one call;
                    // its rows are checked on later calls.
                    opened = (Control)main.ShowScreen(pending.Peek());
                    var navigator = Descendants(main).OfType<PELDEBEX.Client.Framework.Main.BusinessPanel.CtrlBusinessPanel>().Single();
                    navigator.ShowEntities(PELDEBEX.ServerCluster.Object.EntityType.Company);
                    Descendants((Control)navigator.EntityList.LeftPanel).OfType<ListView>().First().Items.Cast<ListViewItem>().Single(i => i.Text == "Co " + user).Selected = true;
                    return false;
                }
                var names = screens[pending.Peek()];
                // The first grid that has rows; the row showing the second text is awaited, while
                // the first text is only recorded.
                var grid = Descendants(opened).OfType<DataGridView>().FirstOrDefault(g => g.Rows.Count > 0);
                var row = grid?.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => r.Cells.Cast<DataGridViewCell>().Any(c => $"{c.FormattedValue}" == names[1]));
                if (row == null) return false;
                // True when the same grid also shows the first record.
                listed[pending.Peek()] = grid.Rows.Cast<DataGridViewRow>().Any(r => r.Cells.Cast<DataGridViewCell>().Any(c => $"{c.FormattedValue}" == names[0]));
                // The row is focused once, then left current while the preview loads.
                if (grid.CurrentCell?.RowIndex != row.Index)
                    grid.CurrentCell = row.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                // The preview counts as showing the record when any control other than a grid has
                // text containing the second text.
                if (Descendants(opened).Where(c => !(c is DataGridView)).Any(c => $"{c.Text}".Contains(names[1])))
                {
                    // The waybill preview's E-mail writes the waybill as the PDF that the e-mail attaches.
                    if (pending.Peek() == "Waybill.Modules.ListPanel" && temp == null)
                    {
                        // The client's temp path, under which the test later looks for the PDF
                        // that E-mail writes.
                        temp = Global.Global.TempPath;
                        main.BeginInvoke(new MethodInvoker(Descendants(opened).OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).First(i => i.Text == "LabelEmailWaybill").PerformClick));
                        return false;
                    }
                    // Leaving opened null makes the next call open the next screen in the queue.
                    previewed[pending.Dequeue()] = true;
                    opened = null;
                }
                return false;
            }, seconds: 180);

            Assert.Empty(errors);
            // Every screen must have listed its first record as well as its second.
            Assert.Equal(screens.Keys, listed.Where(p => p.Value).Select(p => p.Key));
            Assert.Equal(screens.Keys, previewed.Keys);
            // Exactly one PDF named after the second waybill number is found anywhere under the
            // temp path.
            Assert.Single(System.IO.Directory.GetFiles(temp, $"Waybill_{number + 1}.pdf", System.IO.SearchOption.AllDirectories));
        }

        /// <summary>The note list, with no navigator choice, lists the user's two notes in all dates, none in last year and
        /// both in this year, each range chosen in the list's date drop-down on its toolbar.</summary>
        [Fact]
        public void ADateRangeChosenInTheNoteListsDropDownListsTheNotesOfThatRange()
        {
            // Notes made now fall in this year, which the range checks rely on.
            var user = "range" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var login = server.Login(user);
            foreach (var subject in new[] { "Memo " + user, "Plan " + user })
                server.Call(login, HttpMethod.Post, "api/Note", new JObject { ["Subject"] = subject }.ToString());
            // The list starts at all dates; each later range is chosen through the drop-down.
            Config.ItemList.Note.DateValue = new Config.DateValue(Config.DateRangeType.AllDates);
            Control list = null;
            var listed = new List<int>();

            var boxes = Run(user, main =>
            {
                list ??= (Control)main.ShowScreen("Note.Modules.ListPanel");
                // Counts this user's notes in the grid whose parent is m_grdMain.
                var shown = Descendants(list).OfType<DataGridView>().Single(g => g.Parent.Name == "m_grdMain").Rows.Cast<DataGridViewRow>().Count(r => r.DataBoundItem?.ToString().EndsWith(user) == true);
                // The expected counts are 2 for all dates, 0 for last year and 2 for this year;
                // listed.Count picks the one awaited, so after one count has been recorded the
                // step waits for 0.
                if (shown != new[] { 2, 0, 2 }[listed.Count]) return false;
                listed.Add(shown);
                if (listed.Count == 3) return true;
                // The drop-down is found by its caption, the translated name of the current date
                // setting, so it is found again after each choice changes that setting.
                var dates = Descendants(list).OfType<ToolStrip>().SelectMany(t => t.Items.OfType<ToolStripDropDownButton>())
                    .Single(b => b.Text == Language.LanguageService.GetString(Config.ItemList.Note.DateValue.ToString()));
                dates.ShowDropDown();
                var tree = (TreeView)dates.DropDown.Controls.Find("tvDates", true).Single();
                // The last node's children are years; the year chosen is this year minus 2 plus
                // the count, giving last year after one count and this year after two.
                tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Last().Nodes.Cast<TreeNode>().Single(n => n.Text == (DateTime.Today.Year - 2 + listed.Count).ToString());
                return false;
            });

            Assert.Empty(boxes);
            Assert.Equal(new[] { 2, 0, 2 }, listed);
        }

        /// <summary>A company with the items linked to it, whose name is handed back; the lists show all dates' items of the
        /// company chosen in the navigator.</summary>
        private string Company(HttpResponseMessage login, string itemType, IEnumerable<string> ids)
        {
            // A random company name, since several tests make companies on the shared server.
            var name = "Co " + Guid.NewGuid().ToString("N").Substring(0, 8);
            var company = (string)server.Call(login, HttpMethod.Post, "api/Company", new JObject { ["Name"] = name }.ToString())["id"];
            server.Call(login, HttpMethod.Post, "api/Service/IRelationService/Save",
                new JArray(new JObject { ["EntityType"] = "Company", ["Id"] = company }, itemType, new JArray(ids)).ToString());
            // Also widens the task and ticket lists to all dates, so the linked items show
            // whatever their dates.
            foreach (var list in new[] { Config.ItemList.Task, Config.ItemList.Ticket })
                list.DateValue = new Config.DateValue(Config.DateRangeType.AllDates);
            return name;
        }

        /// <summary>Shows the list screen and chooses the company in the navigator, as a person clicks them.</summary>
        private static Control ShowList(FrmMain main, string screenName, string company)
        {
            // The screen is shown before the company is chosen, so the choice applies to the
            // screen now showing.
            var screen = (Control)main.ShowScreen(screenName);
            var navigator = Descendants(main).OfType<PELDEBEX.Client.Framework.Main.BusinessPanel.CtrlBusinessPanel>().Single();
            navigator.ShowEntities(PELDEBEX.ServerCluster.Object.EntityType.Company);
            // Exactly one item must carry the company's name; a missing or repeated name throws.
            Descendants((Control)navigator.EntityList.LeftPanel).OfType<ListView>().First().Items.Cast<ListViewItem>().Single(i => i.Text == company).Selected = true;
            return screen;
        }

        /// <summary>Focuses the grid row of the screen that shows the text, as a click on it does; false while no row shows it.</summary>
        private static bool FocusRow(Control screen, string text)
        {
            // The first grid that has rows is searched; while none has any, the method hands back
            // false.
            var grid = Descendants(screen).OfType<DataGridView>().FirstOrDefault(g => g.Rows.Count > 0);
            // Any cell whose formatted text equals the text matches, whatever its column.
            var cell = grid?.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).FirstOrDefault(c => $"{c.FormattedValue}" == text);
            if (cell == null) return false;
            // The row's first visible cell is made current, which focuses that row.
            grid.CurrentCell = cell.OwningRow.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
            return true;
        }

        /// <summary>Clicks the enabled tool bar button of the screen that has the caption (posted, as a window that it opens
        /// may be modal).</summary>
        private static void Click(Control screen, string caption) =>
            screen.BeginInvoke(new MethodInvoker(Descendants(screen).OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).Last(i => i.Text == caption && i.Enabled).PerformClick));

        [Fact]
        public void AReplyTypedOnATicketIsSavedWithItsText()
        {
            // The random suffix keeps the ticket subjects apart from those of other tests on the
            // shared server.
            var user = "reply" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var login = server.Login(user);
            // The ticket status is saved through the server's DAO, so both tickets can refer to
            // its id.
            var status = server.Host.Context.GetObject<PELDEBEX.ServerCluster.Module.ITicketStatusDao>("TicketStatusDao").Save(new PELDEBEX.ServerCluster.Module.TicketStatus { Name = "Open " + user });
            var tickets = new[] { "Printer " + user, "Screen " + user }
                .Select(subject => (string)server.Call(login, HttpMethod.Post, "api/Ticket", new JObject { ["Subject"] = subject, ["Status"] = new JObject { ["Id"] = status.Id } }.ToString())["id"]).ToList();
            // Both tickets are linked to one company, which the list is then filtered on.
            var company = Company(login, "Ticket", tickets);
            Control list = null;
            Form reply = null;
            // Becomes true when the reply window stays open after the empty save.
            var refused = false;

            var boxes = Run(user, main =>
            {
                if (list == null)
                    list = ShowList(main, "Ticket.Modules.ListPanel", company);
                else if (reply == null)
                {
                    // Looked for on each call while no reply window is known; until it opens, the
                    // Screen ticket's row is focused and Reply is posted.
                    reply = Application.OpenForms.OfType<PELDEBEX.Client.Panel.FrmTicketReply>().FirstOrDefault();
                    // The reply window opens on the ticket of the focused row; saved empty first, which it refuses.
                    if (reply != null)
                        reply.BeginInvoke(new MethodInvoker(((IButtonControl)reply.AcceptButton).PerformClick));
                    else if (FocusRow(list, "Screen " + user))
                        Click(list, "Reply");
                }
                else if (!refused)
                {
                    // The window is still visible after the empty save when it has refused it.
                    refused = reply.Visible;
                    Descendants(reply).Single(c => c.Name == "edtMessageDetail").Text = "Replaced the cable";
                    // The second accept saves the typed message and closes the window.
                    reply.BeginInvoke(new MethodInvoker(((IButtonControl)reply.AcceptButton).PerformClick));
                }
                // The run ends when the refusal has been seen and the window is disposed after the
                // real save.
                return refused && reply.IsDisposed;
            });

            Assert.Empty(boxes);
            Assert.True(refused);
            // The replies of the second ticket, Screen, found through the fixture's filter on its
            // id.
            var replies = (JArray)server.Call(login, HttpMethod.Get, "api/TicketReply?filter=" + ServerFixture.Filter("TicketId", tickets[1]))["data"];
            Assert.Contains("Replaced the cable", replies.Select(r => (string)r["message"]));
        }

        /// <summary>The task list's New > Note and the note list's New > Task, each on a row linked to a company: the entry,
        /// clicked in the New menu on the list's toolbar, opens its editor on a new item linked to the row's item and its
        /// company, and the editor's Apply saves it, a note with the text typed and the type chosen; the note list's preview
        /// is titled with the focused note's subject.</summary>
        [Fact]
        public void TheTaskListsNewNoteAndTheNoteListsNewTaskSaveItemsLinkedToTheRow()
        {
            var user = "new" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var login = server.Login(user);
            // The first task status that isn't completed, sent whole with the task.
            var status = ((JArray)server.Call(login, HttpMethod.Get, "api/TaskStatus?pageSize=10")["data"]).First(s => !(bool)s["isCompleted"]);
            var task = (string)server.Call(login, HttpMethod.Post, "api/Task",
                new JObject { ["Subject"] = "Call " + user, ["Status"] = status, ["StartDate"] = DateTime.Today, ["EndDate"] = DateTime.Today.AddDays(1) }.ToString())["id"];
            var note = (string)server.Call(login, HttpMethod.Post, "api/Note", new JObject { ["Subject"] = "Memo " + user }.ToString())["id"];
            Config.ItemList.Note.DateValue = new Config.DateValue(Config.DateRangeType.AllDates);
            // The new note type's name, which the note editor's type list is searched for.
            var kind = server.Host.Context.GetObject<ServerCluster.Module.INoteTypeDao>("NoteTypeDao").Save(new ServerCluster.Module.NoteType { Name = "Visit " + user }).Name;
            // Two steps, each holding a list screen, its company, the row to focus, the New entry
            // to click and the query that finds the saved item by a subject made of the item name
            // and the row's subject; both companies are made while the queue is built.
            var steps = new Queue<(string Screen, string Company, string Row, string Entry, string Saved)>(new[]
            {
                ("Task.Modules.ListPanel", Company(login, "Task", new[] { task }), "Call " + user, Config.ItemName.Note, "api/Note?filter=" + ServerFixture.Filter("Subject", Config.ItemName.Note + " - Call " + user)),
                ("Note.Modules.ListPanel", Company(login, "Note", new[] { note }), "Memo " + user, "Task", "api/Task?filter=" + ServerFixture.Filter("Subject", Config.ItemName.Task + ": Memo " + user))
            });
            var saved = new List<JToken>();
            Control list = null;
            Form editor = null;
            var clicked = false;
            string title = null;

            Run(user, main =>
            {
                // The front step's values; it is removed only once its saved item is found.
                var (screen, company, row, entry, uri) = steps.Peek();
                // The list's rows sit in a DataGridView inside the m_grdMain grid control.
                var grid = list == null ? null : Named<DevExpress.XtraGrid.GridControl>(list, "m_grdMain").Controls.OfType<DataGridView>().Single();
                var focus = grid?.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => r.DataBoundItem?.ToString() == row);
                // The toolbar drop-down that holds the entry, used as the New menu.
                var menu = list == null ? null : Descendants(list).OfType<ToolStrip>().SelectMany(t => t.Items.OfType<ToolStripDropDownButton>())
                    .FirstOrDefault(b => b.DropDownItems.Cast<ToolStripItem>().Any(i => i.Text == entry));
                if (list == null)
                    list = ShowList(main, screen, company);
                else if (focus != null && grid.CurrentCell?.RowIndex != focus.Index)
                    grid.CurrentCell = focus.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                // The note list's preview loads the focused note in the background: the entry is clicked once it shows.
                else if (focus != null && !clicked && menu?.Enabled == true && (screen != "Note.Modules.ListPanel" || (title = Named<DevExpress.XtraEditors.TextEdit>(list, "txtTitle").Text) == row))
                {
                    // The menu is opened before the entry's click is posted.
                    menu.ShowDropDown();
                    main.BeginInvoke(new MethodInvoker(menu.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == entry).PerformClick));
                    clicked = true;
                }
                else if (clicked && editor == null && (editor = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && (f is Panel.FrmNote || f is Panel.FrmTask))) != null)
                {
                    // The note editor gets text and a type; the task editor is applied as it
                    // opened.
                    if (editor is Panel.FrmNote)
                    {
                        Descendants(Named<Control>(editor, "editorComment")).OfType<RichTextBox>().Single().Text = "Agenda " + user;
                        var type = Descendants(Named<Control>(editor, "cmbType")).OfType<ComboBox>().Single();
                        type.SelectedIndex = type.FindStringExact(kind);
                    }
                    // Apply is posted, and the step then waits on the server query for the saved
                    // item.
                    editor.BeginInvoke(new MethodInvoker(Named<Button>(editor, "m_btnApply").PerformClick));
                }
                else if (editor != null && server.Call(login, HttpMethod.Get, uri)["data"].FirstOrDefault() is JToken made)
                {
                    // Once the query returns an item, the step records it, closes the editor and
                    // resets its state, so the next screen starts from scratch.
                    saved.Add(made);
                    editor.Close();
                    (list, editor, clicked) = (null, null, false);
                    steps.Dequeue();
                }
                return steps.Count == 0;
            });

            // The note list's preview title was read as the focused note's subject before the New
            // entry was clicked.
            Assert.Equal("Memo " + user, title);
            Assert.Equal(2, saved.Count);
            var newNote = server.Call(login, HttpMethod.Get, "api/Note/" + saved[0]["id"]);
            // The new note is linked to the row's task and to a single company.
            Assert.Equal(new[] { task }, newNote["taskIds"].Select(t => (string)t));
            Assert.Single(newNote["companyIds"]);
            Assert.Contains("Agenda " + user, (string)newNote["newHtml"]);
            Assert.Equal(kind, (string)newNote["type"]["name"]);
            var newTask = server.Call(login, HttpMethod.Get, "api/Task/" + saved[1]["id"]);
            // The new task is linked to the row's note and to a single company.
            Assert.Equal(new[] { note }, newTask["notes"].Select(n => (string)n["id"]));
            Assert.Single(newTask["companies"]);
        }

        [Fact]
        public void TheTicketListsPreviewListsTheFocusedTicketsReplies()
        {
            var user = "replies" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var login = server.Login(user);
            var status = server.Host.Context.GetObject<PELDEBEX.ServerCluster.Module.ITicketStatusDao>("TicketStatusDao").Save(new PELDEBEX.ServerCluster.Module.TicketStatus { Name = "Open " + user });
            // The two replies are posted inside the ticket itself.
            var ticket = (string)server.Call(login, HttpMethod.Post, "api/Ticket", new JObject { ["Subject"] = "Printer " + user, ["Status"] = new JObject { ["Id"] = status.Id },
                ["Replies"] = new JArray(new JObject { ["Message"] = "On it" }, new JObject { ["Message"] = "Done" }) }.ToString())["id"];
            var company = Company(login, "Ticket", new[] { ticket });
            Control list = null;
            IList<string> replies = null;

            var boxes = Run(user, main =>
            {
                list ??= ShowList(main, "Ticket.Modules.ListPanel", company);
                // The preview's reply control, whose own grid lists the focused ticket's replies.
                var preview = Descendants(list).OfType<PELDEBEX.Client.Panel.CtrlTicketReply>().Single();
                var grid = Descendants(preview).OfType<DataGridView>().Single();
                // The ticket row is searched for in every grid but the preview's.
                var row = Descendants(list).OfType<DataGridView>().Except(new[] { grid }).SelectMany(g => g.Rows.Cast<DataGridViewRow>())
                    .FirstOrDefault(r => r.Cells.Cast<DataGridViewCell>().Any(c => $"{c.FormattedValue}" == "Printer " + user));
                if (row == null) return false;
                row.DataGridView.CurrentCell = row.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                // Sorted, so the order in which the preview lists the replies doesn't matter: Done
                // comes before On it.
                replies = grid.Rows.Cast<DataGridViewRow>().Select(r => (r.DataBoundItem as PELDEBEX.ServerCluster.Module.TicketReply)?.Message).OrderBy(m => m).ToList();
                return replies.Count == 2;
            });

            Assert.Empty(boxes);
            Assert.Equal(new[] { "Done", "On it" }, replies);
        }

        [Fact]
        public void TheCallListUnderACompanyListsTheCallLinkedToIt()
        {
            var user = "calls" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var login = server.Login(user);
            // The call starts now in UTC; the list below is widened to all dates.
            var call = server.Call(login, HttpMethod.Post, "api/Phone", new JObject { ["CallerName"] = "Kim " + user, ["StartTime"] = DateTime.UtcNow }.ToString())["id"];
            var name = "Co " + user;
            var company = server.Call(login, HttpMethod.Post, "api/Company", new JObject { ["Name"] = name }.ToString())["id"];
            // A separate API call links the call to the company.
            server.Call(login, HttpMethod.Post, "api/PhoneToCompany", new JObject { ["PhoneId"] = call, ["CompanyId"] = company }.ToString());
            Config.ItemList.Phone.DateValue = new Config.DateValue(Config.DateRangeType.AllDates);
            Control list = null;
            var listed = false;

            var boxes = Run(user, main =>
            {
                list ??= ShowList(main, "Phone.Modules.ListPanel", name);
                // The flag is set and also returned, so the run ends as soon as the call's row
                // shows.
                return listed = Descendants(list).OfType<DataGridView>().SelectMany(g => g.Rows.Cast<DataGridViewRow>()).Any(r => (r.DataBoundItem as PELDEBEX.ServerCluster.Module.PhoneListView)?.CallerName == "Kim " + user);
            });

            Assert.Empty(boxes);
            Assert.True(listed);
        }

        [Fact]
        public void ATaskEditedTwiceInOneEditorWindowKeepsTheSecondEdit()
        {
            var user = "edit" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var login = server.Login(user);
            var status = ((JArray)server.Call(login, HttpMethod.Get, "api/TaskStatus?pageSize=10")["data"]).First(s => !(bool)s["isCompleted"]);
            var tasks = new[] { "Call " + user, "Visit " + user }.Select(subject => (string)server.Call(login, HttpMethod.Post, "api/Task",
                new JObject { ["Subject"] = subject, ["Status"] = status, ["StartDate"] = DateTime.Today, ["EndDate"] = DateTime.Today.AddDays(1) }.ToString())["id"]).ToList();
            var company = Company(login, "Task", tasks);
            Control list = null;
            Form editor = null;
            // Three subjects are applied in turn in the same window: the empty one first, then two
            // real edits, the last of which the server must hold.
            var edits = new Queue<string>(new[] { "", "Visit at ten " + user, "Visit at noon " + user });

            var boxes = Run(user, main =>
            {
                if (list == null)
                    list = ShowList(main, "Task.Modules.ListPanel", company);
                else if (editor == null)
                {
                    // Looked for on each call while no editor is known; until one opens, the Visit
                    // row is focused and Edit is posted.
                    editor = Application.OpenForms.OfType<PELDEBEX.Client.Panel.FrmTask>().FirstOrDefault();
                    if (editor == null && FocusRow(list, "Visit " + user))
                        Click(list, "MsgEdit");
                }
                else if (edits.Count > 0)
                {
                    // One edit a tick, each applied in the same window (a click is done before the next tick).
                    Descendants(editor).Single(c => c.Name == "m_txtSubject").Text = edits.Dequeue();
                    // Apply is posted, so that a box it raises doesn't block this call.
                    editor.BeginInvoke(new MethodInvoker(Descendants(editor).OfType<Button>().Single(b => b.Name == "m_btnApply").PerformClick));
                }
                else if (!editor.IsDisposed)
                    editor.BeginInvoke(new MethodInvoker(editor.Close));
                // The run ends once the closed editor has been disposed.
                return editor?.IsDisposed == true;
            });

            // Exactly one box came up, and its text contains S1035.
            Assert.Contains("S1035", Assert.Single(boxes));
            Assert.Equal("Visit at noon " + user, (string)server.Call(login, HttpMethod.Get, "api/Task/" + tasks[1])["subject"]);
        }
    }
}
