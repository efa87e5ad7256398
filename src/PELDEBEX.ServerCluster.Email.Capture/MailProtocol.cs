/*
 * Mail protocols: POP3 0 and IMAP4 1 for receiving, SMTP 2 for sending.
 */
namespace PELDEBEX.ServerCluster.Email.Capture
{
    public enum MailProtocol
    {
        Pop3 = 0,
        Imap4 = 1,
        Smtp = 2,
    }
}
