using System;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.Client.Panel;
using PELDEBEX.ServerCluster.Server.Tests;
using Xunit;

namespace PELDEBEX.Client.Tests
{
    /// <summary>
    /// The roster screens from the client's start, on a roster of two contacts made through the API: the list panel
    /// opens with its previewer, and the roster access object lists the roster and reads its members.
    /// </summary>
    [Collection("Server")]
    public class RosterScreenTests
    {
        private readonly ServerFixture server;

        public RosterScreenTests(ServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void RosterListOpensOnARosterOfContactsMadeThroughTheApi()
        {
            var user = "roster" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var login = server.Login(user);
            var contacts = new[] { "Ann", "Bob" }.Select(name => (string)server.Call(login, HttpMethod.Post, "api/Contact", $"{{\"firstName\":\"{name}\"}}")["id"]);
            var roster = server.Call(login, HttpMethod.Post, "api/Service/IRosterService/CreateContactRoster",
                $"[\"Fair {user}\", [\"{string.Join("\",\"", contacts)}\"], null, {{}}]");
            var rosterId = Guid.Parse((string)roster["id"]);

            IModule opened = null;
            var stage = 0;
            var watch = Stopwatch.StartNew();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var main = Application.OpenForms.OfType<FrmMain>().FirstOrDefault(f => f.Visible);
                if (watch.Elapsed > TimeSpan.FromSeconds(20))
                {
                    timer.Stop();
                    foreach (var form in Application.OpenForms.Cast<Form>().ToList()) form.Close();
                }
                else if (stage == 0 && Application.OpenForms.OfType<FrmLogin>().FirstOrDefault(f => f.Visible) is FrmLogin signIn)
                {
                    signIn.Controls.Find("txtUser", true).Single().Text = user;
                    signIn.Controls.Find("txtPassword", true).Single().Text = "pw";
                    ((Button)signIn.Controls.Find("btnOK", true).Single()).PerformClick();
                    stage = 1;
                }
                else if (stage == 1 && main != null)
                {
                    opened = main.ShowScreen("Roster.Modules.ListPanel");
                    stage = 2;
                }
                else if (stage == 2)
                {
                    timer.Stop();
                    main.Close();
                }
            };
            timer.Start();

            Program.Main(new[] { "--Server", server.Client.BaseAddress.ToString() });
            timer.Dispose();

            Assert.IsType<CtrlRosterList>(opened);
            Assert.Contains(ServerProvider.Server.RosterDB.LoadAll_().Data, row => row.Id == rosterId && row.Name == "Fair " + user);
            Assert.Equal(new[] { "Ann", "Bob" }, ServerProvider.Server.RosterDB.Get(rosterId).Members.Select(member => member.FirstName).OrderBy(name => name));
        }
    }
}


