/*
 * Lists the three mail protocols; Pop3 is the zero default.
 */
namespace PELDEBEX.ServerCluster.Module
{
    public enum MailProtocol
    {
        Pop3,
        Imap4,
        Smtp
    }
}
