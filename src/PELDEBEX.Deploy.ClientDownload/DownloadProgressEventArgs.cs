/*
 * Carries a progress message together with the bytes received so far and the total bytes expected.
 * The constructor sets all three values.
 */
using System;

namespace PELDEBEX.Deploy.ClientDownload
{
  public class DownloadProgressEventArgs: EventArgs
  {
    public DownloadProgressEventArgs(string message, long bytesReceived, long totalBytesToReceive)
    {
      Message = message;
      BytesReceived = bytesReceived;
      TotalBytesToReceive = totalBytesToReceive;
    }

    public string Message { get; set; }

    public long BytesReceived { get; set; }

    public long TotalBytesToReceive { get; set; }
  }
}
