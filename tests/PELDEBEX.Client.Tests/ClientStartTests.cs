using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PELDEBEX.Client.Framework;
using PELDEBEX.ServerCluster.Server.Tests;
using Xunit;

namespace PELDEBEX.Client.Tests
{
    /// <summary>The client's start against the server host: the sign-in window, then the main window and its screens.</summary>
    [Collection("Server")]
    public class ClientStartTests
    {
        private readonly ServerFixture server;

        public ClientStartTests(ServerFixture server)
        {
            this.server = server;
        }

        private static T Named<T>(Control root, string name) where T : Control =>
            (T)root.Controls.Find(name, true).Single();

        [Fact]
        public void SignInRefusesAWrongPasswordThenOpensTheMainWindowWhoseScreensOpen()
        {
            var user = "client" + Guid.NewGuid().ToString("N").Substring(0, 8);
            server.Login(user);
            string refusal = null;
            var shown = new Dictionary<string, string>();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var login = Application.OpenForms.OfType<FrmLogin>().FirstOrDefault(f => f.Visible);
                if (login != null)
                {
                    Named<TextBox>(login, "txtUser").Text = user;
                    Named<TextBox>(login, "txtPassword").Text = "wrong";
                    Named<Button>(login, "btnOK").PerformClick();
                    refusal = Named<Label>(login, "lblMessage").Text;
                    Named<TextBox>(login, "txtPassword").Text = "pw";
                    Named<Button>(login, "btnOK").PerformClick();
                    return;
                }
                var main = Application.OpenForms.OfType<FrmMain>().FirstOrDefault(f => f.Visible);
                if (main == null) return;
                timer.Stop();
                var screens = Named<ListBox>(main, "lstScreens");
                var content = Named<System.Windows.Forms.Panel>(main, "contentArea");
                foreach (string name in screens.Items)
                {
                    screens.SelectedItem = name;
                    shown[name] = (content.Controls.Count > 0 ? content.Controls[0] as IModule : null)?.ModuleInfo.Name;
                }
                main.Close();
            };
            timer.Start();

            Program.Main(new[] { "--Server", server.Client.BaseAddress.ToString() });
            timer.Dispose();

            Assert.Equal("The username and password do not match system users.", refusal);
            Assert.IsType<FrmMain>(Global.Global.FrmMain);
            foreach (var name in new[] { "Note.Modules.ListPanel", "Note.Modules.LogPanel", "Task.Modules.LogPanel", "Ticket.Modules.LogPanel", "Waybill.Modules.LogPanel", "WordPressSite.Modules.CtrlMain" })
            {
                Assert.Equal(name, shown[name]);
            }
        }
    }
}
