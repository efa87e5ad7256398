/*
 * Saves EmailCapture items as a batch, removes them singly, and lists them.
 */
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Email.Capture
{
    public interface IEmailUploadDao
    {
        void Save(IList<EmailCapture> emailCaptures);
        void Remove(EmailCapture emailCapture);
        IList<EmailCapture> LoadAll();
    }
}
