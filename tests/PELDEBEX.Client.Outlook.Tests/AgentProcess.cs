/*
 * Starts the agent executable under mono on a free loopback port, with its data and config folders
 * moved under the temporary Home, and waits until its REST API answers. Once it answers, tests
 * send requests through Call, Get and Upload, which check the status code and parse the JSON
 * reply. Dispose asks the agent to close, kills it if it is still running after a wait, and
 * removes Home. Start can be called again after the process has ended; it then replaces Process
 * and Client with new ones.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PELDEBEX.Client.Outlook.Tests
{
    /// <summary>
    /// Runs PELDEBEX.Client.Outlook.exe under mono as its own process, its store and temporary files
    /// in a fresh folder, and calls its REST API on a loopback port.
    /// </summary>
    public sealed class AgentProcess : IDisposable
    {
        /// <summary>
        /// Static, so every instance in this test run uses the same folder, and tests that open the
        /// store themselves can point at it.
        /// </summary>
        public static readonly string Home = Path.Combine(Path.GetTempPath(), "outlook-agent-tests-" + Guid.NewGuid().ToString("N"));

        public AgentProcess()
        {
            Start();
        }

        public Process Process { get; private set; }

        public HttpClient Client { get; private set; }

        public void Start()
        {
            // The chosen port is passed to the agent with -p and then reused as the client's base
            // address.
            var port = Loopback.FreePort();
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PELDEBEX.Client.Outlook.exe");
            var start = new ProcessStartInfo("mono", $"\"{exe}\" -p {port} -debug true")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            // Both XDG variables point the agent's store and settings at Home, so each run starts
            // from an empty store.
            start.EnvironmentVariables["XDG_DATA_HOME"] = Path.Combine(Home, "data");
            start.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(Home, "config");
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            Process = Process.Start(start);
            // Reading both redirected streams in the background keeps their pipe buffers drained,
            // so a chatty agent does not block on a full pipe.
            Process.BeginOutputReadLine();
            Process.BeginErrorReadLine();
            Client = new HttpClient { BaseAddress = new Uri($"http://127.0.0.1:{port}/"), Timeout = TimeSpan.FromSeconds(60) };
            // Polls every 250 ms for up to 90 seconds and stops early if the process exits. A
            // refused connection shows up as an AggregateException from Result, and both that and
            // a non-success status mean the agent is not ready yet.
            for (var deadline = DateTime.UtcNow.AddSeconds(90); DateTime.UtcNow < deadline && !Process.HasExited; Thread.Sleep(250))
            {
                try
                {
                    if (Client.GetAsync("api/Manage/bitversion").Result.IsSuccessStatusCode)
                        return;
                }
                catch (AggregateException)
                {
                    // not listening yet
                }
            }
            // Reached when the deadline passes or the process exits before a successful answer.
            throw new InvalidOperationException("The Outlook agent did not answer on port " + port);
        }

        /// <summary>Sends a request, checks its status and returns the JSON answer (null when empty).</summary>
        public JToken Call(HttpMethod method, string url, object body = null, HttpStatusCode expected = HttpStatusCode.OK)
        {
            // A byte[] body is sent raw. Any other body is serialized to JSON, and null becomes an
            // empty JSON-typed body.
            var request = new HttpRequestMessage(method, url)
            {
                Content = body is byte[] bytes ? new ByteArrayContent(bytes)
                    : new StringContent(body == null ? "" : JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json")
            };
            var response = Client.SendAsync(request).Result;
            var text = response.Content.ReadAsStringAsync().Result;
            // The status must match exactly; for example, expecting 202 Accepted and getting 200
            // OK also throws.
            if (response.StatusCode != expected)
                throw new InvalidOperationException($"{method} {url}: {(int)response.StatusCode} instead of {(int)expected}. {text}");
            // An empty reply gives null instead of failing in JToken.Parse.
            return string.IsNullOrEmpty(text) ? null : JToken.Parse(text);
        }

        public JToken Get(string url, HttpStatusCode expected = HttpStatusCode.OK) => Call(HttpMethod.Get, url, null, expected);

        /// <summary>Uploads the bytes through api/File/upload and returns the file id.</summary>
        public string Upload(byte[] content) => (string)Call(HttpMethod.Post, "api/File/upload", content);

        public void Dispose()
        {
            try
            {
                // The agent answers 202 to closeprocess. Any failure, including a different
                // status, is ignored so that the cleanup below still runs.
                Call(HttpMethod.Put, "api/Manage/closeprocess", null, HttpStatusCode.Accepted);
                Process.WaitForExit(15000);
            }
            catch (Exception)
            {
                // already gone
            }
            // Only a process that did not end within the 15-second wait is killed.
            if (!Process.HasExited)
                Process.Kill();
            Process.Dispose();
            Client.Dispose();
            try
            {
                // Deletes recursively. Only IOException is caught.
                Directory.Delete(Home, true);
            }
            catch (IOException)
            {
                // left for the system's temporary-file cleanup
            }
        }
    }
}
