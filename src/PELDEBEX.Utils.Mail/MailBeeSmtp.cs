/*
 * Sends mail through a MailBee SMTP client set up with a single server entry. The constructor
 * creates the client and server, and the properties read and write that server's host, port, TLS
 * mode, authentication and credentials. Send and TestSend stamp a new Message-ID, built from the
 * injected IGuid and the machine name, onto the message, then hand its underlying MailBee message
 * to the client. Both methods cast to this program's MailMessage, so other IMailMessage types are
 * rejected.
 */
namespace PELDEBEX.Utils.Mail
{
    using System;
    using MailBee;
    using MailBee.Security;
    using MailBee.SmtpMail;
    using PELDEBEX.Utils.Common;

    /// <inheritdoc />
    public class MailBeeSmtp : IDisposable, ISmtpProvider
    {
        /// <summary>
        /// Source of the unique part of each Message-ID; the parameterless constructor supplies a
        /// GuidSystem.
        /// </summary>
        private readonly IGuid guid;
        private readonly Smtp smtp;
        private readonly SmtpServer smtpServer;

        static MailBeeSmtp()
        {
            Global.LicenseKey = "YOUR-MAILBEE-LICENSE-KEY";
        }

        /// <inheritdoc />
        public MailBeeSmtp() : this(new GuidSystem()) { }

        /// <inheritdoc />
        public MailBeeSmtp(IGuid guid)
        {
            this.guid = guid;

            this.smtp = new Smtp();
            // The single server that every send uses; the properties below all write through to
            // this object, so settings can change between sends.
            this.smtpServer = new SmtpServer {AuthMethods = MailBee.AuthenticationMethods.Auto, Timeout = 60000};
            this.smtp.SmtpServers.Add(this.smtpServer);
        }

        /// <inheritdoc />
        public string SmtpHost
        {
            get => this.smtpServer.Name;

            set => this.smtpServer.Name = value;
        }

        /// <inheritdoc />
        public int SmtpPort
        {
            get => this.smtpServer.Port;

            set => this.smtpServer.Port = value;
        }

        /// <inheritdoc />
        public bool SmtpSSL
        {
            get => this.smtpServer.SslMode == MailBee.Security.SslStartupMode.OnConnect;

            // SmtpSSL and SmtpTSL share SslMode. Setting one true replaces the other's mode, and
            // setting either false sets Manual, so SmtpSSL = true followed by SmtpTSL = false
            // leaves neither on.
            set => this.smtpServer.SslMode = value ? MailBee.Security.SslStartupMode.OnConnect : MailBee.Security.SslStartupMode.Manual;
        }

        /// <inheritdoc />
        public bool SmtpTSL
        {
            get => this.smtpServer.SslMode == MailBee.Security.SslStartupMode.UseStartTls;

            set => this.smtpServer.SslMode = value ? MailBee.Security.SslStartupMode.UseStartTls : MailBee.Security.SslStartupMode.Manual;
        }

        /// <inheritdoc />
        public AuthenticationMethods AuthMethods
        {
            // Cast by numeric value, so both AuthenticationMethods enums need matching flag
            // values.
            get => (AuthenticationMethods)this.smtpServer.AuthMethods;

            set => this.smtpServer.AuthMethods = (MailBee.AuthenticationMethods)value;
        }

        /// <inheritdoc />
        public string SmtpUsername
        {
            get => this.smtpServer.AccountName;

            set => this.smtpServer.AccountName = value;
        }

        /// <inheritdoc />
        public string SmtpPassword
        {
            get => this.smtpServer.Password;

            set => this.smtpServer.Password = value;
        }

        /// <inheritdoc />
        public void Send(IMailMessage mailMessage)
        {
            // The Message-ID is written onto the caller's message before the cast, so the message
            // is changed even if the cast then throws InvalidCastException.
            mailMessage.MessageId = $@"<{this.guid.NewGuid()}.{Environment.MachineName}>";
            this.smtp.Message = ((MailMessage) mailMessage).MailBeeMessage;
            this.smtp.Send();
        }

        /// <inheritdoc />
        public TestSendResult TestSend(IMailMessage mailMessage)
        {
            mailMessage.MessageId = $@"<{this.guid.NewGuid()}.{Environment.MachineName}>";
            this.smtp.Message = ((MailMessage) mailMessage).MailBeeMessage;
            // Stamps and casts the same way as Send, then returns the library's TestSendResult
            // unchanged.
            return this.smtp.TestSend(SendFailureThreshold.AllRecipientsFailed);
        }

        /// <inheritdoc />
        public void Dispose()
        {
            // Only the client is disposed; the instance should not be used for sending afterwards.
            if (this.smtp != null)
            {
                this.smtp.Dispose();
            }
        }
    }

    /// <inheritdoc />
    public partial class MailConstants
    {
        /// <inheritdoc />
        public const string BulkRecipientList = "recipients.list";
    }
}
