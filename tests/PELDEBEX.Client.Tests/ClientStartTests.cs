using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;
using PELDEBEX.Client.Framework;
using PELDEBEX.ServerCluster.Server.Tests;
using Xunit;

namespace PELDEBEX.Client.Tests
{
    /// <summary>The client's start against the server host: the sign-in window, then the main window, its screens,
    /// a ticket's editor and the background window.</summary>
    [Collection("Server")]
    public class ClientStartTests : ClientRun
    {
        public ClientStartTests(ServerFixture server) : base(server)
        {
        }

        /// <summary>From the start: the ticket log's Edit opens a ticket (made through the API, with no category) in its editor,
        /// whose Apply, inside the window, saves the subject typed in.</summary>
        [Fact]
        public void ATicketsSubjectEditedInItsEditorIsSavedWithItsApplyButton()
        {
            var user = "ticket" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var login = server.Login(user);
            var status = server.Host.Context.GetObject<ServerCluster.Module.ITicketStatusDao>("TicketStatusDao").Save(new ServerCluster.Module.TicketStatus { Name = "Open " + user });
            var ticket = (string)server.Call(login, HttpMethod.Post, "api/Ticket", $"{{\"Subject\":\"Printer {user}\",\"Status\":{{\"Id\":\"{status.Id}\"}}}}")["id"];
            string saved = null;
            var applyInside = false;
            var step = 0;
            Run(user, main =>
            {
                var editor = Application.OpenForms.OfType<Panel.FrmTicket>().FirstOrDefault(f => f.Visible);
                var log = Named<System.Windows.Forms.Panel>(main, "contentArea");
                var row = Descendants(log).OfType<DataGridView>().SelectMany(g => g.Rows.Cast<DataGridViewRow>()).FirstOrDefault(r => r.DataBoundItem?.ToString() == "Printer " + user);
                if (step == 0)
                {
                    Named<ListBox>(main, "lstScreens").SelectedItem = "Ticket.Modules.LogPanel";
                    step++;
                }
                else if (step == 1 && row != null)
                {
                    row.DataGridView.CurrentCell = row.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                    main.BeginInvoke(new MethodInvoker(Descendants(log).OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).First(i => i.Text == "MsgEdit").PerformClick));
                    step++;
                }
                else if (step == 2 && editor != null)
                {
                    var apply = Named<Button>(editor, "m_btnApply");
                    applyInside = editor.ClientRectangle.Contains(apply.Bounds);
                    Descendants(editor).OfType<DevExpress.XtraEditors.TextEdit>().First(t => t.Text == "Printer " + user).Text = "Scanner " + user;
                    main.BeginInvoke(new MethodInvoker(apply.PerformClick));
                    step++;
                }
                else if (step == 3 && !editor.Text.EndsWith("*"))
                {
                    saved = (string)server.Call(login, HttpMethod.Get, "api/Ticket/" + ticket)["subject"];
                    step++;
                }
                return step == 4;
            });

            Assert.True(applyInside);
            Assert.Equal("Scanner " + user, saved);
        }

        [Fact]
        public void SignInRefusesAWrongPasswordThenTheMainWindowOpensTheScreensAndTheBackgroundWindow()
        {
            var user = "client" + Guid.NewGuid().ToString("N");
            server.Login(user);
            string refusal = null;
            var shown = new Dictionary<string, string>();
            var opened = new List<string>();
            var dialogs = Run(user, main =>
            {
                var screens = Named<ListBox>(main, "lstScreens");
                var content = Named<System.Windows.Forms.Panel>(main, "contentArea");
                foreach (string name in screens.Items)
                {
                    screens.SelectedItem = name;
                    // A screen that does not open (see the README) leaves the area empty.
                    shown[name] = (content.Controls.Cast<Control>().FirstOrDefault() as IModule)?.ModuleInfo.Name;
                }
                main.MainMenuStrip.Items[0].PerformClick();
                opened.AddRange(Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name));
                return true;
            }, signIn: signIn =>
            {
                SignIn(signIn, user, "wrong");
                refusal = Named<Label>(signIn, "lblMessage").Text;
                SignIn(signIn, user, "pw");
            });
            // The background manager's closing flush shows its progress window on a thread of its own after the client has
            // closed: it is let come and go before the forms left here are disposed (the next start hung on it now and then).
            bool Flushing() => Application.OpenForms.Cast<Form>().Any(f => f.InvokeRequired);
            System.Threading.SpinWait.SpinUntil(Flushing, 5000);
            System.Threading.SpinWait.SpinUntil(() => !Flushing(), 15000);
            Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired).ToList().ForEach(f => f.Dispose());

            Assert.Equal("The username and password do not match system users.", refusal);
            Assert.IsType<FrmMain>(Global.Global.FrmMain);
            // The module globals loaded their lists and settings from the server at the start.
            Assert.True(ServerCluster.Module.NoteGlobal.NoteSettings.NewNoteOnTop);
            Assert.NotNull(ServerCluster.Module.TaskGlobal.TaskMetas);
            Assert.NotNull(ServerCluster.Module.PhoneGlobal.PhoneStages);
            Assert.NotNull(Panel.OpportunityGlobal.OpportunityStages);
            Assert.NotNull(Panel.OpportunityGlobal.CustomFieldsTabName);
            foreach (var name in new[] { "Note.Modules.ListPanel", "Note.Modules.LogPanel", "Roster.Modules.LogPanel", "Task.Modules.ListPanel", "Task.Modules.LogPanel", "Ticket.Modules.ListPanel", "Ticket.Modules.LogPanel", "Waybill.Modules.LogPanel", "Accounting.Modules.LogPanel", "WordPressSite.Modules.CtrlMain" })
            {
                Assert.Equal(name, shown[name]);
            }
            Assert.Contains("ItemTreeForm", opened);
            Assert.Empty(dialogs);
        }
    }
}
