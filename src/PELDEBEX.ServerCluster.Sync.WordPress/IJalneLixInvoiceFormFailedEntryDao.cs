/*
 * Contract that records the integer id of an invoice form entry as failed, one id per call.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public interface IJalneLixInvoiceFormFailedEntryDao
    {
        void AddFailedEntryId(int entryId);
    }
}
