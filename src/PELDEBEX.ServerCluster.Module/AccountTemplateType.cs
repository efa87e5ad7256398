/*
 * Lists the kinds of account template, with None as the zero default value.
 */
namespace PELDEBEX.ServerCluster.Module
{
    public enum AccountTemplateType
    {
        None,
        Imap4,
        Outlook,
        Google,
        Gmail,
        QuickBooksOnline,
        QuickBooksDesktop,
        WordPress,
        Microsoft365,
        Office365Imap
    }
}
