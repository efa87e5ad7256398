// Stand-in for MailBee.NET (namespace MailBee.Pop3Mail): a POP3 client handing each command on to MailKit's Pop3Client.
// Message indexes are 1-based as in POP3; deletions take effect when the session ends (Disconnect).
using System.Linq;
using MailKit;
using MailKit.Net.Pop3;

namespace MailBee.Pop3Mail
{
    public class Pop3 : MailComponent
    {
        private readonly Pop3Client client = new Pop3Client();

        protected override IMailService Service => client;

        public bool Connect(string serverName, int port) => Run(() =>
        {
            client.Connect(serverName, port, SocketOptions);
            return true;
        });

        public bool Login(string accountName, string password) => Login(accountName, password, AuthenticationMethods.Auto);

        /// <summary>Logs in with the named SASL mechanisms only, else with APOP or USER/PASS.</summary>
        public bool Login(string accountName, string password, AuthenticationMethods methods) => Run(() =>
        {
            if (!methods.HasFlag(AuthenticationMethods.Auto))
            {
                foreach (string mechanism in client.AuthenticationMechanisms.ToList())
                    if (!methods.HasFlag(ToMethod(mechanism))) client.AuthenticationMechanisms.Remove(mechanism);
            }
            client.Authenticate(accountName, password);
            return true;
        });

        private static AuthenticationMethods ToMethod(string mechanism)
        {
            switch (mechanism.ToUpperInvariant())
            {
                case "LOGIN": return AuthenticationMethods.SaslLogin;
                case "PLAIN": return AuthenticationMethods.SaslPlain;
                case "CRAM-MD5": return AuthenticationMethods.SaslCramMD5;
                default: return AuthenticationMethods.None;
            }
        }

        public AuthenticationMethods GetSupportedAuthMethods()
        {
            var methods = client.Capabilities.HasFlag(Pop3Capabilities.User) ? AuthenticationMethods.Regular : AuthenticationMethods.None;
            if (client.Capabilities.HasFlag(Pop3Capabilities.Apop)) methods |= AuthenticationMethods.Apop;
            foreach (string mechanism in client.AuthenticationMechanisms) methods |= ToMethod(mechanism);
            return methods;
        }

        public string[] GetMessageUids() => Run(() => client.GetMessageUids().ToArray());

        /// <summary>The 1-based index of the message with this UID, 0 when there is none.</summary>
        public int GetMessageIndexFromUid(string uid) => Run(() => client.GetMessageUids().IndexOf(uid) + 1);

        /// <summary>
        /// In this stub, bodyLineCount is ignored, so only headers come down. MailBee's method also
        /// fetches that many lines of each message body, as the POP3 TOP command does.
        /// </summary>
        public Mime.MailMessageCollection DownloadMessageHeaders(int startIndex, int count, int bodyLineCount) => Download(startIndex, count, true);

        public Mime.MailMessageCollection DownloadEntireMessages(int startIndex, int count) => Download(startIndex, count, false);

        private Mime.MailMessageCollection Download(int startIndex, int count, bool headersOnly) => Run(() =>
        {
            var result = new Mime.MailMessageCollection();
            var uids = client.GetMessageUids();
            var sizes = client.GetMessageSizes();
            int last = count < 0 ? client.Count : startIndex + count - 1;
            for (int index = startIndex; index <= last; index++)
            {
                var message = new Mime.MailMessage { UidOnServer = uids[index - 1], SizeOnServer = sizes[index - 1] };
                message.Load(headersOnly ? new MimeKit.MimeMessage(client.GetMessageHeaders(index - 1)) : client.GetMessage(index - 1));
                result.Items.Add(message);
            }
            return result;
        });

        public bool DeleteMessages(int startIndex, int count) => Run(() =>
        {
            client.DeleteMessages(startIndex - 1, count < 0 ? client.Count - startIndex + 1 : count);
            return true;
        });
    }
}
