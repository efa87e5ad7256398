/*
 * Declares reading an account's Outlook folder ids, then rewriting its stored store ids and folder
 * ids from old-to-new mappings.
 */
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Outlook.Sync
{
    public interface IOutlookStoreIdChecker
    {
        IList<Model.OutlookFolderId> GetOutlookFolderIds(OutlookAccount outlookAccount);
        /// <summary>
        /// The dictionary keys are the old store ids and the values are the new ones.
        /// </summary>
        void UpdateStoreId(OutlookAccount outlookAccount, IDictionary<string, string> newStoreIdsByOldStoreId);
        void UpdateFolderId(OutlookAccount outlookAccount,
            IDictionary<Model.OutlookFolderId, Model.OutlookFolderId> newFolderIdByOldFolderIdDictionary);
    }
}
