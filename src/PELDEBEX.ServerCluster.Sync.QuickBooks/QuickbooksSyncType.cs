/*
 * Five sync kinds numbered 1 to 5, so the default value 0 names no member.
 */
namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public enum QuickbooksSyncType
    {
        ContactSync = 1,
        InvoiceSync = 2,
        InvoiceProductSync = 3,
        InvoicePaymentSync = 4,
        ProjectSync = 5
    }
}
