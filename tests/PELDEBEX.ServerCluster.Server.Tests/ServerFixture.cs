using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using Microsoft.Extensions.Configuration;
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
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            GlobalConfiguration.Configuration = new ConfigurationBuilder()
                .AddInMemoryCollection(new Dictionary<string, string>
                {
                    ["Port"] = port.ToString(),
                    ["Certificate"] = MakeCertificate(),
                    ["Password"] = "pw".EncryptRegistry(),
                    ["Constants:ClientSecretPostman"] = PostmanSecret.EncryptRegistry(),
                    ["Constants:ClientSecretFantasy"] = "fantasy".EncryptRegistry(),
                    ["DrataLorUserAccountService:ClientSecret"] = PostmanSecret.EncryptRegistry(),
                    ["JalneLixUserAccountService:ClientSecret"] = "fantasy".EncryptRegistry()
                })
                .Build();
            Host = ServerHost.Start(GlobalConfiguration.Configuration);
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
    }
}
