/*
 * Data access for EmailCaptureFolder: a composable IQueryable for reads, plus Save and Replicate.
 */
using System.Linq;

namespace PELDEBEX.ServerCluster.Email.Capture
{
    public interface IEmailCaptureFolderDao
    {
        IQueryable<EmailCaptureFolder> GetQuery();
        EmailCaptureFolder Save(EmailCaptureFolder emailCaptureFolder);
        EmailCaptureFolder Replicate(EmailCaptureFolder emailCaptureFolder);
    }
}
