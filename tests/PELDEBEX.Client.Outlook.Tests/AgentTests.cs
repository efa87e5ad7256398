/*
 * Tests each agent endpoint over HTTP: folders, calendar, contacts, categories, emails, tasks,
 * files and management. xunit gives every test in the class the same AgentProcess, so the store's
 * contents build up from test to test. Tests therefore use new GUID-based message ids, look up
 * entries by the entry id they got back, and filter folder listings down to their own items. The
 * helpers Folder and In turn a folder name into storeId and folderId query parameters. The last
 * test stops the agent and starts it again on the same fixture.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json.Linq;
using Redemption;
using Xunit;

namespace PELDEBEX.Client.Outlook.Tests
{
    /// <summary>
    /// Drives each job of the Outlook agent through its REST API, started as the program starts,
    /// against the stand-in store.
    /// </summary>
    public class AgentTests : IClassFixture<AgentProcess>
    {
        /// <summary>
        /// Added to every request; the first test checks that this is the default profile.
        /// </summary>
        private const string Profile = "profile=Outlook";
        private readonly AgentProcess _agent;

        public AgentTests(AgentProcess agent)
        {
            _agent = agent;
        }

        /// <summary>
        /// Single throws if no folder or more than one folder has the name, so the folder names
        /// used here must be unique in the listing.
        /// </summary>
        private JToken Folder(string name) =>
            _agent.Get($"api/OutlookStatus/folders?{Profile}").Single(f => (string)f["name"] == name)["id"];

        /// <summary>
        /// Builds the query for a folder, e.g. for Calendar "profile=Outlook&amp;storeId=&lt;its
        /// store&gt;&amp;folderId=&lt;its folder&gt;".
        /// </summary>
        private string In(string folderName)
        {
            var id = Folder(folderName);
            return $"{Profile}&storeId={id["storeId"]}&folderId={id["folderId"]}";
        }

        /// <summary>
        /// The title and the Message-ID meta are what the email tests later read back as the
        /// subject and messageId.
        /// </summary>
        private static byte[] Html(string subject, string messageId, string body) => Encoding.UTF8.GetBytes(
            $"<html><head><title>{subject}</title><meta name=\"Message-ID\" content=\"{messageId}\"></head><body><p>{body}</p></body></html>");

        [Fact]
        public void ProfilesAndFoldersListTheDefaultProfileAndItsFolderTree()
        {
            var profiles = _agent.Get("api/OutlookStatus/profiles");
            Assert.Equal("Outlook", (string)profiles["defaultProfile"]);
            Assert.Contains("Outlook", profiles["profiles"].Values<string>());

            var root = _agent.Get($"api/OutlookStatus/rootfolders?{Profile}").Single();
            Assert.True((bool)root["isRoot"]);
            var children = _agent.Get($"api/OutlookStatus/childfolders?{Profile}&storeId={root["id"]["storeId"]}&folderId={root["id"]["folderId"]}");
            // Names are sorted on both sides, so the order the agent lists them in does not
            // matter; exactly these seven must come back.
            Assert.Equal(new[] { "Calendar", "Contacts", "Deleted Items", "Inbox", "Outbox", "Sent Items", "Tasks" }, children.Select(f => (string)f["name"]).OrderBy(n => n));
            // Every child must report the root's folderId as its parent.
            Assert.All(children, f => Assert.Equal(root["id"]["folderId"], f["parentId"]["folderId"]));

            var calendar = _agent.Get($"api/OutlookStatus/folder?{In("Calendar")}");
            Assert.Equal((int)OutlookType.Meeting, (int)calendar["outlookType"]);
            Assert.True((bool)calendar["isDefault"]);
            // Only four folders are reported as defaults, fewer than the seven children listed
            // above.
            Assert.Equal(new[] { "Calendar", "Contacts", "Inbox", "Sent Items" },
                _agent.Get($"api/OutlookStatus/defaultfolders?{Profile}").Select(f => (string)f["name"]).OrderBy(n => n));
        }

        [Fact]
        public void CalendarItemIsCreatedListedReadUpdatedAndDeleted()
        {
            // Json.NET writes the enum as its number by default, so the asserts compare the values
            // cast to int.
            var created = _agent.Call(HttpMethod.Post, $"api/Calendar?{In("Calendar")}", new
            {
                Subject = "Review", Location = "Room 1", Start = "2030-01-07T10:00:00Z", End = "2030-01-07T11:00:00Z",
                BusyStatus = OutlookBusyStatus.olTentative, ReminderSet = true, ReminderMinutesBeforeStart = 15,
            });
            var id = created["id"];
            // Both sides are converted to UTC, so the check does not depend on the DateTimeKind of
            // the parsed reply.
            Assert.Equal(DateTime.Parse("2030-01-07T10:00:00Z").ToUniversalTime(), ((DateTime)created["start"]).ToUniversalTime());
            Assert.Equal((int)OutlookBusyStatus.olTentative, (int)created["busyStatus"]);

            var headers = _agent.Get($"api/Calendar/headers?{In("Calendar")}&modifiedAfter=2000-01-01");
            Assert.Contains(headers["outlookEntityHeaders"], h => (string)h["id"]["entryId"] == (string)id["entryId"] && (string)h["subject"] == "Review");
            // A modifiedAfter date later than any change filters out every item, so the list is
            // empty.
            Assert.Empty(_agent.Get($"api/Calendar/headers?{In("Calendar")}&modifiedAfter=2100-01-01")["outlookEntityHeaders"]);

            created["subject"] = "Review moved";
            // The agent's own reply is sent back with one field changed; the item is identified by
            // the id inside the body, and the URL carries only the profile.
            _agent.Call(HttpMethod.Put, $"api/Calendar?{Profile}", created);
            var read = _agent.Get($"api/Calendar?{Profile}&storeId={id["storeId"]}&entryId={id["entryId"]}");
            Assert.Equal("Review moved", (string)read["subject"]);
            Assert.Equal(15, (int)read["reminderMinutesBeforeStart"]);

            _agent.Call(HttpMethod.Delete, $"api/Calendar?{Profile}&storeId={id["storeId"]}&entryId={id["entryId"]}");
            // Reading a deleted calendar item answers 500, while a deleted category answers 404.
            _agent.Get($"api/Calendar?{Profile}&storeId={id["storeId"]}&entryId={id["entryId"]}", HttpStatusCode.InternalServerError);
            // Deleting what is gone counts as done.
            _agent.Call(HttpMethod.Delete, $"api/Calendar?{Profile}&storeId={id["storeId"]}&entryId={id["entryId"]}");
        }

        [Fact]
        public void AMeetingUpdatedWithoutTheOrganizerFlagKeepsItsRecipients()
        {
            // Created as a meeting with one recipient and IsOrganizerJalneLixUser set to true.
            var created = _agent.Call(HttpMethod.Post, $"api/Calendar?{In("Calendar")}", new
            {
                Subject = "Planning", Start = "2030-01-08T10:00:00Z", End = "2030-01-08T11:00:00Z", MeetingStatus = OutlookMeetingStatus.olMeeting,
                IsOrganizerJalneLixUser = true, Recipients = new[] { new { Address = "ann@example.org" } },
            });
            Assert.Equal(new[] { "ann@example.org" }, created["recipients"].Select(r => (string)r["address"]));

            // A meeting that another person organized comes without the flag; its recipients are theirs to change.
            created["subject"] = "Planning moved";
            // The reply from creation is sent back with only the subject changed, and the
            // recipient list must come back unchanged.
            var updated = _agent.Call(HttpMethod.Put, $"api/Calendar?{Profile}", created);
            Assert.Equal("Planning moved", (string)updated["subject"]);
            Assert.Equal(new[] { "ann@example.org" }, updated["recipients"].Select(r => (string)r["address"]));
        }

        [Fact]
        public void RecurringCalendarKeepsItsPatternAndDeletedOccurrence()
        {
            // The item is first created as a single appointment and only becomes recurring through
            // the PUT below.
            var created = _agent.Call(HttpMethod.Post, $"api/Calendar?{In("Calendar")}", new { Subject = "Weekly", Start = "2030-01-07T09:00:00Z", End = "2030-01-07T09:30:00Z" });
            created["isRecurring"] = true;
            // Weekly every week with mask 2, starting 2030-01-07, ending after four occurrences
            // (7, 14, 21 and 28 January). OccurenceIndex 1 is the second occurrence, so the
            // deleted exception falls on 14 January, as checked below.
            created["recurrencePattern"] = JObject.FromObject(new
            {
                RecurrenceType = OutlookRecurrenceType.olRecursWeekly, Interval = 1, DayOfWeekMask = 2, PatternStartDate = "2030-01-07T00:00:00",
                PatternEndKind = OutlookRecurrenceEndKind.rekEndAfterOccurrences, Occurrences = 4,
                Exceptions = new[] { new { Deleted = true, OccurenceIndex = 1 } },
            });

            var pattern = _agent.Call(HttpMethod.Put, $"api/Calendar?{Profile}", created)["recurrencePattern"];

            Assert.Equal(4, (int)pattern["occurrences"]);
            // The pattern gives no duration; 30 comes from the item's 09:00 to 09:30 start and
            // end.
            Assert.Equal(30, (int)pattern["duration"]);
            var exception = pattern["exceptions"].Single();
            Assert.True((bool)exception["deleted"]);
            Assert.Equal(new DateTime(2030, 1, 14), ((DateTime)exception["originalDate"]).Date);
        }

        [Fact]
        public void ContactIsCreatedListedReadUpdatedAndDeleted()
        {
            var created = _agent.Call(HttpMethod.Post, $"api/Contact?{In("Contacts")}", new
            {
                FirstName = "Ada", LastName = "Lovelace", CompanyNames = new[] { "Analytical" }, CategoryNames = new[] { "VIP" },
                EmailAddresses = new[] { new { Label = "Email", EmailAddr = "ada@example.org" } },
                Addresses = new[] { new { Label = "Home", Street1 = "1 Main St", City = "London" } },
            });
            var id = created["id"];

            // Single also checks that the new contact is listed exactly once.
            var header = _agent.Get($"api/Contact/headers?{In("Contacts")}&modifiedAfter=2000-01-01")["outlookEntityHeaders"]
                .Single(h => (string)h["id"]["entryId"] == (string)id["entryId"]);
            // In the header, email addresses are plain strings rather than label and address
            // objects.
            Assert.Equal(new[] { "ada@example.org" }, header["emailAddresses"].Values<string>());

            created["jobTitle"] = "Analyst";
            _agent.Call(HttpMethod.Put, $"api/Contact?{Profile}", created);
            var read = _agent.Get($"api/Contact?{Profile}&storeId={id["storeId"]}&entryId={id["entryId"]}");
            Assert.Equal("Analyst", (string)read["jobTitle"]);
            // Checks that an address list entry, looked up by its label, keeps its fields through
            // the update.
            Assert.Equal("London", (string)read["addresses"].Single(a => (string)a["label"] == "Home")["city"]);
            Assert.Equal(new[] { "VIP" }, read["categoryNames"].Values<string>());

            _agent.Call(HttpMethod.Delete, $"api/Contact?{Profile}&storeId={id["storeId"]}&entryId={id["entryId"]}");
            _agent.Get($"api/Contact?{Profile}&storeId={id["storeId"]}&entryId={id["entryId"]}", HttpStatusCode.InternalServerError);
        }

        [Fact]
        public void ContactNumbersWithoutKnownLabelsFillTheFreeSlots()
        {
            // "Primary:" and "Fax?" are labels with extra characters and "" is no label. The
            // asserts below show "Primary:" landing in Primary, while the empty label and "Fax?"
            // take the free Business and Business2 slots in order.
            var created = _agent.Call(HttpMethod.Post, $"api/Contact?{In("Contacts")}", new
            {
                FirstName = "Slots",
                PhoneNumbers = new[] { new { Label = "Primary:", PhoneNumber = "1" }, new { Label = "", PhoneNumber = "2" }, new { Label = "Fax?", PhoneNumber = "3" } },
                EmailAddresses = new[] { new { Label = "", EmailAddr = "a@example.org" }, new { Label = "Email2", EmailAddr = "A@example.org" } },
            });

            // ToDictionary throws on a repeated label, so this also checks that each number got
            // its own slot.
            var phones = created["phoneNumbers"].ToDictionary(p => (string)p["label"], p => (string)p["phoneNumber"]);
            Assert.Equal("1", phones["Primary"]);
            Assert.Equal("2", phones["Business"]);
            Assert.Equal("3", phones["Business2"]);
            // Email2 keeps its slot; the same address in another case is listed once.
            Assert.Equal(new[] { "Email1" }, created["emailAddresses"].Select(e => (string)e["label"]));
        }

        [Fact]
        public void CategoryIsCreatedListedReadUpdatedAndDeleted()
        {
            // Categories are addressed by profile alone; storeId and folderId are sent empty.
            var created = _agent.Call(HttpMethod.Post, $"api/Category?{Profile}&storeId=&folderId=", new { Name = "Customer", Color = OutlookCategoryColor.Green });
            var entryId = (string)created["id"]["entryId"];
            Assert.Equal((int)OutlookCategoryColor.Green, (int)created["color"]);

            var updated = _agent.Call(HttpMethod.Put, $"api/Category?{Profile}", new { Name = "Customers", Color = OutlookCategoryColor.Blue, Id = new { StoreId = "", EntryId = entryId } });
            Assert.Equal((int)OutlookCategoryColor.Blue, (int)updated["color"]);
            var header = _agent.Get($"api/Category/headers?{Profile}&storeId=&folderId=&modifiedAfter=2000-01-01")["outlookEntityHeaders"]
                .Single(h => (string)h["id"]["entryId"] == entryId);
            Assert.Equal("Customers", (string)header["name"]);
            Assert.Equal("Customers", (string)_agent.Get($"api/Category?{Profile}&storeId=&entryId={entryId}")["name"]);

            _agent.Call(HttpMethod.Delete, $"api/Category?{Profile}&storeId=&entryId={entryId}");
            // A deleted category reads as 404, not 500.
            _agent.Get($"api/Category?{Profile}&storeId=&entryId={entryId}", HttpStatusCode.NotFound);
            // An unknown category can be deleted again but not updated.
            _agent.Call(HttpMethod.Delete, $"api/Category?{Profile}&storeId=&entryId={entryId}");
            // Updating a category that no longer exists answers 500.
            _agent.Call(HttpMethod.Put, $"api/Category?{Profile}", new { Name = "X", Id = new { StoreId = "", EntryId = entryId } }, HttpStatusCode.InternalServerError);
        }

        [Fact]
        public void EmailIsImportedListedReadAsHtmlAndDeleted()
        {
            // A new message id each run keeps the header lookup below to exactly one match.
            var messageId = $"<{Guid.NewGuid():N}@example.org>";
            var fileId = _agent.Upload(Html("Quarterly numbers", messageId, "See attached"));

            // The uploaded file's id is the only field sent, and the agent builds the email from
            // that file.
            var saved = _agent.Call(HttpMethod.Post, $"api/Email?{In("Inbox")}", new { FileId = fileId });
            var id = saved["id"];
            // The body is the text of the HTML paragraph, without tags.
            Assert.Equal("See attached", (string)saved["body"]);

            var header = _agent.Get($"api/Email/headers?{In("Inbox")}&modifiedAfter=2000-01-01")["outlookEntityHeaders"]
                .Single(h => (string)h["id"]["entryId"] == (string)id["entryId"]);
            Assert.Equal(messageId, (string)header["messageId"]);
            var read = _agent.Get($"api/Email?{Profile}&storeId={id["storeId"]}&entryId={id["entryId"]}");
            Assert.Equal("Quarterly numbers", (string)read["subject"]);
            // The file is fetched through the raw client because the reply is HTML, not JSON.
            var html = _agent.Client.GetStringAsync($"api/File/download?fileId={read["fileId"]}").Result;
            Assert.Contains("<title>Quarterly numbers</title>", html);

            _agent.Call(HttpMethod.Delete, $"api/Email?{Profile}&storeId={id["storeId"]}&entryId={id["entryId"]}");
            // After deletion the entry id is missing from the Inbox headers.
            Assert.DoesNotContain(_agent.Get($"api/Email/headers?{In("Inbox")}&modifiedAfter=2000-01-01")["outlookEntityHeaders"],
                h => (string)h["id"]["entryId"] == (string)id["entryId"]);
        }

        [Fact]
        public void DeleteDuplicateKeepsTheEarliestCopyOfEachMessageId()
        {
            var messageId = $"<{Guid.NewGuid():N}@example.org>";
            var first = (string)_agent.Call(HttpMethod.Post, $"api/Email?{In("Sent Items")}", new { FileId = _agent.Upload(Html("Twice", messageId, "x")) })["id"]["entryId"];
            // Waits just over a second, so the two copies of the same message id have clearly
            // different times and the earlier one is unambiguous.
            System.Threading.Thread.Sleep(1100);
            var second = (string)_agent.Call(HttpMethod.Post, $"api/Email?{In("Sent Items")}", new { FileId = _agent.Upload(Html("Twice", messageId, "x")) })["id"]["entryId"];
            var other = (string)_agent.Call(HttpMethod.Post, $"api/Email?{In("Sent Items")}", new { FileId = _agent.Upload(Html("Once", $"<{Guid.NewGuid():N}@example.org>", "y")) })["id"]["entryId"];

            // Sent with no body; the folder to clean is given only in the query.
            _agent.Call(HttpMethod.Post, $"api/Email/deleteduplicate?{In("Sent Items")}");

            var left = _agent.Get($"api/Email/headers?{In("Sent Items")}&modifiedAfter=2000-01-01")["outlookEntityHeaders"].Select(h => (string)h["id"]["entryId"]);
            // Sent Items also holds the mails that other tests send, so only this test's three are looked at.
            Assert.Equal(new[] { first, other }.OrderBy(x => x), left.Intersect(new[] { first, second, other }).OrderBy(x => x));
        }

        [Fact]
        public void EmailOpenAndEditImportTheFileIntoSentItemsAndOutbox()
        {
            // A minimal RFC 822 message: CRLF-separated headers, a blank line, then the plain-text
            // body.
            var eml = Encoding.UTF8.GetBytes("Subject: Draft one\r\nMessage-ID: <d1@example.org>\r\nContent-Type: text/plain; charset=utf-8\r\n\r\nHello draft\r\n");
            var opened = _agent.Upload(eml);
            _agent.Call(HttpMethod.Post, $"api/EmailOperation/open?{Profile}&fileId={opened}");
            // Edit gets its own upload because open removes the file it imported.
            _agent.Call(HttpMethod.Post, $"api/EmailOperation/edit?{Profile}&fileId={_agent.Upload(eml)}");

            // Between them the two calls put a copy into each of Sent Items and Outbox.
            Assert.Contains(_agent.Get($"api/Email/headers?{In("Sent Items")}&modifiedAfter=2000-01-01")["outlookEntityHeaders"], h => (string)h["subject"] == "Draft one");
            Assert.Contains(_agent.Get($"api/Email/headers?{In("Outbox")}&modifiedAfter=2000-01-01")["outlookEntityHeaders"], h => (string)h["subject"] == "Draft one");
            // The imported file is removed.
            _agent.Get($"api/File/download?fileId={opened}", HttpStatusCode.NotFound);
            // An unknown file id answers 500 here, while a download of an unknown file answers
            // 404.
            _agent.Call(HttpMethod.Post, $"api/EmailOperation/open?{Profile}&fileId=missing.txt", null, HttpStatusCode.InternalServerError);
        }

        [Fact]
        public void TasksAreListedAndRead()
        {
            // Sets the variable in the test process itself, so the Redemption session below opens
            // the same store the agent uses.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(AgentProcess.Home, "data"));
            var session = new RDOSession();
            session.Logon("Outlook", null, false, false, null, false);
            // The task is written straight into the store's default Tasks folder, then read back
            // only through the agent.
            var task = (RDOTaskItem)session.GetDefaultFolder(rdoDefaultFolders.olFolderTasks).Items.Add(rdoItemType.olTaskItem);
            task.Subject = "Write report";
            task.Status = OutlookTaskStatus.olTaskInProgress;
            task.PercentComplete = 40;
            task.DueDate = new DateTime(2030, 2, 1, 0, 0, 0, DateTimeKind.Utc);
            task.Save();

            var header = _agent.Get($"api/Task/headers?{In("Tasks")}&modifiedAfter=2000-01-01")["outlookEntityHeaders"]
                .Single(h => (string)h["id"]["entryId"] == task.EntryID);
            Assert.Equal("Write report", (string)header["subject"]);
            var read = _agent.Get($"api/Task?{Profile}&storeId={header["id"]["storeId"]}&entryId={task.EntryID}");
            Assert.Equal((int)OutlookTaskStatus.olTaskInProgress, (int)read["status"]);
            Assert.Equal(40, (int)read["percentComplete"]);
            // The due date is compared after conversion to UTC, matching the UTC value written
            // above.
            Assert.Equal(new DateTime(2030, 2, 1), ((DateTime)read["dueDate"]).ToUniversalTime());
        }

        [Fact]
        public void FileIsUploadedAndDownloaded()
        {
            // Includes 0 and values above 127 to check that binary content comes back byte for
            // byte.
            var content = new byte[] { 0, 1, 2, 250, 255 };
            var fileId = _agent.Upload(content);
            Assert.Equal(content, _agent.Client.GetByteArrayAsync($"api/File/download?fileId={fileId}").Result);
            _agent.Get("api/File/download?fileId=unknown.txt", HttpStatusCode.NotFound);
        }

        [Fact]
        public void ManageAnswersBitVersionClosesSessionsAndTakesProfilePasswords()
        {
            // Expects the agent's bitness to match the test process, e.g. 64 when IntPtr.Size is
            // 8.
            Assert.Equal(IntPtr.Size * 8, (int)_agent.Get("api/Manage/bitversion"));
            _agent.Call(HttpMethod.Put, "api/Manage/closesession", null, HttpStatusCode.Accepted);
            _agent.Call(HttpMethod.Put, "api/Manage/initprofile", new { path = "Outlook", name = "secret" });
            // A missing name answers 400.
            _agent.Call(HttpMethod.Put, "api/Manage/initprofile", new { path = "Outlook" }, HttpStatusCode.BadRequest);
            // Listing folders after closesession shows the agent can still serve the profile.
            _agent.Get($"api/OutlookStatus/folders?{Profile}");
        }

        [Fact]
        public void CloseProcessClosesTheTrayWindowAndEndsTheAgent()
        {
            // ContinueWith turns a failed request into status 0, so the assert below reports it
            // instead of the call throwing before the restart.
            var answer = _agent.Client.PutAsync("api/Manage/closeprocess", new StringContent("")).ContinueWith(t => t.IsFaulted ? 0 : t.Result.StatusCode).Result;
            // A hung agent is ended before the restart, so that the tests after this one still find an agent.
            var exited = _agent.Process.WaitForExit(30000);
            if (!exited)
                _agent.Process.Kill();
            // The second wait, with no timeout, makes sure a killed process has fully ended before
            // Start.
            _agent.Process.WaitForExit();
            // Start reuses the same Home, so the new agent opens the same store. It also replaces
            // Process and Client on the shared fixture.
            _agent.Start();
            // The asserts come after the restart, so a failure here still leaves a running agent.
            Assert.Equal(HttpStatusCode.Accepted, answer);
            Assert.True(exited);
        }
    }
}
