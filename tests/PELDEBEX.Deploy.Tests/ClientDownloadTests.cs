/*
 * Tests the client download program inside the shared "deploy" fixture. The main wizard waits
 * until a UDP broadcast arrives. It then downloads the package from the fixture's HTTP server,
 * runs the msiexec script found on PATH, and reaches its finish page. Separate tests cover the
 * broadcast receiver alone, the downloader on a 404, the install-wait form refusing to close while
 * its process runs, and the .NET check against Mono's registry kept in a folder.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using PELDEBEX.Deploy.ClientDownload;
using Xunit;

namespace PELDEBEX.Deploy.Tests
{
    [Collection("deploy")]
    public class ClientDownloadTests
    {
        private readonly DeployFixture fixture;

        public ClientDownloadTests(DeployFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void Wizard_HearsBroadcast_DownloadsPackage_RunsInstallerAndWaits()
        {
            var form = DeployFixture.Show(() => new FrmMain());
            var tabControl = (System.Windows.Forms.TabControl) form.Controls.Find("tabControl", true)[0];
            // The form runs on its own UI thread, so the selected tab is read through form.Invoke.
            Func<string> page = () => (string) form.Invoke(new Func<string>(() => tabControl.SelectedTab.Name));
            Assert.Equal("tabPageWait", page());

            DeployFixture.Send("server is up");
            DeployFixture.WaitFor(() => page() == "tabPageFinish");

            var installed = File.ReadAllText(fixture.InstallRecord).Trim();
            // The msiexec script writes its arguments to the record file. The text after the
            // three-character "/i " prefix is the downloaded file's path, and that file must match
            // the served package byte for byte.
            Assert.StartsWith("/i ", installed);
            Assert.Equal(DeployFixture.Package, File.ReadAllBytes(installed.Substring(3)));
            // The download went to a path under "/builds", the PackageBaseUrl written into
            // ClientDownload.xml.
            Assert.StartsWith("/builds", fixture.LastRequestPath);
            form.Invoke(new Action(form.Close));
        }

        [Fact]
        public void BroadcastReceive_RaisesNonEmptyMessages_UntilStopped()
        {
            var received = new BlockingCollection<string>();
            var receiver = new BroadcastReceive();
            receiver.MessageReceived += received.Add;
            receiver.Start();
            try
            {
                // The empty message is sent first and must not be raised. The first item taken
                // must therefore be "first".
                DeployFixture.Send("");
                DeployFixture.Send("first");
                Assert.True(received.TryTake(out var message, 10000));
                Assert.Equal("first", message);
            }
            finally
            {
                receiver.Stop();
            }
            // After Stop, nothing sent may arrive; the test waits one second to confirm that.
            DeployFixture.Send("after stop");
            Assert.False(received.TryTake(out _, 1000));
        }

        [Fact]
        public void ServerDownloader_ThrowsWhenServerAnswersError()
        {
            var downloader = new ServerDownloader(fixture.BaseUrl + "missing");
            Exception error = null;
            // Download runs on a separate thread with a 30-second join, so a hang fails the test
            // instead of blocking it. The server answers 404 for "missing", and a WebException is
            // expected.
            var thread = new Thread(() => error = Record.Exception(() => downloader.Download(null)));
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromSeconds(30)));
            Assert.IsType<System.Net.WebException>(error);
        }

        [Fact]
        public void FrmInstallWait_StaysOpenUntilInstallerEnds()
        {
            // "sleep 3" gives a process that ends after about three seconds.
            var installer = Process.Start(new ProcessStartInfo("sleep", "3") { UseShellExecute = false });
            var form = DeployFixture.Show(() => new FrmInstallWait { WaitProcess = installer });

            // Closing while that process runs must leave the form visible. The form is disposed
            // only after the process has exited.
            form.Invoke(new Action(form.Close));
            Assert.True((bool) form.Invoke(new Func<bool>(() => form.Visible)));

            DeployFixture.WaitFor(() => form.IsDisposed);
            Assert.True(installer.HasExited);
        }

        [Fact]
        public void DotNetCheck_RefusesWithoutNdpKey_PassesWithRelease528040()
        {
            // IsDotNetInstalled is private and static, so it is called through reflection. The
            // fixture's registry starts empty, so the first call must return false.
            Func<bool> isInstalled = () => (bool) DeployFixture.CallPrivate(typeof(Program), "IsDotNetInstalled");
            Assert.False(isInstalled());

            // What the README's start seeds. Mono reads a key's values once, so they are written
            // before the check first sees the key.
            using (var key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full"))
            {
                // Writes Release 528040 under the Full key, and the check must then return true.
                key.SetValue("Release", 528040);
                key.Flush();
            }
            Assert.True(isInstalled());
        }
    }
}
