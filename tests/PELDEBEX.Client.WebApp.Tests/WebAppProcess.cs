/*
 * Launches the web app executable with mono as a child process, passing the port on the command
 * line. It then polls isRunning every 250 ms until it gets a 200. It stops early if the child
 * exits and gives up after 60 seconds with an InvalidOperationException. Dispose releases the
 * client and kills the child if it is still running.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading;

namespace PELDEBEX.Client.WebApp.Tests
{
    /// <summary>
    /// Runs PELDEBEX.Client.WebApp.exe under mono as its own process and waits until it answers.
    /// </summary>
    public sealed class WebAppProcess : IDisposable
    {
        /// <summary>
        /// Used by xUnit as a class fixture. It picks a free loopback port and passes that same
        /// number as the port argument.
        /// </summary>
        public WebAppProcess() : this(Loopback.FreePort(), null) { }

        /// <summary>
        /// Starts the program with portArgument and waits for it on port.
        /// </summary>
        public static WebAppProcess Start(int port, string portArgument) => new WebAppProcess(port, portArgument);

        private WebAppProcess(int port, string portArgument)
        {
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PELDEBEX.Client.WebApp.exe");
            // When portArgument is null, the port number itself is passed. Otherwise the given
            // text is passed, while polling still targets port.
            var start = new ProcessStartInfo("mono", $"\"{exe}\" --WebApp-Port {portArgument ?? port.ToString()}")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                WorkingDirectory = Path.GetTempPath()
            };
            Process = Process.Start(start);
            // BeginOutputReadLine drains the redirected standard output, so the child cannot block
            // writing to a full pipe.
            Process.BeginOutputReadLine();
            // With auto-redirect off, tests see the 302 and its Location header instead of the
            // target page.
            Client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }) { BaseAddress = new Uri($"http://127.0.0.1:{port}/") };

            for (var deadline = DateTime.UtcNow.AddSeconds(60); DateTime.UtcNow < deadline && !Process.HasExited; Thread.Sleep(250))
            {
                try
                {
                    // The blocking .Result wraps connection failures in AggregateException, which
                    // the catch treats as "not listening yet".
                    if (Client.GetAsync("api/manage/isRunning").Result.StatusCode == HttpStatusCode.OK)
                        return;
                }
                catch (AggregateException)
                {
                    // not listening yet
                }
            }
            throw new InvalidOperationException("The web app did not answer on port " + port);
        }

        public Process Process { get; }

        public HttpClient Client { get; }

        public void Dispose()
        {
            Client.Dispose();
            if (!Process.HasExited)
                Process.Kill();
            Process.Dispose();
        }
    }
}
