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
    public class PreviewScreenTests
    {
        private readonly ServerFixture server;

        public PreviewScreenTests(ServerFixture server)
        {
            this.server = server;
        }

        private static IEnumerable<Control> Descendants(Control root) => root.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));

        [Fact]
        public void TaskTicketAndWaybillListsShowRecordsMadeThroughTheApiAndPreviewTheFocusedOne()
        {
            var user = "pre" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var login = server.Login(user);
            var number = new Random().Next(100000, 900000);
            var status = ((JArray)server.Call(login, HttpMethod.Get, "api/TaskStatus?pageSize=10")["data"]).First(s => !(bool)s["isCompleted"]);
            var screens = new Dictionary<string, string[]>
            {
                ["Task.Modules.ListPanel"] = new[] { "Call " + user, "Visit " + user },
                ["Ticket.Modules.ListPanel"] = new[] { "Printer " + user, "Screen " + user },
                ["Waybill.Modules.ListPanel"] = new[] { number.ToString(), (number + 1).ToString() },
            };
            var ticketStatus = server.Host.Context.GetObject<PELDEBEX.ServerCluster.Module.ITicketStatusDao>("TicketStatusDao").Save(new PELDEBEX.ServerCluster.Module.TicketStatus { Name = "Open " + user });
            // The lists show the records linked to the company that the navigator chooses, of all dates.
            var company = (string)server.Call(login, HttpMethod.Post, "api/Company", $"{{\"Name\":\"Co {user}\"}}")["id"];
            void Link(string itemType, IEnumerable<JObject> made) => server.Call(login, HttpMethod.Post, "api/Service/IRelationService/Save",
                new JArray(new JObject { ["EntityType"] = "Company", ["Id"] = company }, itemType, new JArray(made.Select(m => m["id"]))).ToString());
            Link("Task", screens["Task.Modules.ListPanel"].Select(subject =>
                server.Call(login, HttpMethod.Post, "api/Task", new JObject { ["Subject"] = subject, ["Status"] = status, ["StartDate"] = DateTime.Today, ["EndDate"] = DateTime.Today.AddDays(1) }.ToString())).ToList());
            Link("Ticket", screens["Ticket.Modules.ListPanel"].Select(subject => server.Call(login, HttpMethod.Post, "api/Ticket", new JObject { ["Subject"] = subject, ["Status"] = new JObject { ["Id"] = ticketStatus.Id } }.ToString())).ToList());
            Link("Waybill", screens["Waybill.Modules.ListPanel"].Select(waybill => server.Call(login, HttpMethod.Post, "api/Waybill", new JObject { ["WaybillNumber"] = int.Parse(waybill) }.ToString())).ToList());
            foreach (var list in new[] { Config.ItemList.Task, Config.ItemList.Ticket, Config.ItemList.Waybill })
                list.DateValue = new Config.DateValue(Config.DateRangeType.AllDates);

            var listed = new Dictionary<string, bool>();
            var previewed = new Dictionary<string, bool>();
            var errors = new List<string>();
            var pending = new Queue<string>(screens.Keys);
            Control opened = null;
            var watch = Stopwatch.StartNew();
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                if (Application.OpenForms.OfType<PELDEBEX.Library.FormLibrary.FrmMessageBox>().FirstOrDefault() is Form box)
                {
                    errors.Add(string.Join(" ", Descendants(box).Select(c => c.Text)));
                    box.Close();
                    return;
                }
                var main = Application.OpenForms.OfType<FrmMain>().FirstOrDefault(f => f.Visible);
                if (watch.Elapsed > TimeSpan.FromSeconds(60) || main != null && opened == null && pending.Count == 0)
                {
                    timer.Stop();
                    foreach (var form in Application.OpenForms.Cast<Form>().ToList()) form.Close();
                    return;
                }
                if (Application.OpenForms.OfType<FrmLogin>().FirstOrDefault(f => f.Visible) is FrmLogin signIn)
                {
                    signIn.Controls.Find("txtUser", true).Single().Text = user;
                    signIn.Controls.Find("txtPassword", true).Single().Text = "pw";
                    ((Button)signIn.Controls.Find("btnOK", true).Single()).PerformClick();
                    return;
                }
                if (main == null) return;
                if (opened == null)
                {
                    opened = (Control)main.ShowScreen(pending.Peek());
                    var navigator = Descendants(main).OfType<PELDEBEX.Client.Framework.Main.BusinessPanel.CtrlBusinessPanel>().Single();
                    navigator.ShowEntities(PELDEBEX.ServerCluster.Object.EntityType.Company);
                    Descendants((Control)navigator.EntityList.LeftPanel).OfType<ListView>().First().Items.Cast<ListViewItem>().Single(i => i.Text == "Co " + user).Selected = true;
                    watch.Restart();
                    return;
                }
                var names = screens[pending.Peek()];
                var grid = Descendants(opened).OfType<DataGridView>().FirstOrDefault(g => g.Rows.Count > 0);
                var row = grid?.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => r.Cells.Cast<DataGridViewCell>().Any(c => $"{c.FormattedValue}" == names[1]));
                if (row == null) return;
                listed[pending.Peek()] = grid.Rows.Cast<DataGridViewRow>().Any(r => r.Cells.Cast<DataGridViewCell>().Any(c => $"{c.FormattedValue}" == names[0]));
                if (grid.CurrentCell?.RowIndex != row.Index)
                    grid.CurrentCell = row.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                if (Descendants(opened).Where(c => !(c is DataGridView)).Any(c => $"{c.Text}".Contains(names[1])))
                {
                    previewed[pending.Dequeue()] = true;
                    opened = null;
                }
            };
            timer.Start();

            Program.Main(new[] { "--Server", server.Client.BaseAddress.ToString() });
            timer.Dispose();

            Assert.Empty(errors);
            Assert.Equal(screens.Keys, listed.Where(p => p.Value).Select(p => p.Key));
            Assert.Equal(screens.Keys, previewed.Keys);
        }
    }
}
