/*
 * Enumerates account kinds with explicit values 0 to 9, so Custom, at 0, is the default for an
 * unset field.
 */
namespace PELDEBEX.ServerCluster.Email.Capture
{
    public enum AccountType
    {
        Custom = 0,
        Pop3 = 1,
        Imap4 = 2,
        BulkEmail = 3,
        OutlookSync = 4,
        ExchangeSync = 5,
        GoogleSync = 6,
        QuickBooksOnline = 7,
        QuickBooksDesktop = 8,
        WordPress = 9,
    }

}
