/*
 * Tests three conversions and one subscription rule for the Microsoft 365 sync. Email import
 * rewrites the downloaded EML file in place, adding a direction header chosen by whether the
 * folder is listed in OutgoingEmailSyncFolders, plus the owner's user id. Contact conversion maps
 * business, home and mobile phones to CRM phone numbers and back, with a limited number of slots
 * per kind. The calendar and email subscription services are run twice against a fake that records
 * renewals and deletions. The assertions require each subscription to be renewed rather than
 * deleted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Graph.Models;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync.Integration;
using PELDEBEX.ServerCluster.Sync.Microsoft365;
using Xunit;
using Task = System.Threading.Tasks.Task;

namespace PELDEBEX.ServerCluster.Sync.Tests
{
    public class Microsoft365Tests
    {
        [Fact]
        public async System.Threading.Tasks.Task MailFromAnOutgoingSyncFolderIsImportedAsOutgoing()
        {
            var account = new Microsoft365Account { OwnerId = Guid.NewGuid(), EmailAddress = "ada@example.com" };
            // Only "sent" is registered as outgoing; the assertions show any other folder id is
            // treated as incoming.
            account.Config.OutgoingEmailSyncFolders.Add(new Microsoft365Folder { Id = "sent" });
            var convert = new Microsoft365EmailSyncEngineConvertService();
            await convert.Init(account);
            // Writes a minimal message into a new temp file, converts it synchronously, checks
            // that the result points at that same file, and returns the file's rewritten text.
            string Import(string folderId)
            {
                var path = Path.GetTempFileName();
                File.WriteAllText(path, "From: bob@example.com\r\nTo: ada@example.com\r\nSubject: Quote\r\n\r\nHello\r\n");
                var email = convert.ConvertExternalToJalneLix(new Microsoft365Email { Id = "m-" + folderId, FolderId = folderId, EmlFilePath = path }).Result;
                Assert.Equal(path, email.EmlFilePaths.Single());
                return File.ReadAllText(path);
            }

            Assert.Contains("X-JalneLix-EmailDirection: Outgoing", Import("sent"));
            var incoming = Import("inbox");
            Assert.Contains("X-JalneLix-EmailDirection: Incoming", incoming);
            // The user id header carries the account's OwnerId.
            Assert.Contains("X-JalneLix-UserID: " + account.OwnerId, incoming);
            // A download that left an empty file is refused, not imported.
            await Assert.ThrowsAsync<ArgumentOutOfRangeException>(() => convert.ConvertExternalToJalneLix(new Microsoft365Email { EmlFilePath = Path.GetTempFileName() }));
        }

        [Fact]
        public async System.Threading.Tasks.Task ContactPhonesKeepTheirSlotsThroughTheCrm()
        {
            var convert = new Microsoft365ContactSyncEngineConvertService();
            await convert.Init(new Microsoft365Account
            {
                OwnerId = Guid.NewGuid(),
                Config = new Microsoft365Config { ContactSyncConfig = new Microsoft365ContactSyncConfig { DefaultCountryCode = "1" } }
            });
            var external = new Microsoft365Contact();
            external.Contact.GivenName = "Ada";
            external.Contact.BusinessPhones = new List<string> { "+1 212 555 0100" };
            external.Contact.HomePhones = new List<string> { "+1 212 555 0101", "+1 212 555 0102" };
            external.Contact.MobilePhone = "+1 212 555 0103";

            // The assertions fix the order: the business number first and default, the mobile
            // number second and the only SMS-capable one, then the two home numbers.
            var crm = await convert.ConvertExternalToJalneLix(external);
            var phones = crm.ContactLong.PhoneNumbers;
            Assert.Equal(4, phones.Count);
            Assert.Single(phones, m => m.IsDefault);
            Assert.True(phones[0].IsDefault);
            Assert.Equal(new[] { false, true, false, false }, phones.Select(m => m.IsSupportSMS));

            // Two work numbers added in the CRM: business holds two, so the third work number
            // overflows; home is full and the mobile slot taken, so it is left out.
            phones.Add(new Property.PhoneNumber { Label = "Business Fax", CountryCode = "1", AreaCode = "212", LocalNumber = "5550104" });
            phones.Add(new Property.PhoneNumber { Label = "Work 2", CountryCode = "1", AreaCode = "212", LocalNumber = "5550105" });
            // Converting back has to place six CRM numbers into the limited business, home and
            // mobile slots.
            var back = (await convert.ConvertJalneLixToExternal(crm)).Contact;

            Assert.Equal("Ada", back.GivenName);
            Assert.Equal(2, back.BusinessPhones.Count);
            Assert.Equal(2, back.HomePhones.Count);
            Assert.NotNull(back.MobilePhone);
            // The SMS-capable number returns to the mobile slot.
            Assert.Equal(phones[1].ToString(), back.MobilePhone);
            // Business keeps its original number followed by the fax number; the second added work
            // number is dropped.
            Assert.Equal(new[] { phones[0].ToString(), phones[4].ToString() }, back.BusinessPhones);
        }

        /// <summary>
        /// Serves as both the Graph subscription service and the persistent store; reads always
        /// return no value at version 0, and updates echo the value with the version raised by one.
        /// </summary>
        private sealed class Subscriptions : IMicrosoft365SubscriptionService, ISyncPersistentService
        {
            public readonly List<string> Renewed = new List<string>(), Deleted = new List<string>();
            // Half an hour left counts as expired, so every run renews.
            private static Task<Subscription> Make(string id) => Task.FromResult(new Subscription { Id = id, ExpirationDateTime = DateTimeOffset.UtcNow.AddMinutes(30) });
            /// <summary>
            /// Calendar and email subscriptions take the folder id as their subscription id, so
            /// Renewed lists folder ids.
            /// </summary>
            public Task<Subscription> SubscribeContact(Guid tokenId, string emailAddress) => Make("contacts");
            public Task<Subscription> SubscribeCalendar(Guid tokenId, string emailAddress, string calendarId) => Make(calendarId);
            public Task<Subscription> SubscribeEmail(Guid tokenId, string emailAddress, string mailFolderId) => Make(mailFolderId);
            public Task<Subscription> RenewSubscription(Guid tokenId, string subscriptionId) { Renewed.Add(subscriptionId); return Make(subscriptionId); }
            public Task DeleteSubscription(Guid tokenId, string subscriptionId) { Deleted.Add(subscriptionId); return Task.CompletedTask; }
            public Task DeleteSubscription(Microsoft365Token token, string subscriptionId) => DeleteSubscription(token.Id, subscriptionId);
            public Task<(string Value, int Version)> GetPersistentData(string key) => Task.FromResult<(string, int)>((null, 0));
            public Task<(string Value, int Version)> UpdatePersistentData(string key, string value, int version, bool checkVersion = true) => Task.FromResult((value, version + 1));
            public Task DeletePersistentData(string key) => Task.CompletedTask;
        }

        [Fact]
        public async Task ARenewedFolderSubscriptionIsKept()
        {
            // One calendar folder and one mail folder, each giving one subscription.
            var account = new Microsoft365Account { EmailAddress = "ada@example.com", Token = new Microsoft365Token() };
            account.Config.CalendarSyncFolders.Add(new Microsoft365Folder { Id = "calendar" });
            account.Config.EmailSyncFolders.Add(new Microsoft365Folder { Id = "inbox" });
            var graph = new Subscriptions();
            var events = new SyncAccountEventService(null);
            foreach (var service in new IMicrosoft365AccountSubscriptionBaseService[] {
                new Microsoft365AccountCalendarSubscriptionService(account, graph, graph, events), new Microsoft365AccountEmailSubscriptionService(account, graph, graph, events) })
            {
                // Two runs per service; together with the assertions below, each folder is renewed
                // once and nothing is deleted.
                await service.Run(null, CancellationToken.None);
                await service.Run(null, CancellationToken.None);
            }

            // The order follows the service array: calendar first, then email.
            Assert.Equal(new[] { "calendar", "inbox" }, graph.Renewed);
            Assert.Empty(graph.Deleted);
        }
    }
}
