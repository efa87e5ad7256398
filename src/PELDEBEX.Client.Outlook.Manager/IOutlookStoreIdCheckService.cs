/*
 * Declares a lookup that, for a profile and list of folder ids, returns related store ids keyed by
 * string and a map from old to new folder ids.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using PELDEBEX.Client.Outlook.Model;

namespace PELDEBEX.Client.Outlook.Manager
{
    public interface IOutlookStoreIdCheckService
    {
        Task<(IDictionary<string, IList<string>> RelatedStoreIds, IDictionary<OutlookFolderId, OutlookFolderId> newFolderIdByOldFolderIdDictionary)>
            GetRelatedStoreIdsByNewStoreId(string profile, string url, IList<OutlookFolderId> outlookFolderIds);
    }
}
