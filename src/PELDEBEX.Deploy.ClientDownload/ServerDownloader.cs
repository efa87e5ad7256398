/*
 * Downloads a package from the configured base URL into a temp file and blocks the caller until
 * the asynchronous WebClient transfer ends. Download resets the shared completion flag and error
 * field, starts the transfer, then polls the flag. OnDownloadFileCompleted stores the result, and
 * OnDownloadProgressChanged relays byte counts to subscribers.
 */
using System;
using System.ComponentModel;
using System.Threading;
using PELDEBEX.Library.Version;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Deploy.ClientDownload
{
  public class ServerDownloader : IDownloader
  {
    private readonly string baseUrl;
    private bool downloadCompleted;
    private Exception downloadError;

    public ServerDownloader(string baseUrl)
    {
      this.baseUrl = baseUrl;
    }

    public event EventHandler<DownloadProgressEventArgs> DownloadProgressChanged;

    public string Download(PELDEBEX.Library.Version.VersionInfo versionInfo)
    {
      // Reset per call so an earlier download's flag or error cannot end this wait early or be
      // rethrown.
      this.downloadCompleted = false;
      this.downloadError = null;
      string packageUrl = this.baseUrl + "<package-path>";
      System.Net.WebClient webClient = new System.Net.WebClient();
      string tempFileNameWithFullPath = Disk.GetTempFileNameWithFullPath(null, "<package-file-name>");
      webClient.DownloadProgressChanged += new System.Net.DownloadProgressChangedEventHandler(this.OnDownloadProgressChanged);
      webClient.DownloadFileCompleted += new AsyncCompletedEventHandler(this.OnDownloadFileCompleted);
      Uri address = new Uri(packageUrl);
      webClient.DownloadFileAsync(address, tempFileNameWithFullPath);
      // Polls once a second, so Download can return up to a second after the transfer actually
      // finishes.
      while (!this.downloadCompleted)
        Thread.Sleep(TimeSpan.FromSeconds(1.0));
      webClient.Dispose();
      // The WebClient error becomes the inner exception, and the temp path is returned only when
      // no error was recorded.
      if (this.downloadError != null)
        throw new System.Net.WebException("Package download failed.", this.downloadError);
      return tempFileNameWithFullPath;
    }

    private void OnDownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
    {
      // The error is stored before the flag is raised so the waiting loop has it once it stops.
      this.downloadError = e.Error;
      this.downloadCompleted = true;
    }

    private void OnDownloadProgressChanged(object sender, System.Net.DownloadProgressChangedEventArgs e)
    {
      if (this.DownloadProgressChanged == null)
        return;
      // TotalBytesToReceive is -1 when the server sends no length.
      this.DownloadProgressChanged(this, new DownloadProgressEventArgs(null, e.BytesReceived, e.TotalBytesToReceive));
    }
  }
}
