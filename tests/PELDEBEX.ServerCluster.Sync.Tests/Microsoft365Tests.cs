using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync.Microsoft365;
using Xunit;

namespace PELDEBEX.ServerCluster.Sync.Tests
{
    public class Microsoft365Tests
    {
        [Fact]
        public async System.Threading.Tasks.Task MailFromAnOutgoingSyncFolderIsImportedAsOutgoing()
        {
            var account = new Microsoft365Account { OwnerId = Guid.NewGuid(), EmailAddress = "ada@example.com" };
            account.Config.OutgoingEmailSyncFolders.Add(new Microsoft365Folder { Id = "sent" });
            var convert = new Microsoft365EmailSyncEngineConvertService();
            await convert.Init(account);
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
            var back = (await convert.ConvertJalneLixToExternal(crm)).Contact;

            Assert.Equal("Ada", back.GivenName);
            Assert.Equal(2, back.BusinessPhones.Count);
            Assert.Equal(2, back.HomePhones.Count);
            Assert.NotNull(back.MobilePhone);
            Assert.Equal(phones[1].ToString(), back.MobilePhone);
            Assert.Equal(new[] { phones[0].ToString(), phones[4].ToString() }, back.BusinessPhones);
        }
    }
}
