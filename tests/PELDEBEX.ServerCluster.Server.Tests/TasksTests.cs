/*
 * Tests the task and note API: link controllers, task parts and templates, lookup lists, a full
 * task with status, contacts, companies and reminders, completing a task through a service call,
 * and notes with their links. The constructor signs in one fresh user per test instance, and small
 * helpers wrap the fixture: Call sends a signed request and returns the JSON body, NotFound
 * expects 404, and Count reads a filtered total. Request bodies use PascalCase keys while reads
 * use the camelCase keys of the responses.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using Xunit;

namespace PELDEBEX.ServerCluster.Server.Tests
{
    [Collection("Server")]
    public class TasksTests
    {
        private readonly ServerFixture _server;
        /// <summary>
        /// This login is made once per instance, since xUnit builds a new instance for each test,
        /// and it signs every call in that test.
        /// </summary>
        private readonly HttpResponseMessage _login;

        public TasksTests(ServerFixture server)
        {
            _server = server;
            _login = server.Login("tom" + Guid.NewGuid().ToString("N"));
        }

        /// <summary>
        /// A null json sends no body, and any other object is serialized with its ToString.
        /// </summary>
        private JObject Call(HttpMethod method, string uri, object json = null) => _server.Call(_login, method, uri, json?.ToString());

        private void NotFound(string uri) => Assert.Equal(HttpStatusCode.NotFound, _server.Signed(HttpMethod.Get, uri, _login).StatusCode);

        private int Count(string controller, string property, JToken value)
        {
            // Only the "total" field is read, so the count covers every match and not just the
            // first page.
            return (int)Call(HttpMethod.Get, $"api/{controller}?filter=" + ServerFixture.Filter(property, value))["total"];
        }

        /// <summary>Creates an item, changes one field, reads it back, deletes it and finds it gone.</summary>
        private void CreateGetUpdateDelete(string controller, JObject item, string field, JToken value)
        {
            var created = Call(HttpMethod.Post, "api/" + controller, item);
            var uri = "api/" + controller + "/" + created["id"];
            created[field] = value;
            Call(HttpMethod.Put, uri, created);
            // Both sides are compared as text.
            Assert.Equal(value.ToString(), Call(HttpMethod.Get, uri)[field].ToString());
            Call(HttpMethod.Delete, uri);
            NotFound(uri);
        }

        [Fact]
        public void TaskAndNoteLinksCreateGetUpdateDelete()
        {
            foreach (var link in new[] { "TaskToCompany", "TaskToContact", "TaskToDocument", "TaskToProject", "NoteToDocument" })
            {
                // For example, "TaskToCompany" gives owner "Task" and other "Company", which makes
                // the field "companyId"; the first "To" in each of the five names sits right after
                // the owner.
                var other = link.Substring(link.IndexOf("To") + 2);
                var owner = link.Substring(0, link.IndexOf("To"));
                CreateGetUpdateDelete(link, new JObject { [owner + "Id"] = Guid.NewGuid(), [other + "Id"] = Guid.NewGuid() }, other.ToLower() + "Id", Guid.NewGuid().ToString());
            }
        }

        [Fact]
        public void TaskPartsAndTemplatesCreateGetUpdateDelete()
        {
            // The assignee is created with a random user id and then replaced with the caller's id
            // and name "Ann".
            CreateGetUpdateDelete("TaskAssignee", new JObject { ["User"] = new JObject { ["Id"] = Guid.NewGuid() } }, "user", new JObject { ["id"] = _login.Headers.GetValues(PELDEBEX.Utils.Common.ContextHeader.COOKIE_USER).Single(), ["name"] = "Ann" });
            CreateGetUpdateDelete("TaskAttachment", new JObject { ["AttachmentName"] = "a.txt" }, "attachmentName", "b.txt");
            CreateGetUpdateDelete("TaskTracking", new JObject { ["PercentComplete"] = 10 }, "percentComplete", 50.0);
            CreateGetUpdateDelete("TaskReminder", new JObject { ["Type"] = 1, ["TimeBeforeStart"] = 30 }, "timeBeforeStart", 5);
            // The whole popupReminder object is replaced, so every field that the read returns
            // must come back exactly as sent.
            CreateGetUpdateDelete("TaskTemplate", new JObject { ["Subject"] = "Weekly call", ["StartDateType"] = 1, ["StartDateDaysAfter"] = 7 }, "popupReminder", new JObject { ["type"] = 0, ["timeBeforeStart"] = 10, ["isRemoved"] = false, ["id"] = Guid.Empty, ["version"] = 0 });
        }

        [Fact]
        public void StatusesPrioritiesAndTypesAreListed()
        {
            // The seeded statuses must include a completed one, and each of the three other lists
            // must include a default item.
            Assert.Contains(Call(HttpMethod.Get, "api/TaskStatus?pageSize=10")["data"], status => (bool)status["isCompleted"]);
            foreach (var list in new[] { "TaskPriority", "TaskType", "NoteType" })
            {
                Assert.Contains(Call(HttpMethod.Get, "api/" + list + "?pageSize=10")["data"], item => (bool)item["isDefault"]);
            }
        }

        [Fact]
        public void ATaskWithItsStatusAssigneeAndContacts()
        {
            var statuses = (JArray)Call(HttpMethod.Get, "api/TaskStatus?pageSize=10")["data"];
            var company = Call(HttpMethod.Post, "api/Company", new JObject { ["Name"] = "Acme" });
            // The status is the first open one from the list, the contact is a random id, and the
            // company is one just created through the API.
            var task = Call(HttpMethod.Post, "api/Task", new JObject
            {
                ["Subject"] = "Call back", ["Status"] = statuses.First(status => !(bool)status["isCompleted"]), ["StartDate"] = DateTime.Today, ["EndDate"] = DateTime.Today.AddDays(1),
                ["Contacts"] = new JArray(new JObject { ["Id"] = Guid.NewGuid() }), ["Companies"] = new JArray(new JObject { ["Id"] = company["id"] }),
                ["Reminders"] = new JArray(new JObject { ["Type"] = 0, ["TimeBeforeStart"] = 15 })
            });
            var got = Call(HttpMethod.Get, "api/Task/" + task["id"]);
            Assert.Equal("Call back", (string)got["subject"]);
            Assert.Equal(1, Count("Task", "Id", task["id"]));
            Assert.Equal(1, Count("TaskToContact", "TaskId", task["id"]));
            Assert.Equal(task["contacts"][0]["id"], got["contacts"][0]["id"]);
            // The company comes back with its name, so the read joins the link to the company
            // record.
            Assert.Equal("Acme", (string)got["companies"][0]["name"]);
            // Creating the task records one tracking entry, and the status change below adds a
            // second.
            Assert.Single(got["trackings"]);
            Assert.Equal(15, (int)got["reminders"][0]["timeBeforeStart"]);

            got["subject"] = "Call again";
            got["status"] = statuses.First(status => (bool)status["isCompleted"]);
            Call(HttpMethod.Put, "api/Task/" + task["id"], got);
            got = Call(HttpMethod.Get, "api/Task/" + task["id"]);
            Assert.Equal("Call again", (string)got["subject"]);
            Assert.True((bool)got["status"]["isCompleted"]);
            Assert.Equal(2, got["trackings"].Count());

            got["subject"] = "Called";
            Call(HttpMethod.Put, "api/Task/" + task["id"], got);
            // A change to the subject alone adds no tracking entry, so the count stays at 2.
            Assert.Equal(2, Call(HttpMethod.Get, "api/Task/" + task["id"])["trackings"].Count());

            Call(HttpMethod.Delete, "api/Task/" + task["id"]);
            NotFound("api/Task/" + task["id"]);
            // Deleting the task must also delete its contact links.
            Assert.Equal(0, Count("TaskToContact", "TaskId", task["id"]));
        }

        [Fact]
        public void MarkingATaskCompletedKeepsItsShares()
        {
            // The second login supplies a real user id to share the task with.
            var reader = _server.Login("ann" + Guid.NewGuid().ToString("N")).Headers.GetValues(PELDEBEX.Utils.Common.ContextHeader.COOKIE_USER).Single();
            var open = Call(HttpMethod.Get, "api/TaskStatus?pageSize=10")["data"].First(status => !(bool)status["isCompleted"]);
            var task = Call(HttpMethod.Post, "api/Task", new JObject { ["Subject"] = "Send quote", ["Status"] = open, ["StartDate"] = DateTime.Today, ["EndDate"] = DateTime.Today, ["SharedToUsers"] = new JArray(reader) });
            // The body is an array holding one array of tasks, each with an id and its current
            // open status.
            Call(HttpMethod.Post, "api/Service/ITaskService/MarkAsCompleted", new JArray { new JArray(new JObject { ["Id"] = task["id"], ["Status"] = open }) });
            var got = Call(HttpMethod.Get, "api/Task/" + task["id"]);
            // Marking the task completed sets percentComplete to 100 and must leave sharedToUsers
            // unchanged.
            Assert.Equal(100m, (decimal)got["percentComplete"]);
            Assert.Equal(reader, (string)got["sharedToUsers"].Single());
        }

        [Fact]
        public void ANoteWithItsContactsAndTasks()
        {
            var contact = Guid.NewGuid();
            // The note is created with one contact id and one random task id, and both lists must
            // come back on read.
            var note = Call(HttpMethod.Post, "api/Note", new JObject { ["Subject"] = "Met at fair", ["ContactIds"] = new JArray(contact), ["TaskIds"] = new JArray(Guid.NewGuid()) });
            var uri = "api/Note/" + note["id"];
            var got = Call(HttpMethod.Get, uri);
            Assert.Equal(contact.ToString(), (string)got["contactIds"][0]);
            Assert.Single(got["taskIds"]);
            Assert.Contains(Call(HttpMethod.Get, "api/Note?pageSize=100")["data"], listed => (string)listed["id"] == (string)note["id"]);

            var document = Guid.NewGuid().ToString();
            // The document is linked through its own controller and then shows up in the note's
            // documents after the update.
            var link = Call(HttpMethod.Post, "api/NoteToDocument", new JObject { ["NoteId"] = note["id"], ["DocumentId"] = document });

            got["subject"] = "Met at the fair";
            Call(HttpMethod.Put, uri, got);
            got = Call(HttpMethod.Get, uri);
            Assert.Equal("Met at the fair", (string)got["subject"]);
            Assert.Equal(document, (string)got["documents"][0]["id"]);
            Call(HttpMethod.Delete, uri);
            NotFound(uri);
            // Deleting the note must also remove its document link.
            NotFound("api/NoteToDocument/" + link["id"]);
        }
    }
}
