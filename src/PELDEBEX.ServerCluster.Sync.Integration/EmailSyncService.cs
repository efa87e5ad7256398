/*
 * Exposes the mail folder from the email capture configuration, reading it from that configuration
 * on each access rather than storing it at construction.
 */
using PELDEBEX.ServerCluster.Email.Capture;

namespace PELDEBEX.ServerCluster.Sync.Integration
{
    public class EmailSyncService : IEmailSyncService
    {
        private readonly IEmailCaptureConfig _emailCaptureConfig;

        public EmailSyncService(IEmailCaptureConfig emailCaptureConfig)
        {
            _emailCaptureConfig = emailCaptureConfig;
        }

        public string MailFolder => _emailCaptureConfig.MailFolder;
    }
}
