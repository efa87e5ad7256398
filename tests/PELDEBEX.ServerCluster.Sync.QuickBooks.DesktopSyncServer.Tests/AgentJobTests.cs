/*
 * Drives the agent's REST API over HTTP through one shared AgentProcess, with one test per
 * resource. Each test logs in to get a client and creates records under unique names. It reads
 * each record back, updates it by sending the fetched JSON with edits, and checks that it appears
 * in or leaves the Search results for the last five minutes. Send is the common path: it fails the
 * test on any status other than success, with the method, path, code and body in the message, and
 * it parses the body as JSON. The invoice and payment tests share SaveInvoice, which creates a
 * contact, a product and an invoice that uses both.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Xunit;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks.Tests
{
    /// <summary>
    /// Each job of the agent's REST API, from the program's start, against the stand-in's company file.
    /// </summary>
    public class AgentJobTests : IClassFixture<AgentProcess>
    {
        /// <summary>
        /// IClassFixture gives one AgentProcess to the whole class, so these tests share one
        /// running agent and its data.
        /// </summary>
        private readonly AgentProcess _agent;

        public AgentJobTests(AgentProcess agent)
        {
            _agent = agent;
        }

        /// <summary>
        /// Appends eight hex characters of a new Guid, for example "Customer 1a2b3c4d", so names
        /// from separate runs don't collide.
        /// </summary>
        private static string Unique(string name) => name + " " + Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>
        /// Local time five minutes back, in the format the Search routes take as a path segment;
        /// records saved during a test fall after it.
        /// </summary>
        private static string Since => DateTime.Now.AddMinutes(-5).ToString("yyyy-MM-ddTHH:mm:ss");

        /// <summary>
        /// Looks the property up without regard to case, so "Id" also matches "id"; a missing
        /// property yields null, and a token that is not an object throws on the cast.
        /// </summary>
        private static string Text(JToken token, string name) => (string)((JObject)token).GetValue(name, StringComparison.OrdinalIgnoreCase);

        private static async Task<JToken> Send(HttpClient client, HttpMethod method, string path, object body = null)
        {
            // A null body sends no content, as the GET and DELETE calls here do.
            var request = new HttpRequestMessage(method, path) { Content = body == null ? null : AgentProcess.Json(body) };
            var response = await client.SendAsync(request);
            var text = await response.Content.ReadAsStringAsync();
            Assert.True(response.IsSuccessStatusCode, $"{method} {path}: {(int)response.StatusCode} {text}");
            // An empty body gives null instead of a parse error; any other body must be valid
            // JSON.
            return text.Length == 0 ? null : JToken.Parse(text);
        }

        /// <summary>
        /// Posts a contact and returns the Id from the created record.
        /// </summary>
        private static async Task<string> SaveContact(HttpClient client, string name) =>
            Text(await Send(client, HttpMethod.Post, "Contact", new { FullName = name, FirstName = "Ann", LastName = "Lee", Email = "ann@example.com" }), "Id");

        [Fact]
        public async Task LoginGivesATokenForTheAccessIdAndRefusesAnyOtherId()
        {
            // Login is called on the raw client with a user name other than the access id and must
            // answer 401.
            var refused = await _agent.Client.PostAsync("Login", AgentProcess.Json(new { UserName = "someone" }));
            Assert.Equal(HttpStatusCode.Unauthorized, refused.StatusCode);

            // LoginAsync returns a client carrying credentials, with which a listing call must
            // succeed.
            var client = await _agent.LoginAsync();
            await Send(client, HttpMethod.Get, "Account/LoadAll");
        }

        [Fact]
        public async Task RequestsWithoutAValidTokenAreRefused()
        {
            // A request with no headers at all is refused.
            Assert.False((await _agent.Client.GetAsync("Account/LoadAll")).IsSuccessStatusCode);

            // A separate client sends a random user id and a token made by hand rather than by
            // Login; it has the right header shape but must still be refused.
            var forged = new HttpClient { BaseAddress = _agent.Client.BaseAddress };
            forged.DefaultRequestHeaders.Add(HeadersConstants.UserId, Guid.NewGuid().ToString());
            forged.DefaultRequestHeaders.TryAddWithoutValidation(HeadersConstants.Authorization, TokenManager.Base64Encode("x") + ".c2lnbmF0dXJl");
            Assert.False((await forged.GetAsync("Account/LoadAll")).IsSuccessStatusCode);
        }

        [Fact]
        public async Task CustomersAreCreatedAndFoundBySearch()
        {
            var client = await _agent.LoginAsync();
            var name = Unique("Customer");
            var saved = await Send(client, HttpMethod.Post, "Customer", new { FullName = name });

            // Search lists records changed since the timestamp; the new customer must appear with
            // the saved Id and the same name.
            var found = (JArray)await Send(client, HttpMethod.Get, "Customer/Search/" + Since);
            Assert.Contains(found, c => Text(c, "Id") == Text(saved, "Id") && Text(c, "FullName") == name);
        }

        [Fact]
        public async Task ContactsAreCreatedReadUpdatedSearchedAndDeleted()
        {
            var client = await _agent.LoginAsync();
            var name = Unique("Contact");
            var id = await SaveContact(client, name);

            var contact = (JObject)await Send(client, HttpMethod.Get, "Contact/" + id);
            Assert.Equal("ann@example.com", Text(contact, "Email"));

            // The fetched JSON is edited in place and sent back whole by PUT.
            contact["Phone"] = "555-0100";
            // Two custom fields are sent, one with a blank value; the later Single() assert
            // expects only Region to come back.
            contact["customFields"] = new JArray(new JObject { ["Name"] = "Region", ["Value"] = "North", ["Type"] = "string" }, new JObject { ["Name"] = "Note", ["Value"] = "", ["Type"] = "string" });
            await Send(client, HttpMethod.Put, "Contact", contact);
            var updated = await Send(client, HttpMethod.Get, "Contact/" + id);
            Assert.Equal("555-0100", Text(updated, "Phone"));
            Assert.Equal("North", Text(updated["customFields"].Single(), "Value"));

            Assert.Contains((JArray)await Send(client, HttpMethod.Get, "Contact/Search/" + Since), c => Text(c, "Id") == id);

            // After DELETE, the id must be gone from the search results.
            await Send(client, HttpMethod.Delete, "Contact/" + id);
            Assert.DoesNotContain((JArray)await Send(client, HttpMethod.Get, "Contact/Search/" + Since), c => Text(c, "Id") == id);
        }

        [Fact]
        public async Task JobsAreCreatedUnderAContactReadUpdatedSearchedAndDeleted()
        {
            var client = await _agent.LoginAsync();
            var contactName = Unique("Owner");
            var contactId = await SaveContact(client, contactName);
            var jobName = Unique("Job");

            // The job is posted with the contact's Id as CustomerId and a custom field dictionary;
            // on read-back, CustomerFullName must be the contact's name.
            var id = Text(await Send(client, HttpMethod.Post, "Job", new { JobName = jobName, CustomerId = contactId, JobDescription = "Roof", CustomFieldAgent = new { CustomFieldDictionary = new { Rate = "10" } } }), "Id");
            var job = (JObject)await Send(client, HttpMethod.Get, "Job/" + id);
            Assert.Equal(contactName, Text(job, "CustomerFullName"));
            // The outer property is found without regard to case, but customFieldDictionary and
            // Rate are indexed by their exact names.
            Assert.Equal("10", (string)job.GetValue("CustomFieldAgent", StringComparison.OrdinalIgnoreCase)["customFieldDictionary"]["Rate"]);

            job["JobDescription"] = "Roof and walls";
            await Send(client, HttpMethod.Put, "Job", job);
            Assert.Equal("Roof and walls", Text(await Send(client, HttpMethod.Get, "Job/" + id), "JobDescription"));

            var jobs = (JArray)await Send(client, HttpMethod.Get, "Job/Search/" + Since);
            // The job appears in Job search with the contact as ParentId, and it must not appear
            // in Contact search.
            Assert.Contains(jobs, j => Text(j, "Id") == id && Text(j, "ParentId") == contactId);
            Assert.DoesNotContain((JArray)await Send(client, HttpMethod.Get, "Contact/Search/" + Since), c => Text(c, "Id") == id);

            await Send(client, HttpMethod.Delete, "Job/" + id);
            Assert.DoesNotContain((JArray)await Send(client, HttpMethod.Get, "Job/Search/" + Since), j => Text(j, "Id") == id);
            // After one job is deleted, another job can still be created under the same contact.
            Assert.NotNull(Text(await Send(client, HttpMethod.Post, "Job", new { JobName = Unique("Job"), CustomerId = contactId }), "Id"));
        }

        [Fact]
        public async Task InvoiceProductsAreCreatedReadUpdatedSearchedAndDeleted()
        {
            var client = await _agent.LoginAsync();
            var name = Unique("Service");
            var id = Text(await Send(client, HttpMethod.Post, "InvoiceProduct", new { Name = name, Description = "Hourly work", UnitPrice = 40m }), "Id");

            var product = (JObject)await Send(client, HttpMethod.Get, "InvoiceProduct/" + id);
            // The unit price must come back as the decimal 40.
            Assert.Equal(40m, (decimal)product.GetValue("UnitPrice", StringComparison.OrdinalIgnoreCase));

            product["UnitPrice"] = 45m;
            await Send(client, HttpMethod.Put, "InvoiceProduct", product);
            Assert.Equal(45m, (decimal)((JObject)await Send(client, HttpMethod.Get, "InvoiceProduct/" + id)).GetValue("UnitPrice", StringComparison.OrdinalIgnoreCase));
            Assert.Contains((JArray)await Send(client, HttpMethod.Get, "InvoiceProduct/Search/" + Since), p => Text(p, "Id") == id);

            await Send(client, HttpMethod.Delete, "InvoiceProduct/" + id);
            Assert.DoesNotContain((JArray)await Send(client, HttpMethod.Get, "InvoiceProduct/Search/" + Since), p => Text(p, "Id") == id);
        }

        /// <summary>
        /// Shared setup: a new contact, a product priced 100 and an invoice for that contact with
        /// one line of quantity 2 at 100 that names the product. Returns the logged-in client, the
        /// contact id and the invoice JSON from the POST.
        /// </summary>
        private async Task<(HttpClient, string contactId, JObject invoice)> SaveInvoice()
        {
            var client = await _agent.LoginAsync();
            var contactId = await SaveContact(client, Unique("Buyer"));
            var product = Unique("Consulting");
            await Send(client, HttpMethod.Post, "InvoiceProduct", new { Name = product, UnitPrice = 100m });
            var invoice = (JObject)await Send(client, HttpMethod.Post, "Invoice", new
            {
                InvoiceType = InvoiceType.Invoice,
                ContactId = contactId,
                Date = DateTime.Today,
                DueDate = DateTime.Today.AddDays(30),
                InvoiceNumber = Unique("INV"),
                Line = new[] { new { Name = product, Description = "Two hours", Quantity = 2m, Price = 100m } },
                Payments = new object[0],
                CustomFields = new { PO = "77" }
            });
            return (client, contactId, invoice);
        }

        [Fact]
        public async Task InvoicesAreCreatedReadUpdatedAndSearched()
        {
            var (client, contactId, saved) = await SaveInvoice();
            var id = Text(saved, "Id");

            var invoice = (JObject)await Send(client, HttpMethod.Get, "Invoice/" + id);
            // 200 is the one line's 2 × 100.
            Assert.Equal(200m, (decimal)invoice.GetValue("Total", StringComparison.OrdinalIgnoreCase));
            Assert.Equal(contactId, Text(invoice, "ContactId"));
            Assert.Equal("77", (string)invoice.GetValue("CustomFields", StringComparison.OrdinalIgnoreCase)["PO"]);

            var line = (JObject)invoice.GetValue("Line", StringComparison.OrdinalIgnoreCase).Single();
            // The quantity is raised to 3 in the fetched JSON and sent back, so the total read
            // afterwards is 3 × 100 = 300.
            line["Quantity"] = 3m;
            await Send(client, HttpMethod.Put, "Invoice", invoice);
            Assert.Equal(300m, (decimal)((JObject)await Send(client, HttpMethod.Get, "Invoice/" + id)).GetValue("Total", StringComparison.OrdinalIgnoreCase));

            Assert.Contains((JArray)await Send(client, HttpMethod.Get, "Invoice/Search/" + Since), i => Text(i, "Id") == id);
        }

        [Fact]
        public async Task AnInvoiceWithBlankTermsAndTaxCodeIsUpdated()
        {
            // TermName and the line's TaxCodeId are blanked; the only check is that the PUT
            // succeeds.
            var (client, _, saved) = await SaveInvoice();
            var invoice = (JObject)await Send(client, HttpMethod.Get, "Invoice/" + Text(saved, "Id"));
            invoice["TermName"] = "";
            invoice.GetValue("Line", StringComparison.OrdinalIgnoreCase).Single()["TaxCodeId"] = "";
            await Send(client, HttpMethod.Put, "Invoice", invoice);
        }

        [Fact]
        public async Task AProductThatAnInvoiceUsesIsNotDeleted()
        {
            var (client, _, invoice) = await SaveInvoice();
            // The Id of the invoice's only line is used as the product id for the DELETE and the
            // GET.
            var id = Text(invoice.GetValue("Line", StringComparison.OrdinalIgnoreCase).Single(), "Id");
            // The delete must fail with 500, and the product must still be readable afterwards.
            Assert.Equal(HttpStatusCode.InternalServerError, (await client.DeleteAsync("InvoiceProduct/" + id)).StatusCode);
            Assert.NotNull(await Send(client, HttpMethod.Get, "InvoiceProduct/" + id));
        }

        [Fact]
        public async Task PaymentsAreAppliedToAnInvoiceReadUpdatedAndSearched()
        {
            var (client, contactId, invoice) = await SaveInvoice();
            // A payment of 50 is applied to the new invoice for the same contact.
            var payment = (JObject)await Send(client, HttpMethod.Post, "InvoicePayment", new
            {
                CustomerId = contactId, InvoiceId = Text(invoice, "Id"), Amount = 50m, Date = DateTime.Today, PaymentMethodName = "Check"
            });
            var id = Text(payment, "Id");

            var read = (JObject)await Send(client, HttpMethod.Get, "InvoicePayment/" + id);
            Assert.Equal(50m, (decimal)read.GetValue("Amount", StringComparison.OrdinalIgnoreCase));
            // The invoice's Payments list must hold exactly one entry, and it must be this
            // payment.
            var payments = ((JObject)await Send(client, HttpMethod.Get, "Invoice/" + Text(invoice, "Id"))).GetValue("Payments", StringComparison.OrdinalIgnoreCase);
            Assert.Equal(id, Text(payments.Single(), "Id"));

            read["Amount"] = 80m;
            // The PUT body carries InvoiceId, set from the invoice.
            read["InvoiceId"] = Text(invoice, "Id");
            await Send(client, HttpMethod.Put, "InvoicePayment", read);
            Assert.Equal(80m, (decimal)((JObject)await Send(client, HttpMethod.Get, "InvoicePayment/" + id)).GetValue("Amount", StringComparison.OrdinalIgnoreCase));
            Assert.Contains((JArray)await Send(client, HttpMethod.Get, "InvoicePayment/Search/" + Since), p => Text(p, "Id") == id);

            // Payments are not deleted through the agent: the call says so and the payment stays.
            Assert.Equal(HttpStatusCode.InternalServerError, (await client.DeleteAsync("InvoicePayment/" + id)).StatusCode);
            Assert.NotNull(await Send(client, HttpMethod.Get, "InvoicePayment/" + id));
        }

        [Fact]
        public async Task AccountsAreCreatedAndListed()
        {
            var client = await _agent.LoginAsync();
            var name = Unique("Sales");
            // The account is posted with Name and Desc and must then appear in LoadAll by name.
            await Send(client, HttpMethod.Post, "Account", new { Name = name, Desc = "Income from sales" });
            Assert.Contains((JArray)await Send(client, HttpMethod.Get, "Account/LoadAll"), a => Text(a, "Name") == name);
        }

        [Fact]
        public async Task SalesTaxCodesAreCreatedAndListed()
        {
            var client = await _agent.LoginAsync();
            // A short code: T plus two hex characters of a new Guid.
            var code = "T" + Guid.NewGuid().ToString("N").Substring(0, 2);
            await Send(client, HttpMethod.Post, "SaleTaxCode", new { SaleTaxCode = code, IsTaxable = true, IsActive = true });
            var codes = (JArray)await Send(client, HttpMethod.Get, "SaleTaxCode/LoadAll");
            Assert.Contains(codes, c => Text(c, "SaleTaxCode") == code);
            // LoadAll must list the new code and also a code named Non.
            Assert.Contains(codes, c => Text(c, "SaleTaxCode") == "Non");
        }
    }
}
