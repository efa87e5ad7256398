// Stand-in for MailBee.NET (namespace MailBee.SmtpMail): sends the message to its To, Cc and Bcc through MailKit's SmtpClient.
using System;
using System.Collections.Generic;
using MailKit;
using MailKit.Net.Smtp;

namespace MailBee.SmtpMail
{
    public enum SendFailureThreshold { AnyRecipientsFailed, AllRecipientsFailed }

    public enum TestSendResult { OK, ConnectionFailed, LoginFailed }

    public class SmtpServer
    {
        public string Name { get; set; }
        public int Port { get; set; } = 25;
        public Security.SslStartupMode SslMode { get; set; } = Security.SslStartupMode.Manual;
        public AuthenticationMethods AuthMethods { get; set; } = AuthenticationMethods.None;
        public string AccountName { get; set; }
        public string Password { get; set; }
        /// <summary>Milliseconds.</summary>
        public int Timeout { get; set; } = 100000;
    }

    public class SmtpServerCollection : List<SmtpServer> { }

    public class Smtp : MailComponent
    {
        private readonly SmtpClient client = new SmtpClient();

        protected override IMailService Service => client;

        public SmtpServerCollection SmtpServers { get; } = new SmtpServerCollection();
        public Mime.MailMessage Message { get; set; }

        public bool Send() => Run(() =>
        {
            Open();
            client.Send(Message.ToMime());
            client.Disconnect(true);
            return true;
        });

        /// <summary>Checks the settings as Send would use them: connects and logs in, sending nothing.</summary>
        public TestSendResult TestSend(SendFailureThreshold threshold)
        {
            // In this stub, threshold is ignored and neither sender nor recipients are submitted,
            // so only connection and login failures show. MailBee's TestSend also submits them and
            // weighs recipient rejections against this threshold.
            try { Open(); }
            catch (MailKit.Security.AuthenticationException) { return TestSendResult.LoginFailed; }
            catch (Exception) { return TestSendResult.ConnectionFailed; }
            client.Disconnect(true);
            return TestSendResult.OK;
        }

        private void Open()
        {
            var server = SmtpServers[0];
            SslMode = server.SslMode;
            client.Timeout = server.Timeout;
            client.Connect(server.Name, server.Port, SocketOptions);
            if (!string.IsNullOrEmpty(server.AccountName) && server.AuthMethods != AuthenticationMethods.None)
                client.Authenticate(server.AccountName, server.Password);
        }
    }
}
