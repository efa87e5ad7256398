/*
 * Mail server operations for an Account: receive and send tests returning TestResult, IMAP folder
 * listing, and appending an email file to an IMAP folder.
 */
using System.Collections.Generic;
using PELDEBEX.Utils.Mail;

namespace PELDEBEX.ServerCluster.Email.Capture
{
    public interface IMailServerUtils
    {
        TestResult TestReceive(Account account, Folder emailIMAPFolder = null);
        TestResult TestSend(Account account);
        IList<ImapMailFolder> LoadAllImapFolders(Account account);
        void AppendEmailToIMAPFolder(Account account, Folder folder, string emailFile);
    }
}
