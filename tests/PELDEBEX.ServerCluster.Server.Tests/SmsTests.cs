/*
 * Tests the SMS part of the server: REST round trips for templates, user numbers, conversation
 * links and texts, a conversation carrying its links and shares, inbound texts from a local test
 * gateway, and the default-user rules for a shared number. Most REST cases go through one helper,
 * which signs in the per-instance user, creates two items and checks read, filtered list, update
 * and delete on the first. The inbound test wires settings and a gateway base URL into the host
 * and then polls with ServerFixture.Until until the server has stored what the gateway handed
 * over. The last test calls the number service directly, without HTTP.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using JalneLixSMS.Gateway;
using Newtonsoft.Json.Linq;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.Utils.Common;
using Xunit;

namespace PELDEBEX.ServerCluster.Server.Tests
{
    [Collection("Server")]
    public class SmsTests
    {
        private readonly ServerFixture _server;
        /// <summary>
        /// A random suffix per test instance keeps signed-in users and filtered rows, such as
        /// CustomerNumber, apart across tests.
        /// </summary>
        private readonly string _name = "sms" + Guid.NewGuid().ToString("N");

        public SmsTests(ServerFixture server)
        {
            _server = server;
        }

        /// <summary>
        /// Two items made, the first read, listed by a filter on one of its fields, changed, read again and deleted; an
        /// unknown id is not found.
        /// </summary>
        private void CreateGetUpdateDelete(string controller, string first, string second, string field, string value, string listedBy = "Id")
        {
            var login = _server.Login(_name);
            var item = _server.Call(login, HttpMethod.Post, "api/" + controller, first);
            // The second item must receive a different id, and its own field values are what the
            // filtered list below has to leave out.
            Assert.NotEqual((string)item["id"], (string)_server.Call(login, HttpMethod.Post, "api/" + controller, second)["id"]);
            var uri = $"api/{controller}/{item["id"]}";

            var read = _server.Call(login, HttpMethod.Get, uri);
            // GetValue ignores case because listedBy is given in PascalCase ("Id", "SMSMainId")
            // while response keys are camelCase.
            var list = _server.Call(login, HttpMethod.Get, $"api/{controller}?filter=" + ServerFixture.Filter(listedBy, item.GetValue(listedBy, StringComparison.OrdinalIgnoreCase)));
            // Single proves the filter matched only the first item; for SMSDetail each item has
            // its own random smsMainId, so only one row matches.
            Assert.Equal((string)item["id"], (string)list["data"].Single()["id"]);
            // The field is changed on the copy that was read, so the PUT carries every other field
            // exactly as the server returned it.
            read[field] = value;
            _server.Call(login, HttpMethod.Put, uri, read.ToString());
            Assert.Equal(value, (string)_server.Call(login, HttpMethod.Get, uri)[field]);
            // A random id must give 404, checked with Signed because Call's handling of a non-200
            // status is not relied on here.
            Assert.Equal(HttpStatusCode.NotFound, _server.Signed(HttpMethod.Get, $"api/{controller}/{Guid.NewGuid()}", login).StatusCode);

            _server.Call(login, HttpMethod.Delete, uri);
            Assert.Equal(HttpStatusCode.NotFound, _server.Signed(HttpMethod.Get, uri, login).StatusCode);
        }

        [Fact]
        public void MessageTemplates() =>
            CreateGetUpdateDelete("MessageTemplate", "{\"name\":\"Hello\",\"body\":\"Hi {Name}\"}", "{\"name\":\"Bye\",\"orderIndex\":1}", "body", "Hello {Name}");

        [Fact]
        public void UsersSendingNumbers() =>
            CreateGetUpdateDelete("UserSMSNumber", $"{{\"userId\":\"{Guid.NewGuid()}\",\"smsNumber\":\"+15550100\"}}", $"{{\"userId\":\"{Guid.NewGuid()}\",\"smsNumber\":\"+15550101\"}}", "smsNumber", "+15550102");

        [Fact]
        public void ConversationLinksToCompaniesAndContacts()
        {
            CreateGetUpdateDelete("SMSToCompany", $"{{\"smsId\":\"{Guid.NewGuid()}\",\"companyId\":\"{Guid.NewGuid()}\"}}", $"{{\"smsId\":\"{Guid.NewGuid()}\",\"companyId\":\"{Guid.NewGuid()}\"}}", "companyId", Guid.NewGuid().ToString());
            CreateGetUpdateDelete("SMSToContact", $"{{\"smsId\":\"{Guid.NewGuid()}\",\"contactId\":\"{Guid.NewGuid()}\"}}", $"{{\"smsId\":\"{Guid.NewGuid()}\",\"contactId\":\"{Guid.NewGuid()}\"}}", "contactId", Guid.NewGuid().ToString());
        }

        [Fact]
        public void ConversationTexts() =>
            CreateGetUpdateDelete("SMSDetail", $"{{\"smsMainId\":\"{Guid.NewGuid()}\",\"body\":\"Hi\",\"isIncoming\":true}}", $"{{\"smsMainId\":\"{Guid.NewGuid()}\",\"body\":\"Yo\"}}", "body", "Hi again", "SMSMainId");

        [Fact]
        public void AConversationWithItsLinksSharesAndTexts()
        {
            var login = _server.Login(_name);
            string contact = Guid.NewGuid().ToString(), company = Guid.NewGuid().ToString(), user = Guid.NewGuid().ToString();
            // CustomerNumber is set to _name so that the filter below finds only this
            // conversation.
            var id = (string)_server.Call(login, HttpMethod.Post, "api/SMSMain", $"{{\"smsNumber\":\"+15550100\",\"customerNumber\":\"{_name}\"," +
                $"\"contactIds\":[\"{contact}\"],\"companyIds\":[\"{company}\"],\"sharedToUsers\":[\"{user}\"]}}")["id"];
            // A text is attached to the conversation so that deleting the conversation can be
            // checked to remove it too.
            var text = (string)_server.Call(login, HttpMethod.Post, "api/SMSDetail", $"{{\"smsMainId\":\"{id}\",\"body\":\"Hi\",\"isIncoming\":true}}")["id"];
            var uri = "api/SMSMain/" + id;

            var list = _server.Call(login, HttpMethod.Get, "api/SMSMain?filter=" + ServerFixture.Filter("CustomerNumber", _name));
            Assert.Equal(id, (string)list["data"].Single()["id"]);
            var read = _server.Call(login, HttpMethod.Get, uri);
            // The read must return the single contact, company and shared user in those three
            // lists, compared in that order.
            Assert.Equal(new[] { contact, company, user }, new[] { read["contactIds"][0], read["companyIds"][0], read["sharedToUsers"][0] }.Select(m => (string)m));
            // Sending an empty sharedToUsers array must clear the share, and the later
            // Assert.Empty checks that it did.
            read["sharedToUsers"] = new JArray();
            read["lastMessageSummary"] = "Hi";
            _server.Call(login, HttpMethod.Put, uri, read.ToString());
            read = _server.Call(login, HttpMethod.Get, uri);
            Assert.Empty(read["sharedToUsers"]);
            Assert.Equal("Hi", (string)read["lastMessageSummary"]);

            _server.Call(login, HttpMethod.Delete, uri);
            Assert.Equal(HttpStatusCode.NotFound, _server.Signed(HttpMethod.Get, uri, login).StatusCode);
            // Deleting the conversation must also remove its texts and, as the DAO query shows,
            // its contact links.
            Assert.Equal(HttpStatusCode.NotFound, _server.Signed(HttpMethod.Get, "api/SMSDetail/" + text, login).StatusCode);
            Assert.False(_server.Host.Context.GetObject<ISMSToContactDao>("SMSToContactDao").GetQuery().Any(m => m.SMSId == Guid.Parse(id)));
        }

        [Fact]
        public void TextsThatArriveAtAUsersNumberBecomeItsConversations()
        {
            var login = _server.Login(_name);
            // The caller's id comes from the COOKIE_USER header of the login response.
            var user = Guid.Parse(login.Headers.GetValues(ContextHeader.COOKIE_USER).Single());
            var random = new Random();
            // Random seven-digit local parts give a user's number and a customer number that other
            // runs are unlikely to have stored.
            string number = "+1555" + random.Next(1000000, 9999999), customer = "+1555" + random.Next(1000000, 9999999);
            var context = _server.Host.Context;
            // The contact is saved on a pool task after ContextHeader.Begin and AddHeader name
            // user as the caller, and it is owned by that user.
            var contact = System.Threading.Tasks.Task.Run(() =>
            {
                ContextHeader.Begin();
                ContextHeader.AddHeader(ContextHeader.UserIdHeaderName, user);
                return context.GetObject<IContactDao>("ContactDao").Save(new Contact { FirstName = "Kim", LastName = "Lee", OwnerId = user });
            }).Result;
            // The customer number is split with "1" as the default country code and linked to the
            // contact; this link is what gives the conversation "Kim Lee" and its contact id.
            var (countryCode, areaCode, localNumber, extension) = PhoneNumberUtil.Parse(customer, "1");
            var phoneNumber = context.GetObject<IPhoneNumberDao>("PhoneNumberDao").Save(new PhoneNumber(countryCode, areaCode, localNumber, extension));
            context.GetObject<IPropertyRelationDao>("PropertyRelationDao").Save(new PropertyRelation(EntityType.Contact, contact.Id, PropertyType.PhoneNumber, phoneNumber.Id));
            var port = Loopback.FreePort();
            using (var gateway = new Gateway("acct", "secret", number, "+15550000"))
            {
                // Start returns the gateway's base URL, which is written into configuration so the
                // server's SMS client talks to this local gateway.
                GlobalConfiguration.Configuration["JalneLixSMS:BaseUrl"] = gateway.Start(port);
                // Both texts arrive before the server is connected; the second goes to
                // "+15550000", which no user owns.
                gateway.Receive(customer, number, "Are you open?");
                var unbound = gateway.Receive(customer, "+15550000", "To nobody's number");
                // The user's number, the country code and the gateway credentials are all saved
                // before Init, because Init starts the receiving side that uses them.
                context.GetObject<IUserSMSNumberService>("UserSMSNumberServiceImpl").SaveOrUpdate(new UserSMSNumber { UserId = user, SMSNumber = number }).Wait();
                context.GetObject<ISMSSettingService>().SaveOrUpdate(new SMSSetting { CurrentCountryCode = "1" }).Wait();
                var settings = context.GetObject<IJalneLixSMSSettingService>();
                settings.SaveOrUpdate(new JalneLixSMSSetting { AccessKey = "acct", AccessSecret = "secret" }).Wait();
                try
                {
                    context.GetObject<IJalneLixSMSInitService>().Init().Wait();
                    var conversations = context.GetObject<ISMSMainService>("SMSMainServiceImpl");
                    // Until keeps polling until the conversation for this number and customer
                    // exists.
                    var conversation = ServerFixture.Until(() => conversations.GetByCustomerNumber(number, customer).Result);
                    Assert.Equal(user, conversation.OwnerId);
                    // A conversation created from an incoming text starts unread, is owned by the
                    // number's user and takes its name and contact from the matching phone number.
                    Assert.False(conversation.IsRead);
                    Assert.Equal("Kim Lee", conversation.CustomerName);
                    Assert.Equal(contact.Id, conversation.ContactIds.Single());

                    gateway.Receive(customer, number, "Hello?");
                    // The lambda returns "" once the summary shows the new text, and null
                    // otherwise, so Until keeps polling.
                    ServerFixture.Until(() => (string)_server.Call(login, HttpMethod.Get, "api/SMSMain/" + conversation.Id)["lastMessageSummary"] == "Hello?" ? "" : null);
                    // The gateway is started again on the same port before the third text, and
                    // delivery of that text is then awaited the same way.
                    gateway.Start(port);
                    gateway.Receive(customer, number, "Still there?");
                    ServerFixture.Until(() => (string)_server.Call(login, HttpMethod.Get, "api/SMSMain/" + conversation.Id)["lastMessageSummary"] == "Still there?" ? "" : null);
                    // All three texts sent to the user's number, across both starts, end up as
                    // details of the one conversation.
                    Assert.Equal(3, context.GetObject<ISMSDetailDao>("SMSDetailDao").GetQuery().Count(m => m.SMSMainId == conversation.Id));
                    // The texts kept while no client was connected are deleted at the gateway once handed on.
                    ServerFixture.Until(() => context.GetObject<IJalneLixSMSFailedReceivedMessageService>().LoadAll().Result.Count == 0 ? "" : null);
                    // The text to the unowned number is kept as a capture with Failed status,
                    // looked up by the id that Receive returned, and its Data holds the body.
                    var capture = context.GetObject<IJalneLixSMSCaptureDao>("JalneLixSMSCaptureDao").GetQuery().Single(m => m.RealId == unbound);
                    Assert.Equal(JalneLixSMSCaptureStatus.Failed, capture.Status);
                    Assert.Contains("To nobody's number", capture.Data);
                }
                finally
                {
                    // The settings are deleted and the message event service is stopped even when
                    // an assertion fails, before the using block disposes the gateway.
                    settings.Delete().Wait();
                    context.GetObject<IJalneLixSMSMessageEventService>().Stop().Wait();
                }
            }
        }

        [Fact]
        public void ANumbersDefaultUserChangesOnlyWhenAnotherIsSavedAsItsDefault()
        {
            // The service is resolved from the host and called directly, without going through
            // HTTP.
            var numbers = _server.Host.Context.GetObject<IUserSMSNumberService>("UserSMSNumberServiceImpl");
            var number = "+1555" + new Random().Next(1000000, 9999999);
            Guid first = Guid.NewGuid(), second = Guid.NewGuid();
            numbers.SaveOrUpdate(new UserSMSNumber { UserId = first, SMSNumber = number }).Wait();
            numbers.SaveOrUpdate(new UserSMSNumber { UserId = second, SMSNumber = number }).Wait();
            // With two users on one number, the first one saved is the default for that number.
            Assert.Equal(first, numbers.GetDefaultUserIdByPhoneNumber(number).Result);

            // Saving the first user again as default-for-user, while it is already the number's
            // default, fails; Wait wraps the ArgumentException in an AggregateException.
            var error = Assert.Throws<AggregateException>(() => numbers.SaveOrUpdate(new UserSMSNumber { UserId = first, SMSNumber = number, IsDefaultForUser = true }).Wait());
            Assert.IsType<ArgumentException>(error.InnerException);
            // While the first user is still the number's default, deleting its link also fails.
            Assert.Throws<AggregateException>(() => numbers.DeleteByUserId(first, number).Wait());

            // Once the second user is saved as default for both the user and the number, it
            // becomes the default and the first user's link can be deleted.
            numbers.SaveOrUpdate(new UserSMSNumber { UserId = second, SMSNumber = number, IsDefaultForUser = true, IsDefaultForSMSNumber = true }).Wait();
            Assert.Equal(second, numbers.GetDefaultUserIdByPhoneNumber(number).Result);
            numbers.DeleteByUserId(first, number).Wait();
            Assert.Equal(second, numbers.LoadAllByPhoneNumber(number).Result.Single().UserId);
        }
    }
}
