/*
 * Drives the desktop client end to end against a test server. Each test makes a fresh user, seeds
 * appointments, tasks, notes or contacts through the server's API or the client's calendar access,
 * starts the client, and steps through its screens from a callback until it has what it needs. The
 * callbacks copy values out, and the assertions run once the client has returned. Tasks and Task
 * seed a company's tasks, ShowCompanyTasks, Grid and Toolbar reach a task panel, Appointment seeds
 * one appointment and hands back the calendar access, and WithCalendar opens the calendar, runs a
 * job on it and answers the appointment window once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Calendar.Main;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.DateBrowser;
using PELDEBEX.Client.Framework;
using PELDEBEX.Library.BaseSchedulerControl;
using PELDEBEX.Library.BaseSchedulerControl.SchedulerViews;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Server.Tests;
using PELDEBEX.Utils.Mail.Tests;
using Xunit;

namespace PELDEBEX.Client.Tests
{
    /// <summary>The calendar from the client's start: a list panel's date browser switches days, the calendar opens
    /// with the signed-in user's appointment from the server, and its appointment window makes, moves and deletes one.</summary>
    [Collection("Server")]
    public class CalendarTests : ClientRun
    {
        public CalendarTests(ServerFixture server) : base(server)
        {
        }

        /// <summary>
        /// Expands the node, then returns its first child whose text matches exactly; First throws
        /// when no child has that text, which fails the test.
        /// </summary>
        private static TreeNode Expand(TreeNode node, string text)
        {
            node.Expand();
            return node.Nodes.Cast<TreeNode>().First(n => n.Text == text);
        }

        [Fact]
        public void TheDateBrowserSwitchesDaysAndTheCalendarShowsTheUsersAppointment()
        {
            // The user name takes eight hex characters of a new Guid in its "N" form, so each run
            // has its own user and sees no appointment, task or note made by another run.
            var user = "calendar" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // A subject unique to this run, so the exact comparison with the calendar's storage
            // can only match this appointment.
            var subject = "Call back " + Guid.NewGuid().ToString("N").Substring(0, 6);
            // The user must exist on the server before the client's own connection signs in as it.
            server.Login(user);
            // An appointment of the user's, two hours from now, made through the client's calendar access.
            var connection = new Access.Proxy.ServerConnection(server.Client.BaseAddress);
            connection.Login(user, "pw");
            // Kept in UTC. The day looked up later is this instant's own local date, so an
            // appointment that falls after local midnight is looked for on the next day rather
            // than today.
            var start = DateTime.UtcNow.AddHours(2);
            new Access.Proxy.ClientImpl(connection).CalendarDB.Insert(new ServerCluster.Calendar.CalendarLong
            {
                Calendar = new ServerCluster.Calendar.Calendar { Subject = subject, StartTime = start, EndTime = start.AddHours(1) }
            });
            // Gets the note list's start date after each day chosen in the date browser.
            var chosenDays = new List<DateTime>();
            // Both are filled inside the callback and checked after Run returns.
            IList<string> stored = null, shown = null;
            Run(user, main =>
            {
                var notes = (Control)main.ShowScreen("Note.Modules.ListPanel");
                // The date browser inside the note panel; Single fails the test if the panel holds
                // none or several.
                var dates = Named<TreeView>(Descendants(notes).OfType<CtrlDateBrowser>().Single(), "tvDates");
                var today = DateTime.Today;
                // Walks the tree from its last root node to the year, the month name, and the week
                // node, whose text is the Sunday and the Saturday of this week in short date form.
                // For example, on a Wednesday DayOfWeek is 3, so the week runs from three days
                // back to three days ahead.
                var week = Expand(Expand(Expand(dates.Nodes.Cast<TreeNode>().Last(), today.Year.ToString()), today.ToString("MMMM")),
                    today.AddDays(-(int)today.DayOfWeek).ToString("d") + " - " + today.AddDays(6 - (int)today.DayOfWeek).ToString("d"));
                // The second day is tomorrow, or yesterday on a Saturday, so that both days stay
                // inside the Sunday-to-Saturday week node found above.
                foreach (var day in new[] { today, today.AddDays(today.DayOfWeek == DayOfWeek.Saturday ? -1 : 1) })
                {
                    // The day node's text is the abbreviated weekday and the day of the month;
                    // setting SelectedNode stands for a click on it.
                    dates.SelectedNode = Expand(week, day.ToString("ddd d"));
                    // Reading From after each selection shows that every selection changed the
                    // note list's date range, not just the last one.
                    chosenDays.Add(ItemList.Note.DateValue.From);
                }
                main.ShowScreen(ModuleInfo.CalendarModule);
                var calendar = Descendants(main).OfType<CtrlCalendar>().Single();
                // What the calendar's storage holds, to check it loaded exactly the user's one
                // appointment.
                stored = calendar.SchedulerStorage.Appointments.Items.Select(a => a.Subject).ToList();
                // What the scheduler lays out on the appointment's local day, from that day's
                // midnight to the next.
                shown = calendar.SchedulerControl.GetAppointments(start.ToLocalTime().Date, start.ToLocalTime().Date.AddDays(1)).Select(a => a.Subject).ToList();
                // All steps run in this one call, so it ends the run at once.
                return true;
            });

            // Repeats the day choice of the loop above, Saturday case included.
            Assert.Equal(new[] { DateTime.Today, DateTime.Today.AddDays(DateTime.Today.DayOfWeek == DayOfWeek.Saturday ? -1 : 1) }, chosenDays);
            Assert.Equal(new[] { subject }, stored);
            Assert.Contains(subject, shown);
        }

        /// <summary>
        /// The single tool strip inside the panel's bar dock controls; Single throws when there is
        /// none or more than one.
        /// </summary>
        private static ToolStrip Toolbar(Control panel) => panel.Controls.OfType<DevExpress.XtraBars.BarDockControl>().SelectMany(d => d.Controls.OfType<ToolStrip>()).Single();

        /// <summary>Signs the user in to the server and makes, through the API, a company named after the user and a task of the
        /// company's for each subject; the client then starts with all dates in the task lists. The company is handed back.</summary>
        private Newtonsoft.Json.Linq.JToken Tasks(string user, params string[] subjects)
        {
            // The login response is kept and passed to every later API call of this user.
            var login = server.Login(user);
            // The doubled braces of the interpolated string give literal braces, so the body is a
            // JSON object naming the company "Co " plus the user; its "id" is read from the
            // response.
            var company = server.Call(login, System.Net.Http.HttpMethod.Post, "api/Company", $"{{\"Name\":\"Co {user}\"}}")["id"];
            foreach (var subject in subjects)
                Task(login, company, subject + user);
            ItemList.Task.DateValue = new DateValue(DateRangeType.AllDates);
            return company;
        }

        /// <summary>Makes, through the API as the signed-in login, a task of the company's, open, from today to tomorrow.</summary>
        private void Task(System.Net.Http.HttpResponseMessage login, Newtonsoft.Json.Linq.JToken company, string subject)
        {
            // The first status, among the first ten listed, whose isCompleted is false; First
            // throws if none is open.
            var status = ((Newtonsoft.Json.Linq.JArray)server.Call(login, System.Net.Http.HttpMethod.Get, "api/TaskStatus?pageSize=10")["data"]).First(t => !(bool)t["isCompleted"]);
            // The whole status object is sent as Status, and the company is linked through an
            // array holding one object with its Id.
            server.Call(login, System.Net.Http.HttpMethod.Post, "api/Task", new Newtonsoft.Json.Linq.JObject { ["Subject"] = subject, ["Status"] = status, ["StartDate"] = DateTime.Today,
                ["EndDate"] = DateTime.Today.AddDays(1), ["Companies"] = new Newtonsoft.Json.Linq.JArray(new Newtonsoft.Json.Linq.JObject { ["Id"] = company }) }.ToString());
        }

        /// <summary>Shows the task screen and chooses the user's company in the navigator, as a click on it does; the screen then lists the company's tasks.</summary>
        private static Control ShowCompanyTasks(FrmMain main, string screen, string user)
        {
            var tasks = (Control)main.ShowScreen(screen);
            var navigator = Descendants(main).OfType<Framework.Main.BusinessPanel.CtrlBusinessPanel>().Single();
            navigator.ShowEntities(EntityType.Company);
            // The first list view in the navigator's left panel; Single fails the test if the
            // company made by Tasks is missing or listed twice.
            Descendants((Control)navigator.EntityList.LeftPanel).OfType<ListView>().First().Items.Cast<ListViewItem>().Single(i => i.Text == "Co " + user).Selected = true;
            return tasks;
        }

        /// <summary>The grid of a list panel.</summary>
        private static DataGridView Grid(Control panel) => Named<DevExpress.XtraGrid.GridControl>(panel, "m_grdMain").Controls.OfType<DataGridView>().Single();

        /// <summary>
        /// The task log's date drop-down on its toolbar sets the listed range: all dates, last
        /// year, then this year, with the grid checked after each.
        /// </summary>
        [Fact]
        public void ADateRangeChosenInTheTaskLogsDropDownListsTheTasksOfThatRange()
        {
            var user = "calendar" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // Two tasks of today, so all dates and this year each list two, and last year lists
            // none.
            Tasks(user, "Call ", "Visit ");
            // Both are kept across calls, and ??= assigns them only when still null, so the screen
            // is opened and the button found just once.
            Control log = null;
            ToolStripDropDownButton dates = null;
            var listed = new List<int>();

            // The company's tasks in all dates, then in last year's (none) and this year's, each chosen in the log's date drop-down on its toolbar.
            Run(user, main =>
            {
                log ??= ShowCompanyTasks(main, "Task.Modules.LogPanel", user);
                // Only rows bound to a TaskListView whose subject ends with the user count; "==
                // true" turns the null of the ?. chain for other rows into false.
                var shown = Grid(log).Rows.Cast<DataGridViewRow>().Count(r => (r.DataBoundItem as ServerCluster.Module.TaskListView)?.Subject.EndsWith(user) == true);
                // The count expected at each step is 2, 0, then 2. Until the grid shows it, the
                // call returns false and the grid is read again later, so a list still reloading
                // is not recorded.
                if (shown != new[] { 2, 0, 2 }[listed.Count]) return false;
                listed.Add(shown);
                // Three counts recorded: all dates, last year, this year.
                if (listed.Count == 3) return true;
                // Found on the first pass, while the range is still all dates, by the language
                // service's text for the current DateValue, and kept for the later passes.
                dates ??= Toolbar(log).Items.OfType<ToolStripDropDownButton>().Single(b => b.Text == Language.LanguageService.GetString(ItemList.Task.DateValue.ToString()));
                dates.ShowDropDown();
                var tree = Named<TreeView>(dates.DropDown, "tvDates");
                // The year node among the children of the tree's last root node. With one count
                // recorded it is the year before this one, with two it is this year.
                tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Last().Nodes.Cast<TreeNode>().Single(n => n.Text == (DateTime.Today.Year - 2 + listed.Count).ToString());
                // Returning false lets the next call read the grid after the new range has loaded.
                return false;
            });

            Assert.Equal(new[] { 2, 0, 2 }, listed);
            // This year's node was the last chosen, so the range starts on January 1 of this year.
            Assert.Equal(new DateTime(DateTime.Today.Year, 1, 1), ItemList.Task.DateValue.From);
        }

        /// <summary>The task log's Filter menu, opened and clicked with the mouse, on the chosen company's tasks of the user and of
        /// another user: Shared with me hides the other user's task, Created by me then hides the user's own (no row is kept, the
        /// current one included), and each clicked again shows its rows again, with no error.</summary>
        [Fact]
        public void TheTaskLogsFilterMenuHidesAndShowsTheTasksByTheirOwner()
        {
            var user = "calendar" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The arguments run left to right: the second user (the name plus "b") signs in, Tasks
            // makes the company and the user's own task, then the second user adds "Theirs" to
            // that company. Its subject also ends with the user's name, so both rows are counted.
            Task(server.Login(user + "b"), Tasks(user, "Mine "), "Theirs " + user);
            // Both filter flags start on, so the first listing shows both tasks.
            TaskFilter.InstanceOf().CreatedByMe = TaskFilter.InstanceOf().SharedWithMe = true;
            Control log = null;
            var shown = new List<string>();
            var clicked = false;
            // The message box texts the run hands back, expected to be none.
            var dialogs = Run(user, main =>
            {
                log ??= ShowCompanyTasks(main, "Task.Modules.LogPanel", user);
                var rows = Grid(log).Rows.Cast<DataGridViewRow>().Where(r => (r.DataBoundItem as ServerCluster.Module.TaskListView)?.Subject.EndsWith(user) == true).ToList();
                // The visible subjects, sorted and joined by spaces, such as "Mine x Theirs x"; it
                // is empty when every row is hidden.
                var seen = string.Join(" ", rows.Where(r => r.Visible).Select(r => ((ServerCluster.Module.TaskListView)r.DataBoundItem).Subject).OrderBy(s => s));
                // Waits until the grid has loaded this run's rows.
                if (rows.Count == 0) return false;
                // A new state is recorded only when it differs from the last one, and clicked is
                // reset so the next menu entry may be clicked. An unchanged state means the last
                // click has not taken effect yet.
                if (shown.Count == 0 || shown.Last() != seen)
                {
                    shown.Add(seen);
                    clicked = false;
                }
                // Five states: both, after each of the four clicks.
                if (shown.Count == 5) return true;
                var filter = Toolbar(log).Items.OfType<ToolStripDropDownItem>().Single(i => i.Text == "MsgFilter");
                // The menu is opened first, and an entry is clicked only while it is open, once
                // per recorded state.
                if (!filter.DropDown.Visible)
                    ClickWithMouse(filter);
                else if (!clicked)
                {
                    // An odd count of states clicks MnuSharedToMe, an even count MnuCreatedByMe.
                    // Traced: 1 hides Theirs, 2 hides Mine, 3 shows Theirs again, 4 shows Mine
                    // again.
                    ClickWithMouse(filter.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == (shown.Count % 2 == 1 ? "MnuSharedToMe" : "MnuCreatedByMe")));
                    clicked = true;
                }
                return false;
            });

            var both = $"Mine {user} Theirs {user}";
            Assert.Empty(dialogs);
            // The states in order, matching the trace of the clicks above.
            Assert.Equal(new[] { both, "Mine " + user, "", "Theirs " + user, both }, shown);
        }

        /// <summary>
        /// The task list's New menu, with Appointment chosen, opens the appointment window with the
        /// focused task's subject.
        /// </summary>
        [Fact]
        public void ATasksNewMenuOpensTheAppointmentWindowForTheTask()
        {
            var user = "calendar" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Tasks(user, "Call A ", "Call B ");
            Control list = null;
            string shown = null;
            var clicked = false;

            // The second task is focused in the task list, its New menu on the list's toolbar (on its second row at the main
            // window's size) opened with the mouse and Appointment chosen.
            Run(user, main =>
            {
                list ??= ShowCompanyTasks(main, "Task.Modules.ListPanel", user);
                // Null while the grid has not yet loaded the second task.
                var row = Grid(list).Rows.Cast<DataGridViewRow>().FirstOrDefault(r => (r.DataBoundItem as ServerCluster.Module.TaskListView)?.Subject == "Call B " + user);
                // The button's text is the language service's CTRL_TASK_NEW text followed by
                // MENU_OBJECT_ENTITY.
                var menu = Toolbar(list).Items.OfType<ToolStripDropDownButton>().Single(b => b.Text == Language.LanguageService.GetString("CTRL_TASK_NEW") + "MENU_OBJECT_ENTITY");
                // One step per call, in this order: read and close a shown window, focus the row,
                // open the menu, click the entry. The window is checked first so it is read as
                // soon as it shows.
                if (Application.OpenForms.OfType<FrmAppointment>().FirstOrDefault(f => f.Visible) is FrmAppointment window)
                {
                    shown = Named<TextBox>(window, "txtSubject").Text;
                    window.Close();
                }
                else if (row != null && Grid(list).CurrentCell?.RowIndex != row.Index)
                    Grid(list).CurrentCell = row.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                else if (row != null && menu.Enabled && shown == null && !menu.DropDown.Visible)
                    ClickWithMouse(menu);
                else if (menu.DropDown.Visible && !clicked)
                {
                    var entry = menu.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == Language.LanguageService.GetString("CTRL_TASK_APPOINT"));
                    // The click is posted to the message loop, so a modal window it opens does not
                    // keep this callback from returning.
                    main.BeginInvoke((MethodInvoker)(() => ClickWithMouse(entry)));
                    clicked = true;
                }
                // Ends once the entry was clicked and the window's subject read.
                return clicked && shown != null;
            });

            // Contains, since the subject box may hold more text around the task's subject.
            Assert.Contains("Call B " + user, shown);
        }

        /// <summary>Starts the client as the user and opens the calendar; the job then runs on it from the main loop (so that
        /// its windows are modal there), the appointment window is answered once, and the client is closed when the job
        /// has returned and no window but the main one is left (under Mono a confirmed window leaves the open forms before
        /// its modal loop ends, and a main window closed inside that loop never ends the client's loop). The texts of the
        /// message boxes shown are handed back.</summary>
        private IList<string> WithCalendar(string user, Action<CtrlCalendar> job, Action<FrmAppointment> answer)
        {
            // Still null on the first call, which opens the calendar and posts the job.
            CtrlCalendar calendar = null;
            var answered = false;
            var done = false;
            // A question is answered No.
            return Run(user, main =>
            {
                if (calendar == null)
                {
                    main.ShowScreen(ModuleInfo.CalendarModule);
                    calendar = Descendants(main).OfType<CtrlCalendar>().Single();
                    // Posted, so a modal window the job opens runs from the main loop and not
                    // inside this callback; done turns true only when the job has returned, that
                    // is after such a window has closed.
                    main.BeginInvoke(new MethodInvoker(() => { job(calendar); done = true; }));
                }
                else if (!answered && Application.OpenForms.OfType<FrmAppointment>().FirstOrDefault(f => f.Visible) is FrmAppointment window)
                {
                    // Set before the answer is posted, so a later call that still sees the window
                    // open does not answer it again.
                    answered = true;
                    window.BeginInvoke(new MethodInvoker(() => answer(window)));
                }
                // Ends when the job has returned and every form other than the main one is hidden.
                return done && Application.OpenForms.Cast<Form>().All(f => f == main || !f.Visible);
            }, answers: new[] { DialogResult.No });
        }

        /// <summary>Signs the user in to the server and makes an appointment of the user's through the client's calendar access.</summary>
        private (ClientImpl, Guid, ServerCluster.Calendar.CalendarLong) Appointment(string user, string subject, DateTime start)
        {
            server.Login(user);
            var connection = new ServerConnection(server.Client.BaseAddress);
            // The id returned by the sign-in is the owner used by the tests' calendar reads.
            var userId = connection.Login(user, "pw");
            var client = new ClientImpl(connection);
            // Insert hands back the stored appointment, whose Id the tests open and read again.
            return (client, userId, client.CalendarDB.Insert(new ServerCluster.Calendar.CalendarLong
            {
                Calendar = new ServerCluster.Calendar.Calendar { Subject = subject, StartTime = start, EndTime = start.AddHours(1) }
            }));
        }

        /// <summary>
        /// A meeting made from the calendar with a contact linked is saved with that contact as
        /// participant, and its invitation is sent and delivered.
        /// </summary>
        [Fact]
        public void AMeetingMadeInTheAppointmentWindowIsSavedWithItsParticipantWhoGetsTheInvitation()
        {
            var user = "calendar" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var subject = "Visit " + Guid.NewGuid().ToString("N").Substring(0, 6);
            // The contact's address is that of the mail server's test user, so the invitation can
            // be read from that mailbox.
            var participant = DovecotServer.User + "@client.test";
            // The earlier appointment, three days back, lies outside the later read range, so only
            // the new meeting is found there.
            var (client, userId, _) = Appointment(user, "Earlier", DateTime.UtcNow.AddDays(-3));
            // The contact is saved through the contact service and only its id is kept, to link it
            // to the new appointment.
            var contact = client.Connection.Invoke<ServerCluster.Client.ContactLong>("PELDEBEX.ServerCluster.Client.IContactService", "Save", new ServerCluster.Client.ContactLong
            {
                Contact = new ServerCluster.Entity.Contact { FirstName = "Anna" },
                EmailAddresses = { new ServerCluster.Property.EmailAddress { Email = participant } }
            }, false).Contact.Id;
            IList<string> stored = null;
            using (var mailServer = new DovecotServer())
            using (var smtp = new SmtpSink())
            {
                // The user's e-mail account sends through a local SMTP listener, which hands what it receives to the mail server.
                server.Host.Context.GetObject<ServerCluster.Module.IAccountDao>().Save(new ServerCluster.Module.EmailAccount
                {
                    OwnerId = userId, EmailAddress = user + "@peldebex.test", FullName = user, OutgoingServer = { Name = "127.0.0.1", Port = smtp.Port }
                });

                // The job opens a new item with an empty subject, linked to the contact; the
                // answer fills the subject, ticks the invitation and confirms.
                var boxes = WithCalendar(user,
                    calendar => calendar.NewCalendarItem(new NewAppointmentEventArgs("", new[] { new ServerCluster.Object.Entity(EntityType.Contact, contact) })),
                    window =>
                    {
                        Named<TextBox>(window, "txtSubject").Text = subject;
                        Named<CheckBox>(window, "chkInvite").Checked = true;
                        Named<Button>(window, "btnOK").PerformClick();
                        // Read inside the answer, right after OK, while the client is still
                        // running.
                        stored = Descendants(Application.OpenForms.OfType<FrmMain>().Single()).OfType<CtrlCalendar>().Single().SchedulerStorage.Appointments.Items.Select(a => a.Subject).ToList();
                    });

                Assert.Empty(boxes);
                Assert.Contains(subject, stored);
                // Read from a day back to two days ahead; Single fails the test if the subject was
                // saved twice or not at all.
                var saved = client.CalendarDB.ReadAllCalendarItemLong(userId, DateTime.UtcNow.AddDays(-1), DateTime.UtcNow.AddDays(2)).Single(c => c.Calendar.Subject == subject);
                Assert.Equal(ServerCluster.Calendar.CalendarType.Meeting, saved.Calendar.CalendarType);
                Assert.Equal(participant, saved.Calendar.Participants.Single().Email);
                // The invitation is filed to the server's e-mails and arrives in the participant's mailbox.
                Assert.Contains(client.Connection.Invoke<List<ServerCluster.Module.Email>>(typeof(ServerCluster.Module.IEmailDao).FullName, "LoadAll"), m => m.Subject == subject);
                // Waits up to ten seconds for the SMTP listener to receive the message.
                Assert.True(smtp.Received.Wait(10000));
                Assert.Equal(new[] { participant }, smtp.Recipients);
                // The received data is handed to the mail server for the participant, then read
                // over IMAP.
                mailServer.Deliver(DovecotServer.User, smtp.Data);
                var imap = new Utils.Mail.MailBeeImap();
                imap.New();
                // && stops at the first step that fails, so a failed connect, login or folder
                // selection fails the assertion.
                Assert.True(imap.Connect("127.0.0.1", mailServer.ImapPort) && imap.Login(DovecotServer.User, DovecotServer.Password) && imap.SelectFolder("INBOX"));
                // Single: exactly one message, the invitation, in the inbox.
                var invitation = imap.DownloadEntireMessages(imap.GetMessageIndexSet(imap.Search())).Cast<Utils.Mail.MailMessage>().Single();
                Assert.Equal(subject, invitation.Subject);
                Assert.Equal(user + "@peldebex.test", invitation.FromAddress);
            }
        }

        [Fact]
        public void AWeeklySeriesMadeInTheAppointmentWindowIsSavedAndShownEachWeek()
        {
            var user = "calendar" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var subject = "Stand-up " + Guid.NewGuid().ToString("N").Substring(0, 6);
            // The earlier appointment signs the user in and hands back the access for the read
            // below.
            var (client, userId, _) = Appointment(user, "Earlier", DateTime.UtcNow.AddDays(-3));
            IList<DateTime> shown = null;

            // The subject is passed in the arguments, with no linked entities.
            var boxes = WithCalendar(user, calendar => calendar.NewCalendarItem(new NewAppointmentEventArgs(subject, null)), window =>
            {
                Named<CheckBox>(window, "chkRecurring").Checked = true;
                Named<ComboBox>(window, "cmbRecurrence").SelectedItem = DevExpress.XtraScheduler.RecurrenceType.Weekly;
                // Three occurrences, so the window should end the series after the third week.
                Named<NumericUpDown>(window, "numOccurrences").Value = 3;
                Named<Button>(window, "btnOK").PerformClick();
                // The start dates of the series' appointments from today to 35 days ahead, a range
                // that holds three weekly dates from any start the window gives.
                shown = Descendants(Application.OpenForms.OfType<FrmMain>().Single()).OfType<CtrlCalendar>().Single().SchedulerControl
                    .GetAppointments(DateTime.Today, DateTime.Today.AddDays(35)).Where(a => a.Subject == subject).Select(a => a.Start.Date).ToList();
            });

            Assert.Empty(boxes);
            // The first shown date and the dates 7 and 14 days after it, exactly three; indexing
            // shown[0] throws if nothing was shown.
            Assert.Equal(new[] { 0, 7, 14 }.Select(d => shown[0].AddDays(d)), shown);
            var saved = client.CalendarDB.ReadAllCalendarItemLong(userId, DateTime.UtcNow.AddDays(-1), DateTime.UtcNow.AddDays(30)).Single(c => c.Calendar.Subject == subject);
            Assert.Equal(ServerCluster.Calendar.RecurrenceType.InSeries, saved.Calendar.RecurrenceType);
            Assert.Equal(ServerCluster.Calendar.RecurrenceFrequency.Weekly, saved.Recurrence.RecurrenceFrequency);
            Assert.Equal(3, saved.Recurrence.OccurrenceCount);
        }

        [Fact]
        public void AnAppointmentMovedInTheAppointmentWindowIsSavedMoved()
        {
            var user = "calendar" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // Today at 10:00 UTC.
            var start = DateTime.UtcNow.Date.AddHours(10);
            var (client, _, made) = Appointment(user, "Review", start);

            var boxes = WithCalendar(user, calendar => calendar.OpenCalendarItem(made.Id), window =>
            {
                // The end is set before the start, both a day later, so the window never holds a
                // start after its end.
                Named<DateTimePicker>(window, "dtEnd").Value = start.ToLocalTime().AddDays(1).AddHours(1);
                Named<DateTimePicker>(window, "dtStart").Value = start.ToLocalTime().AddDays(1);
                Named<Button>(window, "btnOK").PerformClick();
            });

            Assert.Empty(boxes);
            // The pickers took local values of the same instants, so the stored start is the UTC
            // start moved by exactly one day.
            Assert.Equal(start.AddDays(1), client.CalendarDB.Read(made.Id, false).Calendar.StartTime);
        }

        /// <summary>From the start: an appointment of the upcoming list moved past its 90 days in the appointment window leaves
        /// the list.</summary>
        [Fact]
        public void AnAppointmentMovedPastTheUpcomingDaysLeavesTheUpcomingList()
        {
            var user = "calendar" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // Tomorrow at 10:00 UTC, so the appointment is in the upcoming list when the calendar
            // opens.
            var start = DateTime.UtcNow.Date.AddDays(1).AddHours(10);
            var (_, _, made) = Appointment(user, "Trip", start);
            ListView upcoming = null;
            bool listedBefore = false, listedAfter = true;

            var boxes = WithCalendar(user, calendar =>
            {
                // Each item's Tag holds the appointment it lists, which is matched by its id.
                upcoming = Named<ListView>(calendar, "m_lvCalendarList");
                listedBefore = upcoming.Items.Cast<ListViewItem>().Any(i => ((ServerCluster.Calendar.CalendarLong)i.Tag).Calendar.Id == made.Id);
                calendar.OpenCalendarItem(made.Id);
            }, window =>
            {
                // A hundred days ahead, past the list's 90 days; end set first as in the moving
                // test.
                Named<DateTimePicker>(window, "dtEnd").Value = start.ToLocalTime().AddDays(100).AddHours(1);
                Named<DateTimePicker>(window, "dtStart").Value = start.ToLocalTime().AddDays(100);
                Named<Button>(window, "btnOK").PerformClick();
                // Read inside the answer, right after OK, while the list is still on screen.
                listedAfter = upcoming.Items.Cast<ListViewItem>().Any(i => ((ServerCluster.Calendar.CalendarLong)i.Tag).Calendar.Id == made.Id);
            });

            Assert.Empty(boxes);
            Assert.True(listedBefore);
            Assert.False(listedAfter);
        }

        /// <summary>
        /// The appointment window's Delete removes the opened appointment from the server.
        /// </summary>
        [Fact]
        public void AnAppointmentDeletedInTheAppointmentWindowIsGone()
        {
            var user = "calendar" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var start = DateTime.UtcNow.Date.AddHours(10);
            var (client, userId, made) = Appointment(user, "Lunch", start);

            var boxes = WithCalendar(user, calendar => calendar.OpenCalendarItem(made.Id), window => Named<Button>(window, "btnDelete").PerformClick());

            Assert.Empty(boxes);
            // Read from a day before to a day after its start; the deleted id must be absent.
            Assert.DoesNotContain(client.CalendarDB.ReadAllCalendarItemLong(userId, start.AddDays(-1), start.AddDays(1)), c => c.Id == made.Id);
        }
   
        /// <summary>
        /// Deleting the user's own meeting asks a question; answered No, the meeting stays.
        /// </summary>
        [Fact]
        public void DeletingTheUsersOwnMeetingIsRefusedWhenItsQuestionIsAnsweredNo()
        {
            var user = "calendar" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var start = DateTime.UtcNow.Date.AddHours(10);
            // The earlier appointment, three days back, is outside the read range and only signs
            // the user in.
            var (client, userId, _) = Appointment(user, "Lunch", start.AddDays(-3));
            // Gives the user an e-mail account whose address is the one set as the meeting's
            // organizer.
            server.Host.Context.GetObject<ServerCluster.Module.IAccountDao>().Save(new ServerCluster.Module.EmailAccount { OwnerId = userId, EmailAddress = user + "@peldebex.test" });
            var meeting = client.CalendarDB.Insert(new ServerCluster.Calendar.CalendarLong
            {
                Calendar = new ServerCluster.Calendar.Calendar
                {
                    Subject = "Board", StartTime = start, EndTime = start.AddHours(1), CalendarType = ServerCluster.Calendar.CalendarType.Meeting, Organizer = user + "@peldebex.test"
                }
            });

            var boxes = WithCalendar(user, calendar => calendar.OpenCalendarItem(meeting.Id), window =>
            {
                Named<Button>(window, "btnDelete").PerformClick();
                // Cancel closes the window once Delete's question has been answered No.
                Named<Button>(window, "btnCancel").PerformClick();
            });

            // Exactly one message box, the delete confirmation.
            Assert.Contains("CALENDAR_DELETE_MEETING_CONFIRM", Assert.Single(boxes));
            Assert.Contains(client.CalendarDB.ReadAllCalendarItemLong(userId, start.AddDays(-1), start.AddDays(1)), c => c.Id == meeting.Id);
        }

        /// <summary>Signs the user in when the sign-in window shows; true when it did.</summary>
        private static bool SignIn(string user)
        {
            var signIn = Application.OpenForms.OfType<FrmLogin>().FirstOrDefault(f => f.Visible);
            if (signIn == null) return false;
            Named<TextBox>(signIn, "txtUser").Text = user;
            Named<TextBox>(signIn, "txtPassword").Text = "pw";
            Named<Button>(signIn, "btnOK").PerformClick();
            return true;
        }

        /// <summary>From the start, the calendar not yet shown: "Schedule" on a note of the note log opens the appointment
        /// window linked to the note's company; cancelled once, then confirmed, the appointment is saved with the link and
        /// the calendar shows it.</summary>
        [Fact]
        public void ScheduleOnANoteOpensTheAppointmentWindowWithTheNotesLinksAndTheCalendarShowsTheSavedAppointment()
        {
            // Notes linked to the company are listed in the note log; Schedule on one is clicked
            // twice, the first window cancelled and the second confirmed.
            var user = "calendar" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var (client, userId, _) = Appointment(user, "Earlier", DateTime.UtcNow.AddDays(-3));
            // The API signs in the user that Appointment made (server.Login would make a second user of that name).
            var login = server.Client.PostAsync("api/Permission/Login", ServerFixture.Json($"{{\"Username\":\"{user}\",\"Password\":\"pw\"}}")).Result;
            // The company's id is read as a string, to compare with the saved relation later.
            var company = (string)server.Call(login, System.Net.Http.HttpMethod.Post, "api/Company", new Newtonsoft.Json.Linq.JObject { ["Name"] = "Co " + user }.ToString())["id"];
            var notes = new[] { "Quote " + user, "Visit " + user }.Select(subject =>
                server.Call(login, System.Net.Http.HttpMethod.Post, "api/Note", new Newtonsoft.Json.Linq.JObject { ["Subject"] = subject }.ToString())["id"]).ToList();
            // Links the company to both notes in one call: the company, the "Note" type, then the
            // note ids.
            server.Call(login, System.Net.Http.HttpMethod.Post, "api/Service/IRelationService/Save",
                new Newtonsoft.Json.Linq.JArray(new Newtonsoft.Json.Linq.JObject { ["EntityType"] = "Company", ["Id"] = company }, "Note", new Newtonsoft.Json.Linq.JArray(notes)).ToString());
            var boxes = new List<string>();
            var windows = new List<bool>();
            Control log = null;
            // Counts Schedule clicks, compared with the windows answered so that only one click is
            // made per window.
            var clicks = 0;
            var answered = new HashSet<Form>();
            // Counts Schedule clicks whose call has returned, that is whose window has closed.
            var returned = 0;
            IList<string> shown = null;
            var watch = System.Diagnostics.Stopwatch.StartNew();
            // A Windows Forms timer ticks on the thread running the client's message loop, so each
            // tick can touch the client's forms; it does one step per tick.
            var timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                // The sign-in window is handled before anything else.
                if (SignIn(user)) return;
                var main = Application.OpenForms.OfType<FrmMain>().FirstOrDefault(f => f.Visible);
                if (main == null) return;
                // A message box is recorded with the text of all its controls, then closed.
                if (Application.OpenForms.OfType<Library.FormLibrary.FrmMessageBox>().FirstOrDefault(f => f.Visible) is Form box)
                {
                    boxes.Add(string.Join(" ", Descendants(box).Select(c => c.Text)));
                    box.Close();
                }
                else if (Application.OpenForms.OfType<FrmAppointment>().FirstOrDefault(f => f.Visible) is FrmAppointment window)
                {
                    // Each window is answered once, however many ticks see it open.
                    if (answered.Contains(window)) return;
                    answered.Add(window);
                    // The window shows the note's links (its invitation can go to them); cancelled the first time.
                    windows.Add(Named<CheckBox>(window, "chkInvite").Enabled);
                    // Whether the invitation can be used is recorded; the press is posted so the
                    // modal window's own loop handles it, Cancel the first time and OK the second.
                    window.BeginInvoke(new MethodInvoker(Named<Button>(window, windows.Count == 1 ? "btnCancel" : "btnOK").PerformClick));
                }
                else if (log == null)
                {
                    // The note list shows the notes of the company chosen in the navigator.
                    ItemList.Note.DateValue = new DateValue(DateRangeType.AllDates);
                    // Opened once, when log is still null.
                    log = (Control)main.ShowScreen("Note.Modules.ListPanel");
                    var navigator = Descendants(main).OfType<Framework.Main.BusinessPanel.CtrlBusinessPanel>().Single();
                    navigator.ShowEntities(EntityType.Company);
                    Descendants((Control)navigator.EntityList.LeftPanel).OfType<ListView>().First().Items.Cast<ListViewItem>().Single(i => i.Text == "Co " + user).Selected = true;
                }
                else if (windows.Count < 2 && watch.Elapsed < TimeSpan.FromSeconds(60))
                {
                    // One click a window: the next once the window before has been answered.
                    if (clicks > windows.Count) return;
                    // The first grid of the log that has rows, null until the notes have loaded.
                    var grid = Descendants(log).OfType<DataGridView>().FirstOrDefault(g => g.Rows.Count > 0);
                    var row = grid?.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => (r.DataBoundItem as ServerCluster.Module.NoteListView)?.Subject == "Visit " + user);
                    if (row == null) return;
                    grid.CurrentCell = row.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                    // Flattens tool strip items and, depth first, all their drop-down items, so
                    // the Schedule entry is found inside any menu.
                    IEnumerable<ToolStripItem> Items(IEnumerable<ToolStripItem> items) => items.SelectMany(i => new[] { i }.Concat(Items((i as ToolStripDropDownItem)?.DropDownItems.Cast<ToolStripItem>() ?? new ToolStripItem[0])));
                    clicks++;
                    // The last item titled "Schedule" among all tool strips of the log.
                    var schedule = Items(Descendants(log).OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>())).LastOrDefault(i => i.Text == "Schedule");
                    if (schedule == null) return;
                    // Posted, so the modal window opened by the click does not block this tick;
                    // returned counts up only when the click's call has ended.
                    main.BeginInvoke(new MethodInvoker(() => { schedule.PerformClick(); returned++; }));
                }
                else if (returned == 2 || watch.Elapsed > TimeSpan.FromSeconds(60))
                {
                    main.ShowScreen(ModuleInfo.CalendarModule);
                    shown = Descendants(main).OfType<CtrlCalendar>().Single().SchedulerControl.GetAppointments(DateTime.Today.AddDays(-1), DateTime.Today.AddDays(2)).Select(a => a.Subject).ToList();
                    timer.Stop();
                    main.Close();
                }
            };
            CloseEarlierWindows();
            timer.Start();
            // Runs the client on this thread; the timer drives it, and the tick that closes the
            // main window lets this call return.
            Program.Main(new[] { "--Server", server.Client.BaseAddress.ToString() });
            timer.Dispose();

            Assert.Empty(boxes);
            Assert.Equal(new[] { true, true }, windows);
            // Single: the earlier appointment is outside this range and the cancelled window saved
            // nothing.
            var saved = client.CalendarDB.ReadAllCalendarItemLong(userId, DateTime.UtcNow.AddDays(-1), DateTime.UtcNow.AddDays(2)).Single();
            // The window gives the appointment the note's subject after "Appointment: ".
            Assert.Equal("Appointment: Visit " + user, saved.Calendar.Subject);
            Assert.Contains(saved.Calendar.Subject, shown);
            // The saved appointment is linked to the note's company.
            Assert.Contains(saved.ItemRelations, r => r.LeftId == Guid.Parse(company));
        }

        /// <summary>From the start: the calendar shows the reminder of an appointment whose popup reminder falls due (a
        /// minute before its start), and not that of another appointment's later reminder.</summary>
        [Fact]
        public void AnAppointmentsPopupReminderShowsWhenDue()
        {
            var user = "calendar" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // Starts 65 seconds from now; with its reminder due a minute before, it is due about
            // five seconds from now.
            var start = DateTime.UtcNow.AddSeconds(65);
            // A later appointment with no reminder, which also signs the user in.
            var (client, _, _) = Appointment(user, "Later", start.AddHours(3));
            // The second appointment's reminder falls due two hours later, well after the run
            // ends.
            foreach (var (subject, at) in new[] { ("Call Anna", start), ("Call Ben", start.AddHours(2)) })
                client.CalendarDB.Insert(new ServerCluster.Calendar.CalendarLong
                {
                    Calendar = new ServerCluster.Calendar.Calendar { Subject = subject, StartTime = at, EndTime = at.AddMinutes(30) },
                    Reminders = { new ServerCluster.Calendar.Reminder { ReminderType = ServerCluster.Entity.ReminderType.Popup, TimeBeforeStart = 1 } }
                });
            IList<string> reminded = null;
            var watch = System.Diagnostics.Stopwatch.StartNew();
            Run(user, main =>
            {
                main.ShowScreen(ModuleInfo.CalendarModule);
                var reminders = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == "RemindersForm" && f.Visible);
                // Waits up to 90 seconds for the reminders form; after that reminded stays null
                // and the assertion fails.
                if (reminders == null && watch.Elapsed < TimeSpan.FromSeconds(90)) return false;
                reminded = reminders == null ? null : Named<ListBox>(reminders, "lstReminders").Items.Cast<string>().ToList();
                // Dismissed so that the client can close.
                if (reminders != null) Named<Button>(reminders, "btnDismiss").PerformClick();
                return true;
            }, seconds: 120);

            // A single entry: the local start in general short form followed by the subject.
            Assert.Equal(new[] { start.ToLocalTime().ToString("g") + " Call Anna" }, reminded);
        }

        /// <summary>Presses the mouse on the date navigator at its first point that shows what is asked for; false if none does.</summary>
        private static bool Press(MonthCalendar navigator, Func<MonthCalendar.HitTestInfo, bool> shows)
        {
            // Scans every point, row by row, and presses the first one whose hit test matches.
            for (var y = 0; y < navigator.Height; y++)
                for (var x = 0; x < navigator.Width; x++)
                    if (shows(navigator.HitTest(x, y)))
                    {
                        // OnMouseDown and OnMouseUp are protected members of Control, so they are
                        // called through reflection to press the left button at that point.
                        foreach (var press in new[] { "OnMouseDown", "OnMouseUp" })
                            typeof(Control).GetMethod(press, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                                .Invoke(navigator, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
                        return true;
                    }
            return false;
        }

        /// <summary>From the start: a day chosen in the calendar's date navigator past the months first loaded (three back, six
        /// ahead) loads and shows its appointment.</summary>
        [Fact]
        public void ADayChosenMonthsAheadInTheDateNavigatorShowsItsAppointment()
        {
            var user = "calendar" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var subject = "Far " + Guid.NewGuid().ToString("N").Substring(0, 6);
            // Seven months ahead, past the six first loaded.
            var month = DateTime.Today.AddMonths(7);
            // The 15th of that month at 10:00 local time, converted to UTC for the server.
            var start = new DateTime(month.Year, month.Month, 15, 10, 0, 0, DateTimeKind.Local);
            Appointment(user, subject, start.ToUniversalTime());
            IList<string> shown = null;
            Run(user, main =>
            {
                main.ShowScreen(ModuleInfo.CalendarModule);
                var calendar = Descendants(main).OfType<CtrlCalendar>().Single();
                var navigator = Descendants(calendar).OfType<DevExpress.XtraScheduler.DateNavigator>().Single();
                // The next month's arrow until the day shows, then the day.
                for (var i = 0; i < 12 && !Press(navigator, h => h.HitArea == MonthCalendar.HitArea.Date && h.Time == start.Date); i++)
                    Press(navigator, h => h.HitArea == MonthCalendar.HitArea.NextMonthButton);
                // The appointments of that local day, after the navigator's press has had the
                // calendar load them.
                shown = calendar.SchedulerControl.GetAppointments(start.Date, start.Date.AddDays(1)).Select(a => a.Subject).ToList();
                return true;
            });

            Assert.Contains(subject, shown);
        }
    }
}
