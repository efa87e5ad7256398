/*
 * Exercises each desktop-side service of the Outlook link against the agent the shared
 * ManagerFixture provides. Every service is resolved from the fixture's container, and every call
 * addresses the agent by the fixture's Url. Folder finds a folder's ids by display name under the
 * fixed profile. Headers passes those ids to an entity service's LoadAll, so the save, update and
 * delete tests can check what a folder lists after each change. UploadedFile writes a text file
 * under the fixture's home folder and uploads it, returning the file id that the e-mail and
 * download tests use.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using PELDEBEX.Client.Outlook.Model;
using Xunit;

namespace PELDEBEX.Client.Outlook.Manager.Tests
{
    /// <summary>
    /// Each job of the desktop side of the Outlook link, through the services AddOutlookManagerDependency
    /// registers, against a real agent on this machine.
    /// </summary>
    public class ManagerTests : IClassFixture<ManagerFixture>
    {
        private const string Profile = "Outlook";
        /// <summary>
        /// Handed in through IClassFixture, so every test in the class talks to the same agent at
        /// Url.
        /// </summary>
        private readonly ManagerFixture _fixture;
        private readonly string _url;

        public ManagerTests(ManagerFixture fixture)
        {
            _fixture = fixture;
            _url = fixture.Url;
        }

        /// <summary>
        /// Single throws unless exactly one folder of the profile has this name. .Result blocks
        /// until the agent answers and rethrows any failure wrapped in an AggregateException.
        /// </summary>
        private OutlookFolderId Folder(string name) =>
            _fixture.Resolve<IOutlookProfileService>().LoadAllFolders(_url, Profile).Result.Single(f => f.Name == name).Id;

        private IList<THeader> Headers<TEntity, THeader>(IOutlookEntityService<TEntity, THeader> service, string folderName)
        {
            var folder = Folder(folderName);
            // One (profile, store id, folder id) triple selects the single folder. The calendar
            // test shows that a date far ahead filters a saved item out, so an early date keeps
            // every item the tests save.
            return service.LoadAll(_url, new List<(string, string, string)> { (Profile, folder.StoreId, folder.FolderId) }, new DateTime(2000, 1, 1)).Result;
        }

        [Fact]
        public void AgentIsStartedAskedForItsBitnessGivenAProfileAndStopped()
        {
            var manager = _fixture.Resolve<IOutlookAgentManageService>();
            // This test starts its own agent through the static helper and stops it itself; _url
            // is not touched.
            var url = ManagerFixture.StartAgent(manager);

            // IntPtr.Size is 4 in a 32-bit process and 8 in a 64-bit one, so the agent must report
            // 32 or 64 to match the test process.
            Assert.Equal(IntPtr.Size * 8, manager.GetAgentVersion(url).Result);
            manager.InitProfile(url, Profile, "secret").Wait();
            manager.CloseSession(url).Wait();
            manager.StopAgent(url).Wait();
            Assert.False(manager.IsAgentRunning(url).Result);
            // 16 is neither 32 nor 64, so the manager is expected to reject the bitness with
            // ArgumentOutOfRangeException. GetAwaiter().GetResult() rethrows it unwrapped rather
            // than inside an AggregateException.
            Assert.Throws<ArgumentOutOfRangeException>(() => manager.StartAgent(8090, 16).GetAwaiter().GetResult());
        }

        [Fact]
        public void AgentCheckRefusesToStartWithoutAnOutlookInstalled()
        {
            // No Outlook's App Paths key in this machine's registry: nothing is started.
            var error = Assert.Throws<ApplicationException>(() => _fixture.Resolve<IOutlookAgentManageService>().CheckAgent().GetAwaiter().GetResult());
            // The message is compared exactly, so any change to the manager's text breaks this
            // test.
            Assert.Equal("未找到Outlook客户端！", error.Message);
        }

        [Fact]
        public void ProfilesAndFoldersAreReadFromTheAgent()
        {
            var profiles = _fixture.Resolve<IOutlookProfileService>();
            Assert.Equal(Profile, profiles.LoadAllOutlookProfiles(_url).Result.DefaultProfile);

            // Single asserts that the profile has exactly one root folder; its ids then fetch its
            // children directly.
            var root = profiles.LoadAllRootFolders(_url, Profile).Result.Single();
            var children = profiles.LoadAllChildFolders(_url, Profile, root.Id.StoreId, root.Id.FolderId).Result;
            // ParentId must equal the root's id, so the child listing links each folder back to
            // the parent it was asked for.
            Assert.Contains(children, f => f.Name == "Calendar" && f.ParentId == root.Id);
            var inbox = Folder("Inbox");
            Assert.Equal("Inbox", profiles.GetFolder(_url, Profile, inbox.StoreId, inbox.FolderId).Result.Name);
            // The default folders must include the Inbox under the same id that the full folder
            // listing gives it.
            Assert.Contains(profiles.LoadAllDefaultFolders(_url, Profile).Result, f => f.Id == inbox);
        }

        [Fact]
        public void StoreIdCheckMapsEachLiveStoreAndSkipsUnknownFolders()
        {
            var inbox = Folder("Inbox");
            // The Inbox appears twice and an invented folder once. The duplicate must fold into
            // one map entry, and the unknown store must be left out.
            var (related, changed) = _fixture.Resolve<IOutlookStoreIdCheckService>().GetRelatedStoreIdsByNewStoreId(Profile, _url,
                new List<OutlookFolderId> { inbox, inbox, new OutlookFolderId("no-such-store", "no-such-folder") }).Result;

            // A store that is still present maps to a list holding only its own id, and no store
            // is reported as changed.
            Assert.Equal(new[] { inbox.StoreId }, related[inbox.StoreId]);
            Assert.Single(related);
            Assert.Empty(changed);
        }

        [Fact]
        public void CalendarItemIsSavedListedReadUpdatedAndDeleted()
        {
            var calendars = _fixture.Resolve<IOutlookCalendarService>();
            var folder = Folder("Calendar");
            // Explicit UTC kinds keep the start and end independent of the machine's time zone.
            var saved = calendars.Save(_url, Profile, folder.StoreId, folder.FolderId, new OutlookCalendar
            {
                Subject = "Review", Start = new DateTime(2030, 1, 7, 10, 0, 0, DateTimeKind.Utc), End = new DateTime(2030, 1, 7, 11, 0, 0, DateTimeKind.Utc),
            }).Result;

            Assert.Contains(Headers(calendars, "Calendar"), h => h.Id == saved.Id);
            // With a lower date far beyond the item's start, the folder lists nothing, which shows
            // that the date argument filters items out.
            Assert.Empty(calendars.LoadAll(_url, Profile, folder.StoreId, folder.FolderId, new DateTime(2100, 1, 1)).Result);
            saved.Subject = "Review moved";
            // Update takes the entity itself, whose Id carries the store and entry ids, so the new
            // subject is written to the same item.
            calendars.Update(_url, Profile, saved).Wait();
            Assert.Equal("Review moved", calendars.Get(_url, Profile, saved.Id.StoreId, saved.Id.EntryId).Result.Subject);
            calendars.Delete(_url, Profile, saved.Id.StoreId, saved.Id.EntryId).Wait();
            Assert.DoesNotContain(Headers(calendars, "Calendar"), h => h.Id == saved.Id);
        }

        [Fact]
        public void ContactCategoryEmailAndTaskClientsReachTheirAgentRoutes()
        {
            var contacts = _fixture.Resolve<IOutlookContactService>();
            var contactFolder = Folder("Contacts");
            var contact = contacts.Save(_url, Profile, contactFolder.StoreId, contactFolder.FolderId, new OutlookContact { FirstName = "Ada", LastName = "Byron" }).Result;
            Assert.Equal("Byron", contacts.Get(_url, Profile, contact.Id.StoreId, contact.Id.EntryId).Result.LastName);

            var categories = _fixture.Resolve<IOutlookCategoryService>();
            // Categories are saved through the same folder-id signature, here with the Contacts
            // folder's ids, and are read back through that folder's header listing.
            var category = categories.Save(_url, Profile, contactFolder.StoreId, contactFolder.FolderId, new OutlookCategory { Name = "Key account" }).Result;
            Assert.Contains(Headers(categories, "Contacts"), h => h.Name == "Key account" && h.Id == category.Id);

            var emails = _fixture.Resolve<IOutlookEmailService>();
            var inbox = Folder("Inbox");
            // The uploaded HTML page becomes the e-mail's content, and its title is expected as
            // the header's subject.
            var fileId = UploadedFile("<html><head><title>Numbers</title></head><body><p>See attached</p></body></html>");
            var email = emails.Save(_url, Profile, inbox.StoreId, inbox.FolderId, new OutlookEmail { FileId = fileId }).Result;
            Assert.Contains(Headers(emails, "Inbox"), h => h.Subject == "Numbers" && h.Id == email.Id);

            // Only checks that the task route answers with a list, not what the list holds.
            Assert.NotNull(Headers(_fixture.Resolve<IOutlookTaskService>(), "Tasks"));
        }

        [Fact]
        public void FileIsUploadedToTheAgentAndDownloadedIntoTheFileSetFolder()
        {
            var fileId = UploadedFile("hello agent");
            var target = Path.Combine(ManagerFixture.Home, "download");

            // DownloadFile returns the full path of the file it wrote.
            var downloaded = _fixture.Resolve<IFileTransferService>().DownloadFile(_url, fileId, target).Result;

            // The file lands in a Global.FileSet subfolder of the given target, not directly in
            // the target.
            Assert.Equal(Path.Combine(target, PELDEBEX.Client.Global.Global.FileSet), Path.GetDirectoryName(downloaded));
            Assert.Equal("hello agent", File.ReadAllText(downloaded));
        }

        [Fact]
        public void EmailIsOpenedAndEditedInOutlookFromAnEmlFile()
        {
            var eml = Path.Combine(ManagerFixture.Home, "draft.eml");
            Directory.CreateDirectory(ManagerFixture.Home);
            // A minimal message: header lines, an empty line (CRLF CRLF), then the body.
            File.WriteAllText(eml, "Subject: Draft one\r\nMessage-ID: <d1@example.org>\r\nContent-Type: text/plain; charset=utf-8\r\n\r\nHello draft\r\n");
            var operations = _fixture.Resolve<IOutlookEmailOperationService>();

            // Both operations take the file path. Afterwards the subject is expected in both Sent
            // Items and Outbox.
            operations.OpenEmail(_url, Profile, eml).Wait();
            operations.EditEmail(_url, Profile, eml).Wait();

            var emails = _fixture.Resolve<IOutlookEmailService>();
            Assert.Contains(Headers(emails, "Sent Items"), h => h.Subject == "Draft one");
            Assert.Contains(Headers(emails, "Outbox"), h => h.Subject == "Draft one");
        }

        private string UploadedFile(string text)
        {
            // A fresh GUID name keeps uploads from different tests from overwriting one another in
            // the shared home folder.
            var path = Path.Combine(ManagerFixture.Home, Guid.NewGuid().ToString("N") + ".txt");
            Directory.CreateDirectory(ManagerFixture.Home);
            // UTF-8 without a byte-order mark, so the file's bytes are exactly the text and the
            // downloaded copy reads back equal.
            File.WriteAllText(path, text, new UTF8Encoding(false));
            return _fixture.Resolve<IFileTransferService>().UploadFile(_url, path).Result;
        }
    }
}
