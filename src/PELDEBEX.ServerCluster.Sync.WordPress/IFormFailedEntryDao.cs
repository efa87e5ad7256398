/*
 * Contract that records the integer id of a form entry as failed, one id per call.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public interface IFormFailedEntryDao
    {
        void AddFailedEntryId(int entryId);
    }
}
