/*
 * Data access for EmailCapture; GetQuery returns an IQueryable so callers compose LINQ filters
 * before it runs.
 */
using System.Linq;
using AssemblyInitialization;

namespace PELDEBEX.ServerCluster.Email.Capture
{
    public interface IEmailCaptureDao
    {
        IQueryable<EmailCapture> GetQuery();
        EmailCapture Replicate(EmailCapture emailCapture);
        EmailCapture Save(EmailCapture emailCapture);
        EmailCapture Update(EmailCapture emailCapture);
        void Delete(EmailCapture emailCapture);
    }
}
