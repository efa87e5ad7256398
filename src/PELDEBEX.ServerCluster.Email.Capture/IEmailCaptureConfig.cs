/*
 * Read-only settings: mail and temp folder paths and two worker-count limits.
 */
namespace PELDEBEX.ServerCluster.Email.Capture
{
    public interface IEmailCaptureConfig
    {
        string MailFolder { get; }
        string TempFolder { get; }
        int MaxInboxWorker { get; }
        int MaxOtherWorker { get; }
    }
}
