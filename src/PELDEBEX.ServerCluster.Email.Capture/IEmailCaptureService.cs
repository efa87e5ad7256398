using System;
using System.Collections.Generic;
using System.Linq;

namespace PELDEBEX.ServerCluster.Email.Capture
{
    public interface IEmailCaptureService
    {
        /// <summary>
        /// Load all email from DB if the last time update is older than param timestamp
        /// </summary>
        /// <param name="emailCaptureFolderId"></param>
        /// <param name="timestamp"></param>
        /// <returns>null if latest</returns>
        IList<EmailCapture> LoadAll(Guid emailCaptureFolderId, DateTime timestamp);
        /// <summary>
        /// Load all email from either cache or database
        /// </summary>
        /// <param name="emailCaptureFolderId"></param>
        /// <param name="refreshCache"></param>
        /// <returns>EmailCapture.ExternalMessageId - EmailCapture</returns>
        IDictionary<string, EmailCapture> LoadAll(Guid emailCaptureFolderId, bool refreshCache = false);
        /// <summary>
        /// Drops cached captures for one folder so the next LoadAll reads from the database again.
        /// </summary>
        void ClearCache(Guid emailCaptureFolderId);
        void Sync(EmailCapture emailCapture);
    }
}
