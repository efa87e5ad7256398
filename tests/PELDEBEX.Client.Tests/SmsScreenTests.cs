using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;
using JalneLixSMS.Gateway;
using Newtonsoft.Json.Linq;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.Client.Framework.SMS;
using PELDEBEX.Client.Panel;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Server.Tests;
using PELDEBEX.Utils.Common;
using Xunit;

namespace PELDEBEX.Client.Tests
{
    /// <summary>
    /// The SMS screens from the client's start (behind the licence's SMS gate, which no licence opens here): a text
    /// written in the new-SMS form to a local number (completed by the server's SMS country code) reaches the
    /// provider's gateway, and the reply that arrives there shows in the conversation's list of texts.
    /// </summary>
    [Collection("Server")]
    public class SmsScreenTests
    {
        private readonly ServerFixture server;

        public SmsScreenTests(ServerFixture server)
        {
            this.server = server;
        }

        private static T Named<T>(Control root, string name) where T : Control => (T)root.Controls.Find(name, true).First();

        [Fact]
        public void ATextWrittenInTheNewSMSFormReachesTheGatewayAndTheReplyShowsInTheConversation()
        {
            var user = "sms" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var login = server.Login(user);
            var userId = Guid.Parse(login.Headers.GetValues(ContextHeader.COOKIE_USER).Single());
            var random = new Random();
            string number = "+1555" + random.Next(1000000, 9999999), customer = "+1555" + random.Next(1000000, 9999999);
            var context = server.Host.Context;
            var sent = new List<string>();
            var dialogs = new List<string>();
            IList<string> shown = null;
            using (var gateway = new Gateway("acct", "secret", number))
            {
                GlobalConfiguration.Configuration["JalneLixSMS:BaseUrl"] = gateway.Start(Loopback.FreePort());
                context.GetObject<IUserSMSNumberService>("UserSMSNumberServiceImpl").SaveOrUpdate(new UserSMSNumber { UserId = userId, SMSNumber = number }).Wait();
                context.GetObject<ISMSSettingService>().SaveOrUpdate(new SMSSetting { CurrentCountryCode = "1" }).Wait();
                var settings = context.GetObject<IJalneLixSMSSettingService>();
                settings.SaveOrUpdate(new JalneLixSMSSetting { AccessKey = "acct", AccessSecret = "secret" }).Wait();
                try
                {
                    context.GetObject<IJalneLixSMSInitService>().Init().Wait();
                    var step = 0;
                    var ticks = 0;
                    Control previewer = null;
                    var timer = new Timer { Interval = 200 };
                    timer.Tick += (s, e) =>
                    {
                        // A message box (a refusal or a failure) is noted and closed, so the test cannot hang on it.
                        foreach (var dialog in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal && !(f is FrmLogin)).ToList())
                        {
                            dialogs.Add(string.Join(" ", dialog.Controls.Cast<Control>().Select(c => c.Text)));
                            dialog.Close();
                        }
                        var signIn = Application.OpenForms.OfType<FrmLogin>().FirstOrDefault(f => f.Visible);
                        if (signIn != null)
                        {
                            Named<TextBox>(signIn, "txtUser").Text = user;
                            Named<TextBox>(signIn, "txtPassword").Text = "pw";
                            Named<Button>(signIn, "btnOK").PerformClick();
                            return;
                        }
                        var main = Application.OpenForms.OfType<FrmMain>().FirstOrDefault(f => f.Visible);
                        if (main == null) return;
                        if (++ticks > 300)
                        {
                            main.Close();
                            return;
                        }
                        if (step == 0)
                        {
                            step = 1;
                            Actions.PerformAction("SMS.Modules.Editor", Framework.SMS.Constants.NewSMS, main, new NewSMSFromEmptyEventArgs());
                            var form = Application.OpenForms.OfType<FrmNewSMS>().Single();
                            Named<Control>(form, "m_txtText").Text = customer.Substring(2);
                            Named<Control>(form, "m_memoSMSBody").Text = "Your order is ready";
                            Named<Button>(form, "m_btn_Ok").PerformClick();
                        }
                        else if (step == 1 && gateway.Sent.Count > 0
                                 && server.Call(login, HttpMethod.Get, "api/SMSMain?filter=" + ServerFixture.Filter("CustomerNumber", customer))["data"].Any())
                        {
                            // The reply is sent once the server has saved the conversation that the text began.
                            step = 2;
                            lock (gateway.Sent) sent.AddRange(gateway.Sent.Select(m => $"{m["SendFrom"]} {m["SendTo"]} {m["TextMessage"]}"));
                            gateway.Receive(customer, number, "Thanks, on my way");
                        }
                        else if (step == 2)
                        {
                            var list = server.Call(login, HttpMethod.Get, "api/SMSMain?filter=" + ServerFixture.Filter("CustomerNumber", customer));
                            var conversation = list["data"].FirstOrDefault(m => (string)m["lastMessageSummary"] == "Thanks, on my way");
                            if (conversation == null) return;
                            step = 3;
                            previewer = (Control)ModuleInfoCollection.InstanceOf()["SMS.Modules.Previewer"].CreateModule((object)false, false);
                            var host = new Form { Width = 600, Height = 600 };
                            previewer.Dock = DockStyle.Fill;
                            host.Controls.Add(previewer);
                            host.Show();
                            ((IModule)previewer).PerformAction("SetSMSMainId", this, new IdEventArgs((Guid)conversation["id"]));
                        }
                        else if (step == 3)
                        {
                            var texts = previewer.Controls.Find("m_ctrlSMSMessages", true).Single().Controls.Find(nameof(CtrlSMSDetail), true)
                                .Where(c => c.Parent != null).Select(c => c.Controls[0].Text).ToList();
                            if (texts.Count < 2) return;
                            shown = texts;
                            timer.Stop();
                            previewer.FindForm().Close();
                            main.Close();
                        }
                    };
                    timer.Start();

                    Program.Main(new[] { "--Server", server.Client.BaseAddress.ToString() });
                    timer.Dispose();
                }
                finally
                {
                    settings.Delete().Wait();
                    context.GetObject<IJalneLixSMSMessageEventService>().Stop().Wait();
                }
            }

            Assert.Empty(dialogs);
            Assert.Equal(new[] { $"{number} {customer} Your order is ready" }, sent);
            Assert.Equal(new[] { "Your order is ready", "Thanks, on my way" }, shown);
        }

        /// <summary>The part count that the SMS forms warn of: 160 GSM characters (153 a part beyond), 70 others (67 a part beyond).</summary>
        [Fact]
        public void ATextSplitsIntoPartsByItsAlphabet()
        {
            var parts = new TelnyxSMSService();
            Assert.Equal(1, parts.GetPartNum(new string('a', 160)));
            Assert.Equal(2, parts.GetPartNum(new string('a', 161)));
            Assert.Equal(2, parts.GetPartNum(new string('[', 81)));
            Assert.Equal(3, parts.GetPartNum(new string('a', 307)));
            Assert.Equal(1, parts.GetPartNum(new string('é', 70)));
            Assert.Equal(2, parts.GetPartNum(new string('é', 71)));
            Assert.Equal(0, parts.GetPartNum(null));
        }
    }
}
