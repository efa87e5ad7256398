using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PELDEBEX.Client.Calendar.Main;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.DateBrowser;
using PELDEBEX.Client.Framework;
using PELDEBEX.ServerCluster.Server.Tests;
using Xunit;

namespace PELDEBEX.Client.Tests
{
    /// <summary>The calendar from the client's start: a list panel's date browser switches days, and the calendar opens
    /// with the signed-in user's appointment from the server.</summary>
    [Collection("Server")]
    public class CalendarTests
    {
        private readonly ServerFixture server;

        public CalendarTests(ServerFixture server)
        {
            this.server = server;
        }

        private static IEnumerable<Control> Descendants(Control root) => root.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));

        private static T Named<T>(Control root, string name) where T : Control => Descendants(root).OfType<T>().First(c => c.Name == name);

        private static TreeNode Expand(TreeNode node, string text)
        {
            node.Expand();
            return node.Nodes.Cast<TreeNode>().First(n => n.Text == text);
        }

        [Fact]
        public void TheDateBrowserSwitchesDaysAndTheCalendarShowsTheUsersAppointment()
        {
            var user = "calendar" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var subject = "Call back " + Guid.NewGuid().ToString("N").Substring(0, 6);
            server.Login(user);
            // An appointment of the user's, two hours from now, made through the client's calendar access.
            var connection = new Access.Proxy.ServerConnection(server.Client.BaseAddress);
            connection.Login(user, "pw");
            var start = DateTime.UtcNow.AddHours(2);
            new Access.Proxy.ClientImpl(connection).CalendarDB.Insert(new ServerCluster.Calendar.CalendarLong
            {
                Calendar = new ServerCluster.Calendar.Calendar { Subject = subject, StartTime = start, EndTime = start.AddHours(1) }
            });
            var chosenDays = new List<DateTime>();
            IList<string> stored = null, shown = null;
            var busy = false;
            // A window that the start shows (the note preview's refusal), but the progress of the calendar's server calls, is closed.
            var closer = new Timer { Interval = 300 };
            closer.Tick += (s, e) =>
            {
                foreach (var dialog in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal && !(f is FrmLogin) && !(f is Library.FormLibrary.FrmProgressDialog)).ToList())
                {
                    dialog.Close();
                }
            };
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                var signIn = Application.OpenForms.OfType<FrmLogin>().FirstOrDefault(f => f.Visible);
                if (signIn != null)
                {
                    Named<TextBox>(signIn, "txtUser").Text = user;
                    Named<TextBox>(signIn, "txtPassword").Text = "pw";
                    Named<Button>(signIn, "btnOK").PerformClick();
                    return;
                }
                var main = Application.OpenForms.OfType<FrmMain>().FirstOrDefault(f => f.Visible);
                if (main == null || busy) return;
                busy = true;
                timer.Stop();
                try
                {
                    var notes = (Control)main.ShowScreen("Note.Modules.ListPanel");
                    var dates = Named<TreeView>(Descendants(notes).OfType<CtrlDateBrowser>().Single(), "tvDates");
                    var today = DateTime.Today;
                    var week = Expand(Expand(Expand(dates.Nodes.Cast<TreeNode>().Last(), today.Year.ToString()), today.ToString("MMMM")),
                        today.AddDays(-(int)today.DayOfWeek).ToString("d") + " - " + today.AddDays(6 - (int)today.DayOfWeek).ToString("d"));
                    foreach (var day in new[] { today, today.AddDays(today.DayOfWeek == DayOfWeek.Saturday ? -1 : 1) })
                    {
                        dates.SelectedNode = Expand(week, day.ToString("ddd d"));
                        chosenDays.Add(ItemList.Note.DateValue.From);
                    }
                    main.ShowScreen(ModuleInfo.CalendarModule);
                    var calendar = Descendants(main).OfType<CtrlCalendar>().Single();
                    stored = calendar.SchedulerStorage.Appointments.Items.Select(a => a.Subject).ToList();
                    shown = calendar.SchedulerControl.GetAppointments(start.ToLocalTime().Date, start.ToLocalTime().Date.AddDays(1)).Select(a => a.Subject).ToList();
                }
                finally
                {
                    main.Close();
                }
            };
            closer.Start();
            timer.Start();

            Program.Main(new[] { "--Server", server.Client.BaseAddress.ToString() });
            timer.Dispose();
            closer.Dispose();

            Assert.Equal(new[] { DateTime.Today, DateTime.Today.AddDays(DateTime.Today.DayOfWeek == DayOfWeek.Saturday ? -1 : 1) }, chosenDays);
            Assert.Equal(new[] { subject }, stored);
            Assert.Contains(subject, shown);
        }
    }
}
