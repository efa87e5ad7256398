/*
 * Lists mail and service providers, with Unknown as the zero default value.
 */
namespace PELDEBEX.ServerCluster.Module
{
    public enum ServerProviderType
    {
        Unknown,
        Gmail,
        Outlook,
        Yahoo,
        Aol,
        Pop,
        Imap,
        Smtp,
        Microsoft365,
        Google,
        QuickBooks, WordPress
    }
}
