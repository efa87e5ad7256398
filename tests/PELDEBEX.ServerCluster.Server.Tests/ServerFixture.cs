using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Linq;
using System.Text;
using System.Threading;
using PELDEBEX.ServerCluster.Permission;
using Xunit;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json.Linq;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Server.Tests
{
    /// <summary>
    /// The server's host composition, started as the program starts it after the licence, on a free port and the
    /// MariaDB of this machine (the connection string "PELDEBEX" of this assembly's config).
    /// </summary>
    public sealed class ServerFixture : IDisposable
    {
        public ServerFixture()
        {
            var port = Loopback.FreePort();

            GlobalConfiguration.Configuration = new ConfigurationBuilder()
                .AddInMemoryCollection(new Dictionary<string, string>
                {
                    ["Port"] = port.ToString(),
                    ["Certificate"] = MakeCertificate(),
                    ["Password"] = "pw".EncryptRegistry(),
                    ["Constants:ClientSecretPostman"] = PostmanSecret.EncryptRegistry(),
                    ["Constants:ClientSecretFantasy"] = "fantasy".EncryptRegistry(),
                    ["DrataLorUserAccountService:ClientSecret"] = PostmanSecret.EncryptRegistry(),
                    ["JalneLixUserAccountService:ClientSecret"] = "fantasy".EncryptRegistry(),
                    // The tests run the index passes themselves, one at a time.
                    ["RunIndex"] = "false"
                })
                .Build();
            Host = ServerHost.Start(GlobalConfiguration.Configuration);
            // The first list filtered by a field (QueryService.ApplyFilter, Dynamic LINQ) scans every type of every assembly
            // loaded in the process, once: with the client in this process 8 s on an idle machine, half a minute on a busy one,
            // inside the wait of whichever client test lists first. It is done here, before the tests.
            Host.Context.GetObject<Entity.IQueryService>("QueryService").ApplyFilter(new Module.Note[0].AsQueryable(),
                new List<Object.Filter> { new Object.Filter("Timestamp", DateTime.Now.ToString("o"), Object.FilterOperation.GreaterThanEqual) }, null);
            Client = new HttpClient { BaseAddress = new Uri($"http://127.0.0.1:{port}/") };
        }

        public const string PostmanSecret = "postman";

        public ServerHost Host { get; }

        public HttpClient Client { get; }

        /// <summary>The token server's signing certificate: a new RSA key in a PFX (password "pw"), made by openssl.</summary>
        private static string MakeCertificate()
        {
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            foreach (var arguments in new[]
            {
                "req -x509 -newkey rsa:2048 -nodes -keyout key.pem -out cert.pem -days 2 -subj /CN=peldebex",
                "pkcs12 -export -in cert.pem -inkey key.pem -out server.pfx -passout pass:pw -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1"
            })
            {
                using (var process = Process.Start(new ProcessStartInfo("openssl", arguments) { WorkingDirectory = folder, UseShellExecute = false, RedirectStandardError = true }))
                {
                    process.StandardError.ReadToEnd();
                    process.WaitForExit();
                }
            }
            return Path.Combine(folder, "server.pfx");
        }

        public void Dispose()
        {
            Client.Dispose();
            Host.Dispose();
        }

        /// <summary>A new user of a new role, in the server's cache, logged in.</summary>
        public HttpResponseMessage Login(string name, string roleName = "Sales")
        {
            var role = Host.Context.GetObject<IRoleDao>().Save(new Role(roleName));
            Host.Context.GetObject<ISystemUserDao>().Save(new SystemUser
            {
                Username = name, Password = "pw".EncryptRegistry(), FullName = "Ann", RoleId = role.Id, IsEnabled = true,
                Roles = { new SystemUserRole { Role = role } }
            });
            Host.Context.GetObject<IPermissionService>().InitCache();

            var login = Client.PostAsync("api/Permission/Login", Json($"{{\"Username\":\"{name}\",\"Password\":\"pw\"}}")).Result;
            Assert.True(HttpStatusCode.OK == login.StatusCode, login.Content.ReadAsStringAsync().Result);
            return login;
        }

        /// <summary>The signed call, which must answer 200; its JSON object, if it answers one.</summary>
        public JObject Call(HttpResponseMessage login, HttpMethod method, string uri, string json = null)
        {
            var response = Signed(method, uri, login, json);
            var body = response.Content.ReadAsStringAsync().Result;
            Assert.True(HttpStatusCode.OK == response.StatusCode, uri + ": " + body);
            return body.StartsWith("{") ? JObject.Parse(body) : null;
        }

        /// <summary>The query-string filter that lists the items whose property equals the value.</summary>
        public static string Filter(string property, object value) =>
            Uri.EscapeDataString($"[{{\"Property\":\"{property}\",\"Value\":\"{value}\",\"Operation\":\"Equal\"}}]");

        /// <summary>The value once it is no longer null, asked for every 200 ms for up to a minute.</summary>
        public static T Until<T>(Func<T> value) where T : class
        {
            var watch = Stopwatch.StartNew();
            T result;
            while ((result = value()) == null && watch.Elapsed < TimeSpan.FromMinutes(1))
            {
                Thread.Sleep(200);
            }
            return result ?? throw new TimeoutException();
        }

        public static StringContent Json(string json) => new StringContent(json, Encoding.UTF8, "application/json");

        /// <summary>The call with the headers that the login handed back.</summary>
        public HttpResponseMessage Signed(HttpMethod method, string uri, HttpResponseMessage login, string json = null)
        {
            var request = new HttpRequestMessage(method, uri) { Content = json == null ? null : Json(json) };
            foreach (var name in new[] { ContextHeader.COOKIE_USER, ContextHeader.COOKIE_CLIENT, ContextHeader.COOKIE_SESSION })
            {
                request.Headers.Add(name, login.Headers.GetValues(name).Single());
            }
            return Client.SendAsync(request).Result;
        }
    }

    /// <summary>The test classes that share one server.</summary>
    [CollectionDefinition("Server")]
    public class ServerCollection : ICollectionFixture<ServerFixture>
    {
    }
}
