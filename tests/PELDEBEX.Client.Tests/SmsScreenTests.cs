using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Windows.Forms;
using JalneLixSMS.Gateway;
using Newtonsoft.Json.Linq;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Calendar.Main;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.Client.Framework.SMS;
using PELDEBEX.Client.Panel;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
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
    public class SmsScreenTests : ClientRun
    {
        public SmsScreenTests(ServerFixture server) : base(server)
        {
        }

        private readonly List<string> dialogs = new List<string>();

        /// <summary>
        /// Sets the provider's gateway up with the user's sending number, signs the user in through the client's start
        /// and, once the main window shows, runs the step on each tick until it returns true (or 60 s pass). Message
        /// boxes are noted in dialogs.
        /// </summary>
        private void Run(string user, HttpResponseMessage login, string number, Func<Gateway, FrmMain, bool> step)
        {
            var userId = Guid.Parse(login.Headers.GetValues(ContextHeader.COOKIE_USER).Single());
            var context = server.Host.Context;
            using (var gateway = new Gateway("acct", "secret", number))
            {
                // The server's own settings: a client start in this process puts its settings in GlobalConfiguration.
                context.GetObject<Microsoft.Extensions.Configuration.IConfiguration>()["JalneLixSMS:BaseUrl"] = gateway.Start(Loopback.FreePort());
                context.GetObject<IUserSMSNumberService>("UserSMSNumberServiceImpl").SaveOrUpdate(new UserSMSNumber { UserId = userId, SMSNumber = number }).Wait();
                context.GetObject<ISMSSettingService>().SaveOrUpdate(new SMSSetting { CurrentCountryCode = "1" }).Wait();
                var settings = context.GetObject<IJalneLixSMSSettingService>();
                settings.SaveOrUpdate(new JalneLixSMSSetting { AccessKey = "acct", AccessSecret = "secret" }).Wait();
                try
                {
                    context.GetObject<IJalneLixSMSInitService>().Init().Wait();
                    Run(user, main => step(gateway, main), boxes: dialogs);
                }
                finally
                {
                    settings.Delete().Wait();
                    context.GetObject<IJalneLixSMSMessageEventService>().Stop().Wait();
                }
            }
        }

        private static string Sent(Gateway gateway)
        {
            lock (gateway.Sent) return string.Join("\n", gateway.Sent.Select(m => $"{m["SendFrom"]} {m["SendTo"]} {m["TextMessage"]}").OrderBy(m => m));
        }

        [Fact]
        public void ATextWrittenInTheNewSMSFormReachesTheGatewayAndTheReplyShowsInTheConversation()
        {
            var user = "sms" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var login = server.Login(user);
            var random = new Random();
            string number = "+1555" + random.Next(1000000, 9999999), customer = "+1555" + random.Next(1000000, 9999999);
            string sent = null;
            IList<string> shown = null;
            var step = 0;
            Control previewer = null;
            var replyAfter = DateTime.MaxValue;

            Run(user, login, number, (gateway, main) =>
            {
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
                    // The reply is sent once the server has saved the conversation that the text began, and in a later
                    // second than the text: the conversation lists its texts by their time, which the database keeps to
                    // the second, so two texts of one second may list either way.
                    if (replyAfter == DateTime.MaxValue) replyAfter = DateTime.UtcNow.AddSeconds(1.5);
                    if (DateTime.UtcNow < replyAfter) return false;
                    step = 2;
                    sent = Sent(gateway);
                    gateway.Receive(customer, number, "Thanks, on my way");
                }
                else if (step == 2)
                {
                    var list = server.Call(login, HttpMethod.Get, "api/SMSMain?filter=" + ServerFixture.Filter("CustomerNumber", customer));
                    var conversation = list["data"].FirstOrDefault(m => (string)m["lastMessageSummary"] == "Thanks, on my way");
                    if (conversation == null) return false;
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
                    if (texts.Count < 2) return false;
                    shown = texts;
                    previewer.FindForm().Close();
                    return true;
                }
                return false;
            });

            Assert.Empty(dialogs);
            Assert.Equal($"{number} {customer} Your order is ready", sent);
            Assert.Equal(new[] { "Your order is ready", "Thanks, on my way" }, shown);
        }

        /// <summary>
        /// A bulk text to a category (action NewBulkSMSFromCategory, for its contacts): the type dialog, the tag and
        /// value wizard and the new-SMS form with the tag filled per contact send one text to each contact of the
        /// category that has a number for texts, and none to a contact outside it.
        /// </summary>
        [Fact]
        public void ABulkTextToACategoryReachesEachOfItsContactsWithTheirNames()
        {
            var user = "bulk" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var login = server.Login(user);
            var random = new Random();
            var number = "+1555" + random.Next(1000000, 9999999);
            var locals = Enumerable.Range(0, 3).Select(i => random.Next(1000000, 9999999).ToString()).ToList();
            var step = 0;
            string sent = null, to = null;

            Run(user, login, number, (gateway, main) =>
            {
                if (step == 0)
                {
                    step = 1;
                    var db = ServerProvider.Server;
                    var category = db.Invoke<Category>(typeof(ICategoryDao).FullName, "Save", new Category { Name = user, Path = user });
                    var contacts = new[] { "Ann", "Bob", "Cy" }.Select((name, i) => db.Invoke<ServerCluster.Client.ContactLong>("PELDEBEX.ServerCluster.Client.IContactService", "Save", new ServerCluster.Client.ContactLong
                    {
                        Contact = new ServerCluster.Entity.Contact { FirstName = name, LastName = user },
                        PhoneNumbers = { new PhoneNumber("1", "555", locals[i], "") { IsSupportSMS = true, IsDefault = true } }
                    }, false).Contact.Id).ToList();
                    foreach (var contact in contacts.Take(2))
                        EntityRelationDB.Insert(user, new EntityRelationItem(EntityType.Category, category.Id, EntityType.Contact, contact, EntityRelationType.CategoryOf));
                    main.BeginInvoke(new System.Action(() => Actions.PerformAction("SMS.Modules.Editor", Framework.SMS.Constants.NewBulkSMSFromCategory, main,
                        new NewBulkSMSFromCategoryEventArgs(new IEntityItem[] { new CategoryItem(category.Id, user) }))));
                }
                else if (Application.OpenForms.OfType<FrmBulkType>().FirstOrDefault(f => f.Visible) is FrmBulkType type)
                {
                    Named<Button>(type, "btnOK").PerformClick();
                }
                else if (Application.OpenForms.OfType<FrmBulkSMS>().FirstOrDefault(f => f.Visible) is FrmBulkSMS wizard)
                {
                    // Next to the value page, then Finish.
                    var control = Named<DevExpress.XtraWizard.WizardControl>(wizard, "wizardControl1");
                    control.Controls.Cast<Control>().SelectMany(c => c.Controls.OfType<Button>())
                        .First(b => b.Text != control.PreviousText && b.Text != control.CancelText).PerformClick();
                }
                else if (step == 1 && Application.OpenForms.OfType<FrmNewSMS>().FirstOrDefault(f => f.Visible) is FrmNewSMS form)
                {
                    step = 2;
                    to = Named<Label>(form, "lblMobileNo").Text;
                    Named<Control>(form, "m_memoSMSBody").Text = "Hi {Name}, we moved";
                    Named<Button>(form, "m_btn_Ok").PerformClick();
                }
                else if (step == 2 && gateway.Sent.Count >= 2 && dialogs.Count > 0)
                {
                    sent = Sent(gateway);
                    return true;
                }
                return false;
            });

            Assert.True(dialogs.Count == 1 && dialogs[0].Trim().StartsWith("SendMultipleSuccessMessage"), string.Join("\n", dialogs));
            // The form's recipient row names the category's contacts, whom the text goes to.
            Assert.Contains("Ann " + user, to);
            Assert.Contains("Bob " + user, to);
            Assert.Equal(string.Join("\n", new[] { $"{number} +1555{locals[0]} Hi Ann {user}, we moved", $"{number} +1555{locals[1]} Hi Bob {user}, we moved" }.OrderBy(m => m)), sent);
        }

        /// <summary>
        /// The calendar's right-click entry "send SMS to" the chosen appointment's contact, which the calendar adds behind the
        /// licence's SMS gate: the test begins behind it, with the entry built as the calendar builds it for the contact and
        /// its numbers, and clicks it. The new-SMS form opens addressed to the contact's number.
        /// </summary>
        [Fact]
        public void TheCalendarsSendSMSEntryOpensTheNewSMSFormForTheAppointmentsContact()
        {
            var user = "smscal" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var login = server.Login(user);
            var random = new Random();
            string number = "+1555" + random.Next(1000000, 9999999), local = random.Next(1000000, 9999999).ToString();
            CtrlCalendar calendar = null;
            List<string> to = null;
            Func<string, object[], object> call = (name, args) => typeof(CtrlCalendar).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).Invoke(calendar, args);

            Run(user, login, number, (gateway, main) =>
            {
                if (calendar == null)
                {
                    var db = ServerProvider.Server;
                    var contact = db.Invoke<ServerCluster.Client.ContactLong>("PELDEBEX.ServerCluster.Client.IContactService", "Save", new ServerCluster.Client.ContactLong
                    {
                        Contact = new ServerCluster.Entity.Contact { FirstName = "Dana", LastName = user },
                        PhoneNumbers = { new PhoneNumber("1", "555", local, "") { Label = "Mobile:", IsSupportSMS = true, IsDefault = true } }
                    }, false).Contact.Id;
                    var start = DateTime.UtcNow.AddHours(2);
                    db.CalendarDB.Insert(new ServerCluster.Calendar.CalendarLong
                    {
                        Calendar = new ServerCluster.Calendar.Calendar { Subject = "Visit " + user, StartTime = start, EndTime = start.AddHours(1) },
                        ItemRelations = { new ServerCluster.Relation.ItemRelation { LeftType = EntityType.Contact, LeftId = contact } }
                    });
                    main.ShowScreen(ModuleInfo.CalendarModule);
                    calendar = Descendants(main).OfType<CtrlCalendar>().Single();
                }
                else if (Application.OpenForms.OfType<FrmNewSMS>().FirstOrDefault(f => f.Visible) is FrmNewSMS form)
                {
                    to = Named<DevExpress.XtraEditors.ComboBoxEdit>(form, "m_cbbEntityItems").Properties.Items.Cast<ValueWithDisplayName>().Select(n => n.Value).ToList();
                    form.Close();
                    return true;
                }
                else if (calendar.SchedulerControl.SelectedAppointments.Count == 0
                         && calendar.SchedulerStorage.Appointments.Items.FirstOrDefault(a => a.Subject == "Visit " + user) is DevExpress.XtraScheduler.Appointment appointment)
                {
                    calendar.SchedulerControl.SelectedAppointments.Add(appointment);
                    var contact = (ContactItem)call("GetAssociatedContactItem", new object[0]);
                    var entry = new DevExpress.XtraScheduler.SchedulerMenuItem { Tag = new NewSMSFromEntityItemEventArgs(contact, (IList<PhoneNumber>)call("LoadPhoneNumbers", new object[] { contact.Id })) };
                    call("ApplySMS", new object[] { entry, EventArgs.Empty });
                }
                return false;
            });

            Assert.Empty(dialogs);
            Assert.Equal(new[] { "+1555" + local }, to);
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
