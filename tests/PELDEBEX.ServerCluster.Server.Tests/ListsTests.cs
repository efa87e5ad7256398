using System;
using System.Net.Http;
using Newtonsoft.Json.Linq;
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
            var item = _server.Call(login, HttpMethod.Post, "api/" + controller, $"{{\"{field}\":\"Ann {_name}\"}}");
            _server.Call(login, HttpMethod.Post, "api/" + controller, $"{{\"{field}\":\"Bob\"}}");

            var list = _server.Call(login, HttpMethod.Get, $"api/{controller}?keyword={_name}");
            Assert.Equal((string)(item["data"]?[0] ?? item)["id"], (string)Assert.Single(list["data"])["id"]);
        }
    }
}
