/*
 * Starts the agent executable under mono in a fresh temp folder that holds its own settings file
 * and its own copy of the company file. It then polls the chosen loopback port until a TCP connect
 * succeeds, and gives up if the process exits or 60 seconds pass. Once the port answers, Client
 * points at the REST base path on that port. LoginAsync posts the access id and returns a second
 * client that carries the returned token. Dispose releases the base client and kills the process
 * if it is still running; clients from LoginAsync belong to the caller.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks.Tests
{
    /// <summary>
    /// Runs the agent as `mono PELDEBEX.ServerCluster.Sync.QuickBooks.DesktopSyncServer.exe` in a
    /// folder of its own (settings file with a free port and a known access id) against a copy of
    /// the stand-in's company file, and waits until its REST API answers.
    /// </summary>
    public sealed class AgentProcess : IDisposable
    {
        /// <summary>
        /// Written into the settings file and sent as UserName by LoginAsync, so the two must match
        /// for login to succeed.
        /// </summary>
        public const string AccessId = "agent7";

        public AgentProcess()
        {
            // A new folder per instance keeps concurrently running agents from sharing settings or
            // a company file.
            Folder = Path.Combine(Path.GetTempPath(), "qbagent-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            // The same port goes into the settings file, the readiness probe and the client base
            // address.
            Port = Loopback.FreePort();
            // Written before the process starts, with the port stored as a string; the Schema
            // value matches the path segment in the base address below.
            File.WriteAllText(Path.Combine(Folder, "QuickBooksDesktopSyncServer.json"), new JObject
            {
                ["Port"] = Port.ToString(), ["Schema"] = "qbwc", ["AccessID"] = AccessId, ["TokenKey"] = "test-token-key"
            }.ToString());
            CompanyFile = Path.Combine(Folder, "Company.qbxml");
            // The agent works on a copy, so writes to the company file never reach the file in the
            // test output folder.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Company.qbxml"), CompanyFile);

            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PELDEBEX.ServerCluster.Sync.QuickBooks.DesktopSyncServer.exe");
            var start = new ProcessStartInfo("mono", $"\"{exe}\"")
            {
                WorkingDirectory = Folder,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            start.EnvironmentVariables["QBFC13LIB_COMPANY_FILE"] = CompanyFile;
            // Lets Mono map Windows-style paths and file-name case.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            Process = Process.Start(start);
            // Both redirected streams are drained asynchronously; without any reader the pipes
            // could fill and block the child process.
            Process.BeginOutputReadLine();
            Process.BeginErrorReadLine();
            // Each pass probes first, and only on failure checks for process exit or the deadline,
            // then sleeps 250 ms, giving roughly 240 probes before timing out.
            for (var deadline = DateTime.UtcNow.AddSeconds(60); !Answers(); Thread.Sleep(250))
                if (Process.HasExited || DateTime.UtcNow > deadline)
                    throw new InvalidOperationException("The agent did not start; see " + Folder);
            // The trailing slash matters: a relative URI such as "Login" then resolves to
            // .../qbwc/api/Login rather than replacing the last segment.
            Client = new HttpClient { BaseAddress = new Uri($"http://127.0.0.1:{Port}/qbwc/api/") };
        }

        public string Folder { get; }
        public int Port { get; }
        public string CompanyFile { get; }
        public Process Process { get; }
        public HttpClient Client { get; }

        /// <summary>
        /// True only means something accepts TCP connections on the port, not that HTTP requests
        /// succeed; a refused connect throws SocketException and yields false.
        /// </summary>
        private bool Answers()
        {
            try
            {
                using (var client = new TcpClient()) client.Connect(IPAddress.Loopback, Port);
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        /// <summary>Logs in with the access id and gives a client that sends the token.</summary>
        public async Task<HttpClient> LoginAsync()
        {
            // Sends {"UserName":"agent7"}; EnsureSuccessStatusCode throws on any non-2xx reply.
            var response = await Client.PostAsync("Login", Json(new { UserName = AccessId }));
            response.EnsureSuccessStatusCode();
            // The body is read as a JSON string literal, so deserializing strips the surrounding
            // quotes from the token.
            var token = JsonConvert.DeserializeObject<string>(await response.Content.ReadAsStringAsync());
            // A separate client, so Client stays unauthenticated for later logins.
            var client = new HttpClient { BaseAddress = Client.BaseAddress };
            // Each login sends a new random user id.
            client.DefaultRequestHeaders.Add(HeadersConstants.UserId, Guid.NewGuid().ToString());
            // TryAddWithoutValidation passes the raw token through without the typed Authorization
            // header parsing.
            client.DefaultRequestHeaders.TryAddWithoutValidation(HeadersConstants.Authorization, token);
            return client;
        }

        public static StringContent Json(object value) =>
            new StringContent(JsonConvert.SerializeObject(value), Encoding.UTF8, "application/json");

        public void Dispose()
        {
            Client?.Dispose();
            // Kill is skipped when the process has already exited, since Kill throws in that case.
            if (!Process.HasExited) Process.Kill();
            Process.Dispose();
        }
    }
}
