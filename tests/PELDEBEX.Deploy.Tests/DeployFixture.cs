/*
 * Prepares the state the deploy tests share. It creates a fresh temp folder, makes it the current
 * directory, and points Mono's registry into it. It serves HTTP on a free loopback port from a
 * background thread and writes ClientDownload.xml aiming at that server. It puts the stubs/msiexec
 * folder first on PATH and names the record file through MSIEXEC_RECORD. Static helpers run forms
 * on STA threads, poll conditions, send UDP text to loopback port 8083 and call private static
 * methods. The assembly attribute disables parallel tests, because this state is process-wide.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PELDEBEX.Deploy.Tests
{
    /// <summary>
    /// One working folder with ClientDownload.xml pointing at a local HTTP server that serves the
    /// package under /builds and 404 elsewhere; the msiexec stand-in on PATH; an empty registry.
    /// </summary>
    public class DeployFixture : IDisposable
    {
        /// <summary>
        /// The package is 200000 ASCII 'P' bytes, and downloads are compared with it byte for byte.
        /// </summary>
        public static readonly byte[] Package = Encoding.ASCII.GetBytes(new string('P', 200000));

        private readonly HttpListener listener = new HttpListener();

        public string Folder { get; } = Path.Combine(Path.GetTempPath(), "deploy-tests-" + Guid.NewGuid().ToString("N"));
        public string BaseUrl { get; }
        public string InstallRecord => Path.Combine(Folder, "msiexec.log");
        public string LastRequestPath { get; private set; }

        public DeployFixture()
        {
            Directory.CreateDirectory(Folder);
            // Read by Mono before its registry is first used.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Folder, "registry"));

            // Binding port 0 lets the OS pick a free port. The probe is stopped at once so
            // HttpListener can take that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint) probe.LocalEndpoint).Port;
            probe.Stop();
            BaseUrl = $"http://127.0.0.1:{port}/";
            listener.Prefixes.Add(BaseUrl);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();

            // PackageBaseUrl ends in "builds" with no slash, which matches the "/builds" prefix
            // check in Serve.
            File.WriteAllText(Path.Combine(Folder, "ClientDownload.xml"),
                $"<ClientDownloadConfiguration><ProductBaseName>Test</ProductBaseName><PackageBaseUrl>{BaseUrl}builds</PackageBaseUrl></ClientDownloadConfiguration>");
            Environment.CurrentDirectory = Folder;

            var stubs = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binaries until stubs/msiexec/msiexec exists. If the root is
            // reached without finding it, GetDirectoryName returns null and Path.Combine throws.
            while (!File.Exists(Path.Combine(stubs, "stubs", "msiexec", "msiexec")))
                stubs = Path.GetDirectoryName(stubs);
            // The ':' separator is the Unix PATH separator.
            Environment.SetEnvironmentVariable("PATH", Path.Combine(stubs, "stubs", "msiexec") + ":" + Environment.GetEnvironmentVariable("PATH"));
            Environment.SetEnvironmentVariable("MSIEXEC_RECORD", InstallRecord);
        }

        private void Serve()
        {
            // The loop ends when GetContext throws, which happens once Dispose closes the
            // listener.
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                // Recorded before answering, so tests can check which path was requested last.
                LastRequestPath = context.Request.Url.AbsolutePath;
                if (LastRequestPath.StartsWith("/builds"))
                {
                    context.Response.ContentLength64 = Package.Length;
                    context.Response.OutputStream.Write(Package, 0, Package.Length);
                }
                else
                    context.Response.StatusCode = 404;
                // Close ends the response. A 404 response goes out with an empty body.
                context.Response.Close();
            }
        }

        /// <summary>Runs a form on its own UI thread and returns it once shown.</summary>
        public static T Show<T>(Func<T> create) where T : Form
        {
            T form = null;
            var shown = new ManualResetEventSlim();
            // The form is created on the new thread, so it belongs to that thread's message loop,
            // and callers must touch it only through Invoke.
            var thread = new Thread(() =>
            {
                form = create();
                form.Shown += (s, e) => shown.Set();
                Application.Run(form);
            });
            // Windows Forms needs an STA thread. Making it a background thread keeps a form that
            // is still open from keeping the test process alive.
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            // Waits for the Shown event for up to 30 seconds before handing the form back.
            Assert.True(shown.Wait(TimeSpan.FromSeconds(30)));
            return form;
        }

        public static void WaitFor(Func<bool> condition, int seconds = 30)
        {
            var end = DateTime.UtcNow.AddSeconds(seconds);
            // Checks the condition every 100 ms. With the default of 30 seconds, the assertion
            // fails on the first false check after the deadline.
            while (!condition())
            {
                Assert.True(DateTime.UtcNow < end, "timed out");
                Thread.Sleep(100);
            }
        }

        public static void Send(string message)
        {
            using (var client = new UdpClient())
            {
                var data = Encoding.UTF8.GetBytes(message);
                client.Send(data, data.Length, new IPEndPoint(IPAddress.Loopback, 8083));
            }
        }

        public static object CallPrivate(Type type, string method, params object[] arguments) =>
            type.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, arguments);

        public void Dispose()
        {
            listener.Close();
        }
    }

    /// <summary>
    /// Every test class marked [Collection("deploy")] shares this one DeployFixture instance.
    /// </summary>
    [CollectionDefinition("deploy")]
    public class DeployCollection : ICollectionFixture<DeployFixture>
    {
    }
}
