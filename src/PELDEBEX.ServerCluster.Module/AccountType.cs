/*
 * Lists account kinds; the three mail protocols carry Description attributes giving the short
 * labels POP, IMAP and SMTP.
 */
using System.ComponentModel;

namespace PELDEBEX.ServerCluster.Module
{
    public enum AccountType
    {
        [Description("POP")]
        Pop3,
        [Description("IMAP")]
        Imap4,
        [Description("SMTP")]
        Smtp,
        Outlook,
        Google,
        QuickBooksOnline,
        QuickBooksDesktop,
        WordPress,
        Microsoft365,
        Exchange
    }
}
