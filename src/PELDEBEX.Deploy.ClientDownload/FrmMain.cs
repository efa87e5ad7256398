using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Deploy.ClientDownload
{
    /// <summary>
    /// The download wizard: waits for the server's broadcast, downloads the client package from
    /// the configured base URL, runs its installer and waits for it to end.
    /// </summary>
    public partial class FrmMain : Form
    {
        private static readonly ILogger _logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        private readonly BroadcastReceive _broadcastReceive;

        public FrmMain()
        {
            InitializeComponent();

            _broadcastReceive = new BroadcastReceive();
            _broadcastReceive.MessageReceived += BroadcastReceive_MessageReceived;

            Load += FrmMain_Load;
            FormClosed += FrmMain_FormClosed;
        }

        private void FrmMain_Load(object sender, EventArgs e)
        {
            tabControl.SelectedTab = tabPageWait;
            _broadcastReceive.Start();
        }

        private void FrmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            _broadcastReceive.Stop();
        }

        // Raised on the socket thread: the first broadcast ends the wait.
        private void BroadcastReceive_MessageReceived(string message)
        {
            _logger.LogInformation("Server broadcast received: {0}", message);
            _broadcastReceive.Stop();
            BeginInvoke(new Action(StartDownload));
        }

        private void StartDownload()
        {
            tabControl.SelectedTab = tabPageDownload;

            var config = ClientDownloadUtils.GetClientDownloadConfiguration();
            IDownloader downloader = new ServerDownloader(config.PackageBaseUrl);
            downloader.DownloadProgressChanged += Downloader_DownloadProgressChanged;

            // Download blocks until the file is complete, and WebClient would post its events back
            // to the UI thread, so it runs on a worker thread.
            var downloadThread = new Thread(() =>
            {
                string fileName;
                try
                {
                    fileName = downloader.Download(null);
                }
                catch (Exception ex)
                {
                    // A failed download leaves nothing to install: the error is shown instead.
                    _logger.LogError(ex, "Download failed");
                    BeginInvoke(new Action(() => MessageBox.Show(this, ex.Message, Text)));
                    return;
                }
                BeginInvoke(new Action<string>(Install), fileName);
            })
            {
                Name = "Download()",
                IsBackground = true
            };
            downloadThread.Start();
        }

        private void Downloader_DownloadProgressChanged(object sender, DownloadProgressEventArgs e)
        {
            if (e.TotalBytesToReceive <= 0)
                return;
            var percent = (int) (e.BytesReceived * 100 / e.TotalBytesToReceive);
            BeginInvoke(new Action(() => progressBarDownload.Value = percent));
        }

        private void Install(string fileName)
        {
            _logger.LogInformation("Installing {0}", fileName);
            progressBarDownload.Value = progressBarDownload.Maximum;

            var process = Process.Start("msiexec", $"/i \"{fileName}\"");
            using (var frmInstallWait = new FrmInstallWait { WaitProcess = process })
            {
                frmInstallWait.ShowDialog(this);
            }

            tabControl.SelectedTab = tabPageFinish;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
