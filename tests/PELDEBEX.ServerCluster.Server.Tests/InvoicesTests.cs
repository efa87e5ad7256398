/*
 * Tests the invoice REST controllers and services against the shared server fixture. Some steps
 * use HTTP calls made with a ServerFixture login; others call DAOs or services taken straight from
 * the host's object context. Each test instance builds a unique name prefix, so a filter or
 * keyword search can find its rows among rows left by other tests in the collection. Tests often
 * seed rows through a DAO and read them back over the API. Others post over the API and check the
 * fields the server derives, such as balance and status.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using Xunit;

namespace PELDEBEX.ServerCluster.Server.Tests
{
    /// <summary>
    /// Classes in the same xUnit collection share the injected ServerFixture and do not run in
    /// parallel with one another.
    /// </summary>
    [Collection("Server")]
    public class InvoicesTests
    {
        private readonly ServerFixture _server;
        /// <summary>
        /// xUnit builds a new instance for each test method, so each test gets its own prefix.
        /// Names built from it, such as prefix plus "x", still start with it, and the filters and
        /// keyword searches below depend on that.
        /// </summary>
        private readonly string _name = "inv" + Guid.NewGuid().ToString("N");

        public InvoicesTests(ServerFixture server)
        {
            _server = server;
        }

        /// <summary>
        /// Resolves an object by its registered id from the running host's context, so a test
        /// reaches the same DAOs and services the server uses.
        /// </summary>
        private T Get<T>(string id) => _server.Host.Context.GetObject<T>(id);

        [Fact]
        public void StatusTemplateAndLayoutCreateGetUpdateDelete()
        {
            var login = _server.Login(_name);
            foreach (var controller in new[] { "InvoiceStatus", "InvoiceTemplate", "InvoiceLayout" })
            {
                // The first item is never read back; only the second post's data[0] supplies the
                // id that is edited and deleted.
                _server.Call(login, HttpMethod.Post, "api/" + controller, $"{{\"Name\":\"{_name}-1\"}}");
                var item = (JObject)_server.Call(login, HttpMethod.Post, "api/" + controller, $"{{\"Name\":\"{_name}-2\"}}")["data"][0];
                var uri = $"api/{controller}/{item["id"]}";

                // Responses use camelCase keys, so the name is changed through "name" and the
                // whole returned object is sent back as the PUT body.
                item["name"] = _name + "-3";
                _server.Call(login, HttpMethod.Put, uri, item.ToString());
                Assert.Equal(_name + "-3", (string)_server.Call(login, HttpMethod.Get, uri)["name"]);

                _server.Call(login, HttpMethod.Delete, uri);
                // Signed returns the raw response, so the test can check the status code of a read
                // made after the delete.
                Assert.Equal(HttpStatusCode.NotFound, _server.Signed(HttpMethod.Get, uri, login).StatusCode);
            }
        }

        [Fact]
        public void PropertyListsAndCurrenciesAreListedWithFilters()
        {
            var login = _server.Login(_name);
            foreach (var name in new[] { _name, _name + "x" })
            {
                // Two rows of each type are seeded: the exact prefix and the prefix plus "x". The
                // filter below must return only the first one, so the Name filter does not match a
                // longer name that shares the prefix.
                Get<IInvoiceProductDao>("InvoiceProductDao").Save(new InvoiceProduct { Name = name, UnitPrice = 5m });
                Get<IInvoiceDiscountDao>("InvoiceDiscountDao").Save(new InvoiceDiscount { Name = name, Value = 10m });
                Get<IInvoicePaymentMethodDao>("InvoicePaymentMethodDao").Save(new InvoicePaymentMethod { Name = name });
                Get<IInvoiceTermDao>("InvoiceTermDao").Save(new InvoiceTerm { Name = name, DueDay = 30 });
                Get<ICurrencyDao>("CurrencyDao").Save(new Currency { CurrencyName = name, Code = "EUR" });
            }
            foreach (var controller in new[] { "InvoiceProduct", "InvoiceDiscount", "InvoicePaymentMethod", "InvoiceTerm" })
            {
                // The filter is a JSON array of property/value pairs. pageSize=100 keeps any
                // second match on the same page, where Assert.Single would catch it.
                var list = _server.Call(login, HttpMethod.Get, $"api/{controller}?pageSize=100&filter=[{{\"Property\":\"Name\",\"Value\":\"{_name}\"}}]");
                Assert.Equal(_name, (string)Assert.Single(list["data"])["name"]);
            }
            var currencies = _server.Call(login, HttpMethod.Get, $"api/Currency?filter=[{{\"Property\":\"CurrencyName\",\"Value\":\"{_name}\"}}]");
            Assert.Equal("EUR", (string)Assert.Single(currencies["data"])["code"]);
        }

        [Fact]
        public void InvoiceCreateGetUpdateDeleteWithBalanceAndStatus()
        {
            var login = _server.Login(_name);
            // Term and currency are stored directly so that the posted invoice can refer to them
            // by id alone.
            var term = Get<IInvoiceTermDao>("InvoiceTermDao").Save(new InvoiceTerm { Name = _name, DueDay = 30 });
            var currency = Get<ICurrencyDao>("CurrencyDao").Save(new Currency { CurrencyName = _name, Code = "USD" });
            // Total is 100 and matches the single item, 50 × 2 = 100; one payment of 40 is
            // recorded.
            var invoice = JObject.FromObject(new
            {
                InvoiceNumber = _name, Date = DateTime.Today, DueDate = DateTime.Today.AddDays(30), Total = 100m,
                Term = new { term.Id }, Currency = new { currency.Id }, DisplayCurrency = new { currency.Id }, Status = new { Id = InvoiceConstants.InvoiceUnPaidId },
                Items = new[] { new { Name = "Desk", UnitPrice = 50m, Quantity = 2m, Taxes = new object[0] } },
                Payments = new[] { new { Date = DateTime.Today, Amount = 40m } }, ContactId = Guid.NewGuid()
            });
            var saved = (JObject)_server.Call(login, HttpMethod.Post, "api/Invoice", invoice.ToString())["data"][0];
            // The server derives the balance as total minus payments, 100 − 40 = 60. It replaces
            // the unpaid status that was sent with partially paid.
            Assert.Equal(60m, (decimal)saved["balance"]);
            Assert.Equal(InvoiceConstants.InvoicePartialId, (Guid)saved["status"]["id"]);
            // Posting the same body again reuses the invoice number, and the server must not
            // accept it.
            Assert.NotEqual(HttpStatusCode.OK, _server.Signed(HttpMethod.Post, "api/Invoice", login, invoice.ToString()).StatusCode);
            // With a new number the same body is accepted; this second invoice is why the keyword
            // search below returns two.
            invoice["InvoiceNumber"] = _name + "b";
            _server.Call(login, HttpMethod.Post, "api/Invoice", invoice.ToString());
            invoice["InvoiceNumber"] = _name + "c";
            // The body keeps a fresh number but has no term, and it must not be accepted.
            invoice.Remove("Term");
            Assert.NotEqual(HttpStatusCode.OK, _server.Signed(HttpMethod.Post, "api/Invoice", login, invoice.ToString()).StatusCode);
            // The InvoiceNumber filter returns only the first invoice, not the one with "b"
            // appended. The keyword search matches both saved numbers, because each contains the
            // prefix; the "c" post was never saved.
            var list = _server.Call(login, HttpMethod.Get, $"api/Invoice?filter=[{{\"Property\":\"InvoiceNumber\",\"Value\":\"{_name}\"}}]");
            Assert.Equal(saved["id"], Assert.Single(list["data"])["id"]);
            Assert.Equal(2, _server.Call(login, HttpMethod.Get, "api/Invoice?keyword=" + _name)["data"].Count());

            var uri = "api/Invoice/" + saved["id"];
            var loaded = _server.Call(login, HttpMethod.Get, uri);
            Assert.Equal("Desk", (string)loaded["items"][0]["name"]);
            Assert.Equal(invoice["ContactId"], loaded["contactId"]);
            // Giving the loaded invoice the second invoice's number must make the update fail,
            // because that number is already taken.
            loaded["invoiceNumber"] = _name + "b";
            Assert.NotEqual(HttpStatusCode.OK, _server.Signed(HttpMethod.Put, uri, login, loaded.ToString()).StatusCode);
            // After the number is restored, a second payment of 80 brings payments to 40 + 80 =
            // 120 against a total of 100. The reply reports paid, with a balance of 0 rather than
            // −20.
            loaded["invoiceNumber"] = _name;
            ((JArray)loaded["payments"]).Add(JObject.FromObject(new { Date = DateTime.Today, Amount = 80m }));
            var paid = (JObject)_server.Call(login, HttpMethod.Put, uri, loaded.ToString())["data"][0];
            Assert.Equal(InvoiceConstants.InvoicePaidId, (Guid)paid["status"]["id"]);
            Assert.Equal(0m, (decimal)paid["balance"]);
            // Both payments are stored, not only the new one.
            Assert.Equal(2, _server.Call(login, HttpMethod.Get, uri)["payments"].Count());

            _server.Call(login, HttpMethod.Delete, uri);
            Assert.Equal(HttpStatusCode.NotFound, _server.Signed(HttpMethod.Get, uri, login).StatusCode);
        }

        [Fact]
        public void InvoiceNumbersAreKeptPerType()
        {
            // Invoice numbers are handled by a service, not over HTTP. Estimates and invoices each
            // keep their own record, told apart by InvoiceType.
            var numbers = Get<IInvoiceNumberService>("InvoiceNumberServiceImpl");
            var estimate = numbers.Save(new InvoiceNumber { Number = 7, Type = InvoiceType.Estimate });
            var invoice = numbers.Save(new InvoiceNumber { Number = 40, Type = InvoiceType.Invoice });
            // Updating the estimate's record leaves the invoice record's type unchanged, as the
            // next asserts check.
            estimate.Number = 8;
            numbers.Update(estimate);

            Assert.Equal(8, numbers.Get(estimate.Id).Number);
            Assert.Equal(InvoiceType.Invoice, numbers.Get(invoice.Id).Type);
            numbers.Delete(estimate.Id);
            Assert.Null(numbers.Get(estimate.Id));
        }

        [Fact]
        public void TaxesAreEditedAsABag()
        {
            var taxes = Get<ITaxService>("TaxServiceImpl");
            // A bag built from an empty list collects added items, and Update saves each of them.
            var bag = new UpdateBag<Tax>(new List<Tax>());
            bag.Add(new Tax { Name = _name, Rate = 5m });
            bag.Add(new Tax { Name = _name + "x", Rate = 8m });
            taxes.Update(bag);
            // LoadAll returns every tax, so the prefix filter picks out this test's two; ordering
            // by rate yields 5 then 8.
            var saved = taxes.LoadAll().Where(t => t.Name.StartsWith(_name)).OrderBy(t => t.Rate).ToList();
            Assert.Equal(new[] { 5m, 8m }, saved.Select(t => t.Rate));

            taxes.Update(Deleting(saved[0]));
            Assert.Null(taxes.Get(saved[0].Id));
        }

        [Fact]
        public void TermsPaymentMethodsAndCurrenciesInUseAreNotDeleted()
        {
            var terms = Get<IInvoiceTermService>("InvoiceTermServiceImpl");
            var term = Get<IInvoiceTermDao>("InvoiceTermDao").Save(new InvoiceTerm { Name = _name });
            var unused = Get<IInvoiceTermDao>("InvoiceTermDao").Save(new InvoiceTerm { Name = _name + "x" });
            var method = Get<IInvoicePaymentMethodDao>("InvoicePaymentMethodDao").Save(new InvoicePaymentMethod { Name = _name });
            var currency = Get<ICurrencyDao>("CurrencyDao").Save(new Currency { CurrencyName = _name, Code = "GBP" });
            // The invoice refers to the first term, to the currency in both currency fields and to
            // the payment method through its single payment. The second term is referred to by
            // nothing.
            Get<IInvoiceBaseDao>("InvoiceBaseDao").Save(new Invoice
            {
                InvoiceNumber = _name, Term = term, Currency = currency, DisplayCurrency = currency, Payments = { new InvoicePayment { Amount = 1m, PaymentMethod = method } }
            });

            // Each service refuses to delete a row that an invoice still refers to, and throws
            // IsUsedException.
            Assert.Throws<IsUsedException>(() => terms.Update(Deleting(term)));
            Assert.Throws<IsUsedException>(() => Get<IInvoicePaymentMethodService>("InvoicePaymentMethodServiceImpl").Update(Deleting(method)));
            Assert.Throws<IsUsedException>(() => Get<ICurrencyService>("CurrencyServiceImpl").Update(Deleting(currency)));
            // The unused term is deleted; the used term survives the refused delete.
            terms.Update(Deleting(unused));
            Assert.Null(terms.Get(unused.Id));
            Assert.NotNull(terms.Get(term.Id));
        }

        /// <summary>
        /// Builds a bag with two empty lists and the item in the third. Update treats that list as
        /// removals, as the Get calls returning null show.
        /// </summary>
        private static UpdateBag<T> Deleting<T>(T item) where T : IObjectBase => new UpdateBag<T>(new List<T>(), new List<T>(), new List<T> { item });

        [Fact]
        public void TheDailyRunMarksAnUnpaidInvoicePastItsDueDateOverdue()
        {
            var currency = Get<ICurrencyDao>("CurrencyDao").Save(new Currency { CurrencyName = _name, Code = "USD" });
            var invoices = Get<IInvoiceBaseDao>("InvoiceBaseDao");
            // The invoice is unpaid, was due one day before today and still has its full 100
            // outstanding.
            var invoice = invoices.Save(new Invoice
            {
                InvoiceNumber = _name, DueDate = DateTime.Today.AddDays(-1), Total = 100m, Balance = 100m, Currency = currency, DisplayCurrency = currency,
                Term = Get<IInvoiceTermDao>("InvoiceTermDao").Save(new InvoiceTerm { Name = _name }), Status = new InvoiceStatus { Id = InvoiceConstants.InvoiceUnPaidId }
            });

            // OnElapsedTime is non-public, so it is invoked through reflection on the monitor from
            // the context, with null for both arguments. One pass then runs inside the test.
            typeof(InvoiceStatusMonitor).GetMethod("OnElapsedTime", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Get<InvoiceStatusMonitor>("InvoiceStatusMonitor"), new object[] { null, null });
            Assert.Equal(InvoiceConstants.InvoiceOverdueId, invoices.Get(invoice.Id).Status.Id);
        }
    }
}
