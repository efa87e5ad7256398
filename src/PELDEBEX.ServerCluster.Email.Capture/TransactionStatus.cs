/*
 * Transaction stages numbered 0 to 3; Downloading at 0 is the default.
 */
namespace PELDEBEX.ServerCluster.Email.Capture
{
    public enum TransactionStatus
    {
        Downloading = 0,
        Downloaded = 1,
        MarkDownloaded = 2,
        Finished = 3
    }
}
