/*
 * Exercises the DrataLor HTTP API against the shared server fixture: the token login with its
 * refresh and logout, opportunities created and moved between stages, contacts from the web form,
 * and orders stored as projects with their statuses, files and zip download. Each test gets its
 * access token from Login and sends its calls through Bearer. Tests that create records also save
 * lookup rows (stages, statuses, companies, a project type, the API setting and a contact custom
 * field) directly through the host's objects. Those rows stay in the database that all tests of
 * the "Server" collection share, so setup either looks them up first or replaces them.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using Newtonsoft.Json.Linq;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.ServerCluster.Document;
using PELDEBEX.ServerCluster.Extension;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Server.Config;
using Xunit;

namespace PELDEBEX.ServerCluster.Server.Tests
{
    /// <summary>The DrataLor API: its own login (a token of connect/token) and its controllers behind DrataLorApiPolicy.</summary>
    [Collection("Server")]
    public class DrataLorTests
    {
        /// <summary>
        /// The fixture shared by every test class of the "Server" collection, so its database and
        /// settings persist from one test to the next.
        /// </summary>
        private readonly ServerFixture _server;
        /// <summary>
        /// A fresh name for each test, since xUnit builds a new instance per test; it keeps users,
        /// projects, stages and settings of one test apart from the others.
        /// </summary>
        private readonly string _name = "dl" + Guid.NewGuid().ToString("N");

        public DrataLorTests(ServerFixture server)
        {
            _server = server;
        }

        /// <summary>The tokens of a DrataLor login of a new user.</summary>
        public static JObject Login(ServerFixture server, string name)
        {
            // The fixture's login for the name comes first; the token login below then posts the
            // password "pw" for that name.
            server.Login(name);
            // The credentials go as a JSON body, not as a form, and the name is put into the JSON
            // as it stands.
            var response = server.Client.PostAsync("api/DrataLorUserAccount/login", ServerFixture.Json($"{{\"Username\":\"{name}\",\"Password\":\"pw\"}}")).Result;
            // The response body is the assertion's message, so a failed login shows the server's
            // reason.
            Assert.True(HttpStatusCode.OK == response.StatusCode, response.Content.ReadAsStringAsync().Result);
            // The body is an object whose accessToken and refreshToken members the tests read.
            return JObject.Parse(response.Content.ReadAsStringAsync().Result);
        }

        /// <summary>The call with the access token as bearer.</summary>
        public static HttpResponseMessage Bearer(ServerFixture server, HttpMethod method, string uri, string accessToken, string json = null)
        {
            // With no json the request has no body, which the GET and logout calls need.
            var request = new HttpRequestMessage(method, uri) { Content = json == null ? null : ServerFixture.Json(json) };
            // Only the bearer header is set; none of the fixture's signed headers go with it.
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
            return server.Client.SendAsync(request).Result;
        }

        /// <summary>The id that a creating call answers with 200.</summary>
        private static Guid CreatedId(HttpResponseMessage created)
        {
            // A creating call answers 200; any other status fails here with the server's body as
            // the message.
            Assert.True(HttpStatusCode.OK == created.StatusCode, created.Content.ReadAsStringAsync().Result);
            // The body is a JSON string token holding the new id, so it is parsed as JSON and then
            // converted, not read as raw text.
            return JToken.Parse(created.Content.ReadAsStringAsync().Result).ToObject<Guid>();
        }

        /// <summary>
        /// Walks one token pair from login through refresh to logout and checks that the old
        /// refresh token is dead afterwards.
        /// </summary>
        [Fact]
        public void LoginRefreshAndLogoutWithTokens()
        {
            // These first tokens are replaced below by the refreshed ones.
            var tokens = Login(_server, _name);
            // The same user with a wrong password gets 401.
            Assert.Equal(HttpStatusCode.Unauthorized, _server.Client.PostAsync("api/DrataLorUserAccount/login", ServerFixture.Json($"{{\"Username\":\"{_name}\",\"Password\":\"no\"}}")).Result.StatusCode);

            // The refresh token is posted as a JSON string literal, hence the escaped quotes
            // around it.
            var refreshed = _server.Client.PostAsync("api/DrataLorUserAccount/RefreshToken", ServerFixture.Json($"\"{tokens["refreshToken"]}\"")).Result;
            Assert.Equal(HttpStatusCode.OK, refreshed.StatusCode);
            // From here on the refreshed pair is used; logging out with it must also revoke the
            // refresh token.
            tokens = JObject.Parse(refreshed.Content.ReadAsStringAsync().Result);

            // A token with one extra character fails validation and gets 401, not 403.
            Assert.Equal(HttpStatusCode.Unauthorized, Bearer(_server, HttpMethod.Post, "api/DrataLorUserAccount/logout", tokens["accessToken"] + "x").StatusCode);
            // A caller signed in by headers, without the API's token, is refused by the policy.
            Assert.Equal(HttpStatusCode.Forbidden, _server.Signed(HttpMethod.Post, "api/DrataLorUserAccount/logout", _server.Login(_name + "h")).StatusCode);
            // The real access token passes both the authentication and the policy.
            Assert.Equal(HttpStatusCode.OK, Bearer(_server, HttpMethod.Post, "api/DrataLorUserAccount/logout", (string)tokens["accessToken"]).StatusCode);
            // Logout revokes the refresh tokens.
            Assert.Equal(HttpStatusCode.Unauthorized, _server.Client.PostAsync("api/DrataLorUserAccount/RefreshToken", ServerFixture.Json($"\"{tokens["refreshToken"]}\"")).Result.StatusCode);

            // The password goes to this server's token endpoint, whatever host the request names.
            var elsewhere = new HttpRequestMessage(HttpMethod.Post, "api/DrataLorUserAccount/login") { Content = ServerFixture.Json($"{{\"Username\":\"{_name}\",\"Password\":\"pw\"}}") };
            // The host names a free loopback port where nothing listens; the login still answers
            // 200, because the token request does not follow the request's host.
            elsewhere.Headers.Host = "127.0.0.1:" + Loopback.FreePort();
            Assert.Equal(HttpStatusCode.OK, _server.Client.SendAsync(elsewhere).Result.StatusCode);
        }

        /// <summary>
        /// Creates an opportunity for a project from the form, then checks the unknown-project and
        /// unknown-stage errors and a stage change by name.
        /// </summary>
        [Fact]
        public void OpportunitiesOfProjectsCreatedAndMovedToAStage()
        {
            var token = (string)Login(_server, _name)["accessToken"];
            // The project and both stages are saved through the host's objects so the form can
            // name them; the unique name keeps the stage names apart from other tests' stages.
            var project = _server.Host.Context.GetObject<IProjectDao>().Save(new Project { Name = "Pump " + _name });
            var stages = _server.Host.Context.GetObject<IOpportunityStageService>("OpportunityStageServiceImpl");
            var lead = stages.Save(new OpportunityStage { Name = "Lead " + _name });
            var won = stages.Save(new OpportunityStage { Name = "Won " + _name });
            // The stage is given by name; the form sends amounts as numbers, SalesAmount 12.5 and
            // TaxAmount 1.
            var form = $"{{\"ProjectId\":\"{project.Id}\",\"SalesAmount\":12.5,\"TaxAmount\":1,\"Stage\":\"{lead.Name}\"}}";

            var created = Bearer(_server, HttpMethod.Post, "api/DrataLorOpportunity", token, form);
            Assert.True(HttpStatusCode.OK == created.StatusCode, created.Content.ReadAsStringAsync().Result);
            var id = JToken.Parse(created.Content.ReadAsStringAsync().Result).ToObject<Guid>();
            var opportunity = _server.Host.Context.GetObject<IOpportunityService>("OpportunityServiceImpl").Get(id);
            // The opportunity is named after the project's name followed by a fixed suffix.
            Assert.Equal("Pump " + _name + " 销售机会", opportunity.Name);
            // SalesAmount in the form arrives as the opportunity's SaleAmount.
            Assert.Equal(12.5m, opportunity.SaleAmount);
            Assert.Equal(lead.Id, opportunity.Stage.Id);

            // The same form with a random project id gets 400, since no project has that id.
            Assert.Equal(HttpStatusCode.BadRequest, Bearer(_server, HttpMethod.Post, "api/DrataLorOpportunity", token, form.Replace(project.Id.ToString(), Guid.NewGuid().ToString())).StatusCode);
            // A PATCH naming an unknown stage gets 400.
            Assert.Equal(HttpStatusCode.BadRequest, Bearer(_server, new HttpMethod("PATCH"), "api/DrataLorOpportunity/" + id, token, "{\"Stage\":\"no such stage\"}").StatusCode);
            // A PATCH naming the other stage by name changes the stage, which a fresh read from
            // the service confirms.
            Assert.Equal(HttpStatusCode.OK, Bearer(_server, new HttpMethod("PATCH"), "api/DrataLorOpportunity/" + id, token, $"{{\"Stage\":\"{won.Name}\"}}").StatusCode);
            Assert.Equal(won.Id, _server.Host.Context.GetObject<IOpportunityService>("OpportunityServiceImpl").Get(id).Stage.Id);
        }
        /// <summary>
        /// The contact that the DrataLor contact form makes, with the API setting of one referring site (its projects of the type
        /// "Pump" and the test's name) and the contact custom field of the company group defined, as a user defines it.
        /// </summary>
        private Guid ContactOfTheForm(string token)
        {
            // The setting is deleted before it is saved, so it holds exactly one entry whatever an
            // earlier test left.
            var settings = _server.Host.Context.GetObject<IServerSettingDao>();
            settings.Delete(PluginGroups.DrataLorApi);
            // The single entry ties the referring site "group <name>" to the project type "Pump
            // <name>"; a project type of that name is what the later order can be given.
            settings.Save(new ServerSetting { Key = PluginGroups.DrataLorApi, Value = $"[{{\"ReferringUrl\":\"group {_name}\",\"ReferringLocation\":\"ocdl-north\",\"ProjectType\":\"Pump {_name}\"}}]" });
            var fields = _server.Host.Context.GetObject<MetaData.IContactMetaService>();
            // Custom fields stay in the shared database, so the company-group field is only
            // created when no field of that name exists yet.
            if (!fields.LoadAll(false).Any(field => field.Name == UserExtensionKeys.CONTACT_COMPANY_ENTITY_GROUP))
            {
                fields.Save(new MetaData.ContactMeta { Name = UserExtensionKeys.CONTACT_COMPANY_ENTITY_GROUP, Description = "Company group", ColumnName = UserExtensionKeys.CONTACT_COMPANY_ENTITY_GROUP, DataType = MetaData.DataType.String });
            }
            // referralPage matches the setting's ReferringUrl, and the email address is the one
            // the orders later give, which is how an order finds this contact.
            var contactForm = $"{{\"firstName\":\"Ann\",\"lastName\":\"Lee\",\"emailAddress\":\"{_name}@mail.test\",\"company\":\"VendTek\",\"referralPage\":\"group {_name}\",\"mobilePhone\":\"+1 415 555 0100\",\"shippingAddress\":{{\"city\":\"Oakland\"}}}}";
            return CreatedId(Bearer(_server, HttpMethod.Post, "api/DrataLorContact", token, contactForm));
        }

        /// <summary>
        /// The contact's company-group field is left empty here, so the order is created with an
        /// empty project type id, yet the contact is still a member.
        /// </summary>
        [Fact]
        public void AnOrderForAContactWhoseGroupWasNeverSetGetsAProjectOfNoType()
        {
            var token = (string)Login(_server, _name)["accessToken"];
            var contactId = ContactOfTheForm(token);
            // The order names the contact only through its email address.
            var id = CreatedId(Bearer(_server, HttpMethod.Post, "api/DrataLorProject", token, $"{{\"Name\":\"Order {_name}\",\"OrderStatus\":\"Pending\",\"EmailAddress\":\"{_name}@mail.test\",\"OptedInForUpgrade\":\"No\"}}"));
            var project = _server.Host.Context.GetObject<Client.IProjectService>().Get(id);
            Assert.Equal(Guid.Empty, project.Project.TypeId);
            Assert.Contains(project.MemberEntities, e => e.EntityType == EntityType.Contact && e.Id == contactId);
        }

        /// <summary>
        /// Runs an order from contact to download: the type and status it gets, a refused payment,
        /// a duplicate, lookup by name, four files in their folders, and the zip once the order is
        /// complete.
        /// </summary>
        [Fact]
        public void ProjectsOfAContactCreatedPatchedGivenFilesAndDownloaded()
        {
            var token = (string)Login(_server, _name)["accessToken"];
            var context = _server.Host.Context;
            // The type's name matches the ProjectType that the setting from ContactOfTheForm gives
            // the referring site.
            var type = context.GetObject<IProjectTypeDao>().Save(new ProjectType { Name = "Pump " + _name });
            var statuses = context.GetObject<IProjectStatusDao>();
            // Each of the three statuses is reused by name or created, giving a name-to-row map
            // for the asserts below.
            var status = new[] { "Pending", "Complete", "Authorize Error" }.ToDictionary(n => n, n => statuses.GetQuery().FirstOrDefault(s => s.Name == n) ?? statuses.Save(new ProjectStatus { Name = n }));
            var companies = context.GetObject<ICompanyDao>();
            // Only the company names not yet in the database are saved.
            foreach (var company in new[] { "VendTek", "FlexCare", "Onewave" }.Where(c => companies.GetByName(c) == null))
            {
                companies.Save(new Company { Name = company });
            }
            var contactId = ContactOfTheForm(token);
            // The user gives the contact its group in the contact's custom fields, saved by the client's contact save path.
            var connection = new ServerConnection(_server.Client.BaseAddress);
            // The proxy connection logs in with the password that the fixture's login gave this
            // name.
            connection.Login(_name, "pw");
            var contact = connection.Invoke<Client.ContactLong>("PELDEBEX.ServerCluster.Client.IContactService", "Get", contactId);
            // Setting the group to the referring site's value is what lets the order below get the
            // project type.
            contact.Extension.Extensions[UserExtensionKeys.CONTACT_COMPANY_ENTITY_GROUP] = "group " + _name;
            connection.Invoke<Client.ContactLong>("PELDEBEX.ServerCluster.Client.IContactService", "Update", contact);

            // The order links to the contact by email; EntryDate becomes the start date and
            // InsuranceProvider a custom field, as asserted below.
            var form = $"{{\"Name\":\"Order {_name}\",\"OrderStatus\":\"Pending\",\"EmailAddress\":\"{_name}@mail.test\",\"InsuranceProvider\":\"Acme\",\"EntryDate\":\"2026-03-04\",\"OptedInForUpgrade\":\"No\"}}";
            var id = CreatedId(Bearer(_server, HttpMethod.Post, "api/DrataLorProject", token, form));
            var project = context.GetObject<Client.IProjectService>().Get(id);
            Assert.Equal(status["Pending"].Id, project.Project.Status);
            Assert.Equal(type.Id, project.Project.TypeId);
            Assert.Equal(new DateTime(2026, 3, 4), project.Project.StartDate);
            Assert.Contains(project.MemberEntities, e => e.EntityType == EntityType.Contact && e.Id == contactId);
            Assert.Contains("Acme", project.Extension.Extensions["INSURANCE_PROVIDER"].ToString());
            // A second order whose payment was refused takes the status "Authorize Error" whatever status it names.
            var refused = CreatedId(Bearer(_server, HttpMethod.Post, "api/DrataLorProject", token, form.Replace("Order ", "Refused ").Replace("\"Acme\"", "\"Acme\",\"AuthorizeErrorMessage\":\"declined\"")));
            Assert.Equal(status["Authorize Error"].Id, context.GetObject<Client.IProjectService>().Get(refused).Project.Status);
            // The unchanged form is posted again and refused with 400.
            var again = Bearer(_server, HttpMethod.Post, "api/DrataLorProject", token, form);
            Assert.True(HttpStatusCode.BadRequest == again.StatusCode, again.Content.ReadAsStringAsync().Result);
            // The refusal's body names the id of the project that already exists.
            Assert.Contains(id.ToString(), again.Content.ReadAsStringAsync().Result);
            // The name holds a space, so it is escaped into the path; the answer is a JSON array
            // of ids with exactly one entry.
            var named = Bearer(_server, HttpMethod.Get, "api/DrataLorProject/byname/" + Uri.EscapeDataString("Order " + _name), token);
            Assert.Equal(id, JArray.Parse(named.Content.ReadAsStringAsync().Result).Single().ToObject<Guid>());

            // Files: a card and a prescription posted as forms and files fetched from a URL, each a document in its project folder.
            foreach (var (route, file) in new[] { ("insurancecard", "card.png"), ("rx", "rx.pdf") })
            {
                // Each file goes as a multipart part named "files" with its file name; the route
                // decides the folder.
                var card = new MultipartFormDataContent { { new ByteArrayContent(Encoding.UTF8.GetBytes("card")), "files", file } };
                var cardRequest = new HttpRequestMessage(HttpMethod.Post, $"api/DrataLorProject/{route}/{id}") { Content = card };
                cardRequest.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
                var cardResponse = _server.Client.SendAsync(cardRequest).Result;
                Assert.True(HttpStatusCode.OK == cardResponse.StatusCode, cardResponse.Content.ReadAsStringAsync().Result);
            }
            // A local listener plays the remote server for the URL uploads; it answers exactly two
            // requests, in the order they are made.
            var port = Loopback.FreePort();
            using (var listener = new HttpListener { Prefixes = { $"http://127.0.0.1:{port}/" } })
            {
                listener.Start();
                var served = System.Threading.Tasks.Task.Run(() =>
                {
                    var call = listener.GetContext();
                    // The first answer names its file in Content-Disposition, so the document is
                    // called assessment.pdf although its URL ends in /a.
                    call.Response.AddHeader("Content-Disposition", "attachment; filename=\"assessment.pdf\"");
                    call.Response.Close(Encoding.UTF8.GetBytes("assessment"), false);
                    // A file served without a Content-Disposition header is named by its address.
                    listener.GetContext().Response.Close(Encoding.UTF8.GetBytes("scan"), false);
                });
                // Both URL uploads name the folder Assessment, and each call returns only after
                // the server has fetched the file.
                var fetched = Bearer(_server, HttpMethod.Post, $"api/DrataLorProject/{id}/UploadFile", token, $"{{\"Url\":\"http://127.0.0.1:{port}/a\",\"Folder\":\"Assessment\"}}");
                Assert.True(HttpStatusCode.OK == fetched.StatusCode, fetched.Content.ReadAsStringAsync().Result);
                // The second URL ends in scan.pdf, and that last segment becomes the document's
                // name.
                fetched = Bearer(_server, HttpMethod.Post, $"api/DrataLorProject/{id}/UploadFile", token, $"{{\"Url\":\"http://127.0.0.1:{port}/scan.pdf\",\"Folder\":\"Assessment\"}}");
                Assert.True(HttpStatusCode.OK == fetched.StatusCode, fetched.Content.ReadAsStringAsync().Result);
                // Waiting on the task surfaces any listener error before the listener is disposed.
                served.Wait();
            }
            using (var access = Access.NewAccess())
            {
                var entity = new Object.Entity(EntityType.Project, id);
                // Folder ids mapped to names, so each document's folder can be checked by name.
                var folders = FolderOps.ReadAll(access, entity).ToDictionary(f => f.Id, f => f.Name);
                var documents = FolderOps.DocumentsFromEntity(access, entity);
                // The insurancecard route files into "Insurance Cards" and the rx route into "RX".
                Assert.Equal("Insurance Cards", folders[documents.Single(d => d.Name == "card.png").FolderId]);
                Assert.Equal("RX", folders[documents.Single(d => d.Name == "rx.pdf").FolderId]);
                Assert.Equal("Assessment", folders[documents.Single(d => d.Name == "assessment.pdf").FolderId]);
                Assert.Equal("Assessment", folders[documents.Single(d => d.Name == "scan.pdf").FolderId]);
            }

            // The download waits for the status Complete, which a patch sets by name.
            Assert.Equal(HttpStatusCode.ServiceUnavailable, Bearer(_server, HttpMethod.Get, "api/DrataLorProject/downloadfile/" + id, token).StatusCode);
            // A PATCH naming an unknown status gets 400 and changes nothing.
            Assert.Equal(HttpStatusCode.BadRequest, Bearer(_server, new HttpMethod("PATCH"), "api/DrataLorProject/" + id, token, "{\"OrderStatus\":\"no such status\"}").StatusCode);
            Assert.Equal(HttpStatusCode.OK, Bearer(_server, new HttpMethod("PATCH"), "api/DrataLorProject/" + id, token, "{\"OrderStatus\":\"Complete\"}").StatusCode);
            Assert.Equal(status["Complete"].Id, context.GetObject<Client.IProjectService>().Get(id).Project.Status);
            // With the status Complete the same download now answers 200.
            var download = Bearer(_server, HttpMethod.Get, "api/DrataLorProject/downloadfile/" + id, token);
            Assert.Equal(HttpStatusCode.OK, download.StatusCode);
            // The zip is named after the project; the file name may come quoted in the header, so
            // the quotes are trimmed.
            Assert.Equal("Order " + _name + ".zip", download.Content.Headers.ContentDisposition.FileName.Trim('"'));
        }
    }
}
