/*
 * Tests keyword search on several list controllers, that an invoice item keeps the tax sent with
 * it, and that the offline sync history is open only to administrators. Tests share the
 * ServerFixture through the Server collection and mark their data with a unique prefix for each
 * instance.
 */
using System;
using System.Net;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Property;
using Xunit;

namespace PELDEBEX.ServerCluster.Server.Tests
{
    [Collection("Server")]
    public class ListsTests
    {
        private readonly ServerFixture _server;
        private readonly string _name = "lst" + Guid.NewGuid().ToString("N");

        public ListsTests(ServerFixture server)
        {
            _server = server;
        }

        [Theory]
        [InlineData("Note", "subject")]
        [InlineData("Ticket", "subject")]
        [InlineData("Waybill", "specialInstruction")]
        [InlineData("Email", "subject")]
        public void AListFindsTheItemsThatHoldTheKeyword(string controller, string field)
        {
            var login = _server.Login(_name);
            // One item holds the prefix in the given field and the other does not; the keyword
            // list must return only the first.
            var item = _server.Call(login, HttpMethod.Post, "api/" + controller, $"{{\"{field}\":\"Ann {_name}\"}}");
            _server.Call(login, HttpMethod.Post, "api/" + controller, $"{{\"{field}\":\"Bob\"}}");

            var list = _server.Call(login, HttpMethod.Get, $"api/{controller}?keyword={_name}");
            // Some controllers wrap the created item in a data array and others return it bare.
            // The id is therefore taken from data[0] when present and from the response itself
            // otherwise.
            Assert.Equal((string)(item["data"]?[0] ?? item)["id"], (string)Assert.Single(list["data"])["id"]);
        }

        [Fact]
        public void AnInvoiceItemKeepsTheTaxTheClientChose()
        {
            var login = _server.Login(_name);
            var context = _server.Host.Context;
            var tax = context.GetObject<ITaxDao>("TaxDao").Save(new Tax { Name = "GST " + _name, Rate = 5 });
            var currency = context.GetObject<ICurrencyDao>("CurrencyDao").Save(new Currency { CurrencyName = _name, Code = "USD" });
            var term = context.GetObject<IInvoiceTermDao>("InvoiceTermDao").Save(new InvoiceTerm { Name = _name, DueDay = 30 });
            // The item's tax is sent by name and rate only, without an id. Reading the invoice
            // back must return that same name and rate.
            var invoice = JObject.FromObject(new
            {
                InvoiceNumber = _name, Date = DateTime.Today, DueDate = DateTime.Today, Term = new { term.Id }, Currency = new { currency.Id },
                DisplayCurrency = new { currency.Id }, Status = new { Id = InvoiceConstants.InvoiceUnPaidId }, Payments = new object[0],
                Items = new[] { new { Name = "Desk", UnitPrice = 50m, Quantity = 2m, Taxes = new[] { new { Tax = new { tax.Name, tax.Rate } } } } }
            });
            var saved = _server.Call(login, HttpMethod.Post, "api/Invoice", invoice.ToString())["data"][0];

            var read = _server.Call(login, HttpMethod.Get, "api/Invoice/" + saved["id"]);
            Assert.Equal("GST " + _name, (string)read["items"][0]["taxes"][0]["tax"]["name"]);
            Assert.Equal(5m, (decimal)read["items"][0]["taxes"][0]["tax"]["rate"]);
        }

        [Fact]
        public void TheOfflineSyncHistoryIsListedForAdministratorsOnly()
        {
            // A login without the Admin role gets Forbidden, while the Admin login below reaches
            // all three endpoints.
            Assert.Equal(HttpStatusCode.Forbidden, _server.Signed(HttpMethod.Get, "api/OfflineSyncHistory", _server.Login(_name)).StatusCode);
            var admin = _server.Login("a" + _name, "Admin");
            // HasSchedule returns the plain body false, and a log file that does not exist gives
            // NotFound.
            Assert.Equal("false", _server.Signed(HttpMethod.Get, "api/OfflineSyncHistory/HasSchedule", admin).Content.ReadAsStringAsync().Result);
            Assert.Equal(HttpStatusCode.NotFound, _server.Signed(HttpMethod.Get, "api/OfflineSyncHistory/Download/none.log", admin).StatusCode);
            Assert.Equal(HttpStatusCode.OK, _server.Signed(HttpMethod.Get, "api/OfflineSyncHistory", admin).StatusCode);
        }
    }
}
