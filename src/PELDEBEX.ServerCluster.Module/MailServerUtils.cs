/*
 * Tests and uses an e-mail account's mail servers through MailBee clients: checking receipt over
 * IMAP or POP3, sending over SMTP, listing IMAP folders and uploading a message into a folder.
 * Each public call builds its own session from the account's settings instead of keeping one in a
 * field. The private GetImapClient and GetPopClient helpers turn failed connects and logins into
 * MailBeeConnectionException and MailBeeLoginException. TestReceive maps those exceptions to a
 * VerifyErrorType in the returned TestResult, while TestSend reports every failure as Unknown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Mail;
using Microsoft.Extensions.Logging;

namespace PELDEBEX.ServerCluster.Module
{
    public class MailServerUtils : IMailServerUtils
    {
        /// <summary>
        /// Logger named after this class; only the catch blocks of TestReceive write to it.
        /// </summary>
        private static readonly ILogger _logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        #region IMailServerUtils 成员

        /// <summary>
        /// Chooses the test by incoming protocol, and the catch blocks turn helper exceptions into
        /// a failed TestResult. For example, a wrong password makes GetImapClient throw
        /// MailBeeLoginException, which comes back as LoginError with the server's error text as
        /// Message. A missing IMAP folder is also raised as MailBeeLoginException, so it is
        /// reported as LoginError too.
        /// </summary>
        public TestResult TestReceive(EmailAccount account, ImapFolder? emailIMAPFolder = null)
        {
            var result = new TestResult();
            try
            {
                if (account.IncomingServer.Protocol == MailProtocol.Imap4)
                {
                    return TestImapReceive(account, emailIMAPFolder);
                }

                if (account.IncomingServer.Protocol == MailProtocol.Pop3)
                {
                    return TestPopReceive(account);
                }

                // Any protocol other than IMAP4 or POP3 returns here without contacting a server,
                // with only this message set.
                result.Message = "Unknown protocol";
                return result;
            }
            catch (MailBeeConnectionException ex)
            {
                _logger.LogError(ex, "TestReceive");

                result.Successful = false;
                result.ErrorType = VerifyErrorType.ConnectError;
                result.Message = ex.Message;

                return result;
            }
            catch (MailBeeLoginException ex)
            {
                _logger.LogError(ex, "TestReceive");

                result.Successful = false;
                result.ErrorType = VerifyErrorType.LoginError;
                result.Message = ex.Message;

                return result;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "TestReceive");

                result.Successful = false;
                result.ErrorType = VerifyErrorType.Unknown;
                result.Message = ex.Message;

                return result;
            }
        }
        
        /// <summary>
        /// Checks the outgoing settings by sending a short message from the account to its own
        /// address; a connection or login failure is not told apart and comes back as Unknown.
        /// </summary>
        public TestResult TestSend(EmailAccount account)
        {
            var result = new TestResult();
            try
            {
                var message = new MailMessage
                {
                    Subject = "Test Email",
                    BodyPlainText = "Success"
                };
                string fromAddress = account.EmailAddress;
                message.SetFrom(fromAddress, account.FullName);
                message.AddTo(account.EmailAddress, account.FullName);

                Send(account, message);

                result.Successful = true;
                return result;
            }
            catch (Exception ex)
            {
                result.Successful = false;
                result.ErrorType = VerifyErrorType.Unknown;
                result.Message = ex.Message;
                return result;
            }
        }

        /// <summary>
        /// Sends the message through the account's outgoing server (the calendar's invitations, cancellations and replies as
        /// the server's e-mail intake receives them, and the test message).
        /// </summary>
        public void Send(EmailAccount account, MailMessage message)
        {
            using (var smtp = new MailBeeSmtp())
            {
                smtp.SmtpHost = account.OutgoingServer.Name;
                smtp.SmtpPort = account.OutgoingServer.Port;
                // Only SslTls turns on implicit SSL and only StartTls turns on STARTTLS; with None
                // both flags stay false.
                smtp.SmtpSSL = account.OutgoingServer.SslMode == SslStartupMode.SslTls;
                smtp.SmtpTSL = account.OutgoingServer.SslMode == SslStartupMode.StartTls;
                // Credentials are set only when the server requires them; UseIncomingAccount
                // reuses the incoming login instead of the separate outgoing one.
                if (account.OutgoingServer.RequireAuthentication)
                {
                    if (account.OutgoingServer.UseIncomingAccount)
                    {
                        smtp.SmtpUsername = account.Username;
                        smtp.SmtpPassword = account.Password;
                    }
                    else
                    {
                        smtp.SmtpUsername = account.OutgoingUsername;
                        smtp.SmtpPassword = account.OutgoingPassword;
                    }
                }

                smtp.Send(message);
            }
        }

        public IList<ImapMailFolder> LoadAllImapFolders(EmailAccount account)
        {
            var imap = GetImapClient(account);
            var folders = imap.LoadAllFolders();
            imap.Disconnect();
            return folders!;
        }

        /// <summary>
        /// 將email寫入指定IMAP文件夾
        /// </summary>
        public void AppendEmailToIMAPFolder(EmailAccount account, ImapFolder imapFolder, string emailFile)
        {
            // The session opened here is disconnected once the upload finishes or fails.
            var imap = GetImapClient(account);
            try
            {
                // The folder's Path is passed as it is; unlike TestImapReceive, nothing here
                // checks that the folder exists first.
                imap.UploadMessage(imapFolder.Path!, emailFile);
            }
            finally
            {
                imap.Disconnect();
            }
        }

        #endregion


        #region Private Methods

        /// <summary>
        /// Returns a connected, logged-in IMAP session. With ThrowExceptions off, the code checks
        /// the return values of Connect and Login, and rethrows the text from GetErrorDescription
        /// as the typed exception that TestReceive catches.
        /// </summary>
        private static IImapProvider GetImapClient(EmailAccount account)
        {
            var imap = new MailBeeImap();

            imap.New();

            imap.ThrowExceptions = false;
            // Copies the incoming SSL mode one value at a time; any other value leaves the
            // client's own mode in place.
            if (account.IncomingServer.SslMode == global::PELDEBEX.Utils.Mail.SslStartupMode.None)
            {
                imap.SslMode = global::PELDEBEX.Utils.Mail.SslStartupMode.None;
            }
            else if (account.IncomingServer.SslMode == global::PELDEBEX.Utils.Mail.SslStartupMode.StartTls)
            {
                imap.SslMode = global::PELDEBEX.Utils.Mail.SslStartupMode.StartTls;
            }
            else if (account.IncomingServer.SslMode == global::PELDEBEX.Utils.Mail.SslStartupMode.SslTls)
            {
                imap.SslMode = global::PELDEBEX.Utils.Mail.SslStartupMode.SslTls;
            }

            var incomingHost = account.IncomingServer.Name;
            var incomingPort = account.IncomingServer.Port;
            var username = account.Username;
            var password = account.Password;

            if (!imap.Connect(incomingHost, incomingPort))
            {
                throw new MailBeeConnectionException(imap.GetErrorDescription()!);
            }

            // The error text is captured before Disconnect, and the session is closed before the
            // login exception leaves.
            if (!imap.Login(username!, password!))
            {
                var error = imap.GetErrorDescription();
                imap.Disconnect();
                throw new MailBeeLoginException(error!);
            }

            return imap;
        }

        /// <summary>
        /// Returns a connected, logged-in POP3 session like GetImapClient, but if the plain Login
        /// fails it retries with each authentication method the server advertises.
        /// </summary>
        private static IPop3Provider GetPopClient(EmailAccount account)
        {
            var pop = new MailBeePop3();

            pop.New();

            pop.ThrowExceptions = false;

            if (account.IncomingServer.SslMode == global::PELDEBEX.Utils.Mail.SslStartupMode.None)
            {
                pop.SslMode = global::PELDEBEX.Utils.Mail.SslStartupMode.None;
            }
            else if (account.IncomingServer.SslMode == global::PELDEBEX.Utils.Mail.SslStartupMode.StartTls)
            {
                pop.SslMode = global::PELDEBEX.Utils.Mail.SslStartupMode.StartTls;
            }
            else if (account.IncomingServer.SslMode == global::PELDEBEX.Utils.Mail.SslStartupMode.SslTls)
            {
                pop.SslMode = global::PELDEBEX.Utils.Mail.SslStartupMode.SslTls;
            }

            var incomingHost = account.IncomingServer.Name;
            var incomingPort = account.IncomingServer.Port;
            var username = account.Username;
            var password = account.Password;

            var result = pop.Connect(incomingHost, incomingPort);

            if (!result)
            {
                throw new MailBeeConnectionException(pop.GetErrorDescription()!);
            }

            result = pop.Login(username!, password!);

            if (!result)
            {
                // A retry starts over with Disconnect, New and a fresh Connect, and
                // ThrowExceptions is set again after each New as in the first setup.
                pop.Disconnect();
                pop.New();
                pop.ThrowExceptions = false;

                result = pop.Connect(incomingHost, incomingPort);

                if (!result)
                {
                    throw new MailBeeConnectionException(pop.GetErrorDescription()!);
                }

                var authMethods = pop.GetSupportedAuthMethods();

                // The advertised methods are read as comma-separated text, parsed into
                // AuthenticationMethods values and tried from the highest enum value down. For
                // example, with two methods advertised, the larger value is tried first, and the
                // loop stops at the first login that succeeds.
                foreach (var authMethod in authMethods.ToString().Split(',').Select(e => (AuthenticationMethods)Enum.Parse(typeof(AuthenticationMethods), e)).OrderByDescending(e => e).ToList())
                {
                    pop.Disconnect();
                    pop.New();
                    pop.ThrowExceptions = false;

                    result = pop.Connect(incomingHost, incomingPort);

                    if (!result)
                    {
                        // A failed reconnect inside the loop ends the attempts with a connection
                        // error instead of moving on to the next method.
                        throw new MailBeeConnectionException(pop.GetErrorDescription()!);
                    }

                    result = pop.Login(username!, password!, authMethod);

                    if (result)
                    {
                        break;
                    }
                }
            }

            // Result is still false here only when the plain login and every advertised method
            // failed; the current error description is then thrown as MailBeeLoginException.
            if (!result)
            {
                var error = pop.GetErrorDescription();
                pop.Disconnect();
                throw new MailBeeLoginException(error!);
            }

            return pop;
        }

        

        

        /// <summary>
        /// Succeeds once login works. When a folder is given, it must also resolve to a non-blank
        /// full path on the server; otherwise the exception propagates to TestReceive as
        /// LoginError.
        /// </summary>
        internal TestResult TestImapReceive(EmailAccount account, ImapFolder? emailIMAPFolder)
        {
            var result = new TestResult();

            var imap = GetImapClient(account);

            try
            {
                if (emailIMAPFolder != null && string.IsNullOrWhiteSpace(imap.GetFolderFullPath(emailIMAPFolder.Path!)))
                {
                    var message = $"The folder '{emailIMAPFolder.Path}' does not exist.";

                    throw new MailBeeLoginException(message);
                }
            }
            finally
            {
                // The session is closed whether the folder check passes or throws.
                imap.Disconnect();
            }

            result.Successful = true;
            return result;
        }

        /// <summary>
        /// Success only means GetPopClient connected and logged in; the session is closed at once
        /// without reading any mail.
        /// </summary>
        internal TestResult TestPopReceive(EmailAccount account)
        {
            var result = new TestResult();

            var pop = GetPopClient(account);
            pop.Disconnect();
            
            result.Successful = true;
            return result;
        }

        #endregion
    }
}
