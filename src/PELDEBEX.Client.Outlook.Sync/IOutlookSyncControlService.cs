/*
 * Declares two controls over syncing: force a run, or cancel one.
 */
namespace PELDEBEX.Client.Outlook.Sync
{
    public interface IOutlookSyncControlService
    {
        void ForceSync();
        void Cancel();
    }
}
