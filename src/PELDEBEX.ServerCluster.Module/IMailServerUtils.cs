using System;
using System.Collections.Generic;
using PELDEBEX.Utils.Mail;

namespace PELDEBEX.ServerCluster.Module
{
    public interface IMailServerUtils
    {
        /// <summary>
        /// Test if the receive server setting for specified account is success.
        /// </summary>
        TestResult TestReceive(EmailAccount account, ImapFolder emailIMAPFolder = null);

        /// <summary>
        /// Test if the send server setting for specified account is success.
        /// </summary>
        TestResult TestSend(EmailAccount account);

        /// <summary>
        /// Lists the IMAP folders on the server the account uses.
        /// </summary>
        IList<ImapMailFolder> LoadAllImapFolders(EmailAccount account);

        /// <summary>
        /// Appends the email read from emailFile to the given IMAP folder on the account's server.
        /// </summary>
        void AppendEmailToIMAPFolder(EmailAccount account, ImapFolder imapFolder, String emailFile);
    }
}
