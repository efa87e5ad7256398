/*
 * Wraps an Email for sync, adding a file name and a short name; neither is checked.
 */
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class OutlookSyncJalneLixEmail : OutlookSyncJalneLixEntity<Email>
    {
        private string fileName;
        private string emailShortName;

        public string FileName { get => fileName; set => fileName = value; }
        public string EmailShortName { get => emailShortName; set => emailShortName = value; }
    }
}
