/*
 * Per-item download states; None at 0 is the default for unset values.
 */
namespace PELDEBEX.ServerCluster.Email.Capture
{
    public enum DownloadStatus
    {
        None = 0,
        Skiped = 1,
        Downloaded = 2,
        Deleted = 3
    }
}
